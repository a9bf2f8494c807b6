/*
 * Shows the license state in a registration window and lets the user activate or deactivate
 * through the DeployLX licensing library. On load the license is validated with forms suppressed,
 * and the EULA text, license summary, title texts and button states are set from it. A license
 * file checked through Kripto takes precedence and hides both buttons. The activation and
 * deactivation handlers revalidate, update the same controls and tell MainViewModel recipients
 * through the MvvmLight messenger whether the program runs as trial. Closing revalidates once more
 * and sends the final trial state.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DeployLX.Licensing.v4;
using GalaSoft.MvvmLight.Messaging;
using MbmApi;
using Elrivik.ViewModel;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for RegisterWindow.xaml
    /// </summary>
    public partial class RegisterWindow : System.Windows.Window
    {
        /// <summary>
        /// Holds the most recent validation result; GetLicenseInfo reads it when no Kripto license
        /// file exists, so a Validate call must have set it first.
        /// </summary>
        private SecureLicense _license;
        
        public RegisterWindow()
        {
            InitializeComponent();
            Loaded += RegisterWindow_Loaded;
        }

        void RegisterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //License check
            try
            {
                // The resource holds the EULA file path; a failed read is swallowed and leaves the
                // EULA box unchanged.
                string eulaFile = Elrivik.Resources.Prevod.RegWin_EULA;
                try
                {
                    //Die Resource enthält nicht "\r\n". tbxeula muss AcceptsReturn="True" enthalten.
                    tbxeula.Text = File.ReadAllText(eulaFile, Encoding.UTF7);
                }
                catch (Exception)
                {

                }

                var requestInfo = new LicenseValidationRequestInfo();
                // Forms are suppressed here, so opening the window never pops up licensing
                // dialogs; the ProgramType property is sent along with the validation.
                requestInfo.DontShowForms = true;
                requestInfo.AdditionalServerProperties.Add("ProgramType", "Editor");
                _license = SecureLicenseManager.Validate(this, null, requestInfo);
                
                tblicenseinfo.Text = GetLicenseInfo();
                // A Kripto license file wins over the SecureLicense state: both activation buttons
                // are hidden and the licensed texts are shown.
                if (Kripto.LicenseFileExist())
                {
                    lblnaslov.Text = Elrivik.Resources.Prevod.RegWin_Naslov_ImaLicencu;
                            lblispodeule.Content = Elrivik.Resources.Prevod.RegWin_IspodEule_ImaLicencu;
                    btnaktivacija.Visibility = Visibility.Hidden;
                    btndeaktivacija.Visibility = Visibility.Hidden;
                }
                else
                {
                    btnaktivacija.Visibility = Visibility.Visible;
                    btndeaktivacija.Visibility = Visibility.Visible;

                    // A trial license allows only activation and an activated one only
                    // deactivation; any other state allows activation and shows the unactivated
                    // title.
                    if (_license.IsTrial)
                    {
                        lblnaslov.Text = Elrivik.Resources.Prevod.RegWin_Naslov_TrialLicenca;
                        btndeaktivacija.IsEnabled = false;
                        btnaktivacija.IsEnabled = true;
                        lblispodeule.Content = Elrivik.Resources.Prevod.RegWin_IspodEule_TrialLicenca;
                    }
                    else if (_license.IsActivated)
                    {
                        btnaktivacija.IsEnabled = false;
                        btndeaktivacija.IsEnabled = true;
                        lblnaslov.Text = Elrivik.Resources.Prevod.RegWin_Naslov_AktiviranaLicenca;
                        lblispodeule.Content = Elrivik.Resources.Prevod.RegWin_IspodEule_AtiviranaLicenca;
                    }
                    else
                    {
                        lblnaslov.Text = Elrivik.Resources.Prevod.RegWin_Naslov_NeaktiviranaLicenca;
                        btnaktivacija.IsEnabled = true;
                        btndeaktivacija.IsEnabled = false;
                    }
                }

            }
            catch (NoLicenseException)
            {
                
            }
        }

        /// <summary>
        /// Activation button handler. Validation here may show forms; a trial license gets the
        /// registration form and is validated again, so the branches below see the state after the
        /// user's input. Each branch refreshes the summary and texts and sends SetTrialTrue or
        /// SetTrialFalse to MainViewModel recipients.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            
            var requestInfo = new LicenseValidationRequestInfo();
            requestInfo.DontShowForms = false;
            requestInfo.AdditionalServerProperties.Add("ProgramType", "Editor");

            try
            {
                 _license = SecureLicenseManager.Validate(this, null, requestInfo);

                 if (_license.IsTrial)
                 {
                     _license.ShowRegistrationForm(this, null, requestInfo);
                     _license = SecureLicenseManager.Validate(this, null, requestInfo);
                     tblicenseinfo.Text = GetLicenseInfo();
                 }

                if (_license.IsTrial)
                {
                    tblicenseinfo.Text = GetLicenseInfo();
                    btndeaktivacija.IsEnabled = false;
                    btnaktivacija.IsEnabled = true;
                    lblnaslov.Text = Elrivik.Resources.Prevod.RegWin_Naslov_TrialLicenca;
                    lblispodeule.Content = Elrivik.Resources.Prevod.RegWin_IspodEule_TrialLicenca;
                    Messenger.Default.Send<string, MainViewModel>("SetTrialTrue");

                }
                else if (_license.IsActivated)
                {
                    tblicenseinfo.Text = GetLicenseInfo();
                    Messenger.Default.Send<string, MainViewModel>("SetTrialFalse");
                    btnaktivacija.IsEnabled = false;
                    btndeaktivacija.IsEnabled = true;
                    lblnaslov.Text = Elrivik.Resources.Prevod.RegWin_Naslov_AktiviranaLicenca;
                    lblispodeule.Content = Elrivik.Resources.Prevod.RegWin_IspodEule_AtiviranaLicenca;

                }
                else
                {
                    tblicenseinfo.Text = GetLicenseInfo();
                    lblnaslov.Text = Elrivik.Resources.Prevod.RegWin_Naslov_NeaktiviranaLicenca;
                    Messenger.Default.Send<string, MainViewModel>("SetTrialTrue"); 

                    //Show the aktivacija form
                    LicenseHelper lh = new LicenseHelper();
                    // For a license that is neither trial nor activated, the registration form is
                    // shown again through LicenseHelper; the button states then follow
                    // _license.IsActivated, and both stay enabled when it is false.
                    lh.ReShowRegistrationForm();

                    if (_license.IsActivated)
                    {
                        btnaktivacija.IsEnabled = false;
                        btndeaktivacija.IsEnabled = true;
                    }
                    else
                    {
                        btnaktivacija.IsEnabled = true;
                        btndeaktivacija.IsEnabled = true;
                    }

                }

                
               

            }
            catch (NoLicenseException ex)
            {

                // A failed validation is shown to the user with the full exception text.
                MessageBox.Show(ex.ToString());
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

            // Deactivation handler: confirmation comes from a ConfirmDeleteWindow owned by the
            // main window, whose message is the first text followed by the second text in quotes
            // on its own line.
            ConfirmDeleteWindow win = new ConfirmDeleteWindow(Elrivik.Resources.Prevod.Deaktivacija_Naslov, Elrivik.Resources.Prevod.Deaktivacija_Poruka1);
            win.Owner = Application.Current.MainWindow;
            win.txtPoruka.Text = win.Poruka + "\n\"" + Elrivik.Resources.Prevod.Deaktivacija_Poruka2 + "\"\n";
            bool? result = win.ShowDialog();
            // Only an explicit confirmation continues; a cancelled or closed dialog yields false
            // or null.
            if (result == true)
            {
                try
                {
                    LicenseValidationRequestInfo requestInfo = new LicenseValidationRequestInfo();
                    requestInfo.AdditionalServerProperties.Add("ProgramType", "Editor");
                    SecureLicense l = SecureLicenseManager.Validate(this, null, requestInfo);

                    // Deactivate reports whether the license was reset; only then is the trial
                    // state sent, the user informed, the buttons swapped and this window closed. A
                    // false result changes nothing.
                    bool reset = SecureLicenseManager.Deactivate(l, this, null, null);


                    if (reset)
                    {
                        Messenger.Default.Send<string, MainViewModel>("SetTrialTrue"); 
                        MessageBox.Show(Elrivik.Resources.Prevod.Deaktivacija_Poruka3);
                        btnaktivacija.IsEnabled = true;
                        btndeaktivacija.IsEnabled = false;
                        this.Close();
                    }
                }
                catch (NoLicenseException)
                {
                }

            }
        }

        /// <summary>
        /// Builds the multi-line summary for tblicenseinfo. With a Kripto license file it lists
        /// name, city, postal code, serial and extra info, skipping null ones; otherwise it lists
        /// the license type, user name, organization, the serial only when unlocked, and "Not
        /// Activated" for an activation license not yet activated.
        /// </summary>
        public string GetLicenseInfo()
        {
            StringBuilder licenseInfo = new StringBuilder();
            if (Kripto.LicenseFileExist())
            {
                if (Kripto.Name != null)
                {
                    licenseInfo.AppendLine(Kripto.Name);
                }
                if (Kripto.City != null)
                {
                    licenseInfo.AppendLine(Kripto.City);
                }

                if (Kripto.PLZ != null)
                {
                    licenseInfo.AppendLine(Kripto.PLZ);
                }
                

                if (Kripto.Serial != null) { licenseInfo.AppendLine(Kripto.Serial); }
                if (Kripto.AdditionalInfo != null) { licenseInfo.AppendLine(Kripto.AdditionalInfo); }
            }
            else
            {
                licenseInfo.AppendLine(_license.Type);
                if (_license.Username != null) { licenseInfo.AppendLine(_license.Username); }
                if (_license.Organization != null) { licenseInfo.AppendLine(_license.Organization); }
                if (_license.IsUnlocked) { licenseInfo.AppendLine(_license.SerialNumber); }

                if (_license.IsActivation && _license.IsActivated == false)
                    licenseInfo.AppendLine("Not Activated");
            }

            return licenseInfo.ToString();
        }

        /// <summary>
        /// On closing, the license is validated silently and recipients get SetTrialFalse when a
        /// Kripto license file exists or SetTrialTrue for a trial license; any other state sends
        /// nothing, and a missing license is ignored.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                LicenseValidationRequestInfo requestInfo = new LicenseValidationRequestInfo();
                requestInfo.DontShowForms = true;
                _license = SecureLicenseManager.Validate(this, null, requestInfo);

                if (Kripto.LicenseFileExist())
                {
                    Messenger.Default.Send<string, MainViewModel>("SetTrialFalse");
                }
                else
                {
                    if (_license.IsTrial)
                    {
                        Messenger.Default.Send<string, MainViewModel>("SetTrialTrue");
                    }
                }
            }
            catch (NoLicenseException)
            {

            }
        }
    }
}
