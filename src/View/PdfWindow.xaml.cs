/*
 * Dialog that asks for a video address and, on OK, rewrites a watch link into an embed link before
 * closing with a positive result, leaving the converted text in the name box. The two-argument
 * constructor fills the title label and the message box from its arguments.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Documents.FormatProviders.Xaml;


namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for PdfWindow.xaml
    /// </summary>
    public partial class PdfWindow : System.Windows.Window
    {
        #region Properties
        private string _poruka;

        /// <summary>
        /// Setting Poruka or Naslov after construction only stores the value; the label and text
        /// box are filled once, in the two-argument constructor.
        /// </summary>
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

        public PdfWindow()
        {
            InitializeComponent();
            Loaded +=PdfWindow_Loaded;
            name.Focus();
        }


        void PdfWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one neither focuses the name box nor hooks
        /// Loaded.
        /// </summary>
        public PdfWindow(string naslov, string poruka)
        {
            InitializeComponent();
            _poruka = poruka;
            _naslov = naslov;
            lblNaslov.Content = Naslov;
            txtPoruka.Text = Poruka;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (name.Text == string.Empty)
            {
                MessageBox.Show("Sie müssen Internet-Adresse des Youtube-Videos geben!", "Achtung");
                name.Focus();
                return;
            }

            int ampersandIndex = name.Text.IndexOf("&");
            name.Text = (ampersandIndex >= 0 ? name.Text.Substring(0, ampersandIndex) : name.Text).Replace("watch?v=", "embed/");
           
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

    }
}
