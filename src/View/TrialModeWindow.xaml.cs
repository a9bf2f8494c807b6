/*
 * Shows a trial-mode message made from a title and text, with three buttons. One passes the
 * resource string TrialMode_Sajt to Process.Start and leaves the window open; the other two close
 * it with DialogResult false or true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace Elrivik.View
{
    public partial class TrialModeWindow : Window
    {
        private string _poruka;
        private string _naslov;

        public string Poruka
        {
            get { return _poruka; }
            set { _poruka = value; }
        }
        public string Naslov
        {
            get { return _naslov; }
            set { _naslov = value; }
        }

        public TrialModeWindow()
        {
            InitializeComponent();
        }

        public TrialModeWindow(string naslov, string poruka)
        {
            InitializeComponent();
            _poruka = poruka;
            _naslov = naslov;

            // Title and message reach the window only here; later changes to Naslov or Poruka are
            // not shown.
            this.lblNaslov.Content = Naslov;
            this.txtPoruka.Text = Poruka;            
            
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from Process.Start is caught and ignored, so a failed start gives the
            // user no message and the window stays open.
            try
            {
                string s = Elrivik.Resources.Prevod.TrialMode_Sajt;
                Process.Start(s);
            }
            catch (Exception){}
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btnOk_Copy_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

    }
    
}
