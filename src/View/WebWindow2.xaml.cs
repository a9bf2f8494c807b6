/*
 * Dialog that asks for an internet address and, on OK, normalises video watch links to embed links
 * before closing with a positive result, leaving the converted text in the name box. The
 * two-argument constructor sets the title label and message from its arguments.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for WebWindow2.xaml
    /// </summary>
    public partial class WebWindow2 : System.Windows.Window
    {
        #region Properties
        private string _poruka;

        public string Poruka
        {
            get { return _poruka; }
            set { _poruka = value; }
        } 

        private string _naslov;

        public string Naslov
        {
            get { return _naslov; }
            set { _naslov = value; }
        }
        #endregion

        public WebWindow2()
        {
            InitializeComponent();
            Loaded +=WebWindow2_Loaded;
            name.Focus();
        }


        void WebWindow2_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public WebWindow2(string naslov, string poruka)
        {
            InitializeComponent();
            _poruka = poruka;
            _naslov = naslov;
            lblNaslov.Content = Naslov;
            txtPoruka.Text = Poruka;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            string nameText = name.Text;
            if (name.Text == string.Empty)
            {
                MessageBox.Show(Elrivik.Resources.Prevod.Message_UnesiIspravnuInternetAdresu1, Elrivik.Resources.Prevod.Upozorenje);
                name.Focus();
                return;
            }

            if (nameText.Contains("&")&&nameText.Contains("watch?v="))
            {
                nameText = nameText.Substring(0, nameText.IndexOf("&")).Replace("watch?v=", "embed/");
            }
            if (nameText.Contains("?autoplay=1"))
            {
                nameText = nameText.Substring(0, nameText.IndexOf("autoplay=1"));
            }

            if (nameText.Contains("www.youtube.com/watch?v="))
            {
                nameText = nameText.Replace("watch?v=", "embed/");
            }

            name.Text = nameText;
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

    }
}
