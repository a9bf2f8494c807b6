/*
 * Presents a trial-start notice built from a title and message given to the constructor.
 * btnOk_Click passes the resource string TrialMode_Sajt to Process.Start without closing the
 * window. btnCancel_Click and btnOk_Copy_Click close it with DialogResult false and true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace Elrivik.View
{
    public partial class TrialStartWindow : Window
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

        public TrialStartWindow()
        {
            InitializeComponent();
        }

        public TrialStartWindow(string naslov, string poruka)
        {
            InitializeComponent();
            _poruka = poruka;
            _naslov = naslov;

            // The window shows the values given at construction; the Naslov and Poruka setters do
            // not refresh it.
            this.lblNaslov.Content = Naslov;
            this.txtPoruka.Text = Poruka;            
            
        }



        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Exceptions from Process.Start are swallowed, so a failure leaves no message and the
            // window stays open.
            try
            {
                Process.Start(Elrivik.Resources.Prevod.TrialMode_Sajt);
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
