/*
 * Sets up the application's main window: it fixes German culture and localization, reads a
 * document path handed over at start-up and passes it on, checks the license state, and turns
 * button clicks into navigation messages. The window and the view models never call each other
 * directly. They exchange plain string messages through the MVVM Light default messenger, and some
 * sends are limited to one recipient type (MainViewModel, MainBookViewModel, MainGridControl).
 * Window_Loaded works in a fixed order: command-line argument, then activation data, then license
 * validation, then the settings folder. The isDataDirty flag is set by incoming messages and read
 * only when the window is closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Windows.Resources;
using System.Windows.Xps.Packaging;
using System.Globalization;
using Elrivik.Model;
using Elrivik.View;
using Elrivik.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Elrivik.Resources;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.FormatProviders.Xaml;
using Telerik.Windows.Controls.FixedDocumentViewersUI;
using System.ComponentModel;
using MbmApi;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using DeployLX.Licensing.v4;


namespace Elrivik
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set to true or false only by the "true"/"false" messages handled in OpenWindow; when
        /// true, closing asks the user before going on.
        /// </summary>
        private bool isDataDirty;


        private string[] commandlineargs;
        public MainWindow()
        {
            // The cultures are set before InitializeComponent, so the controls and bindings it
            // creates format numbers and dates the German way; the UI culture also picks the
            // localized resources.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
            // The Telerik localization manager must be replaced before the XAML creates any
            // Telerik controls, or those controls keep their default strings.
            Telerik.Windows.Controls.LocalizationManager.Manager = new Telerik.Windows.Controls.LocalizationManager { ResourceManager = Elrivik.Resources.RadRichTextBoxResources.ResourceManager };

            InitializeComponent();

            // View models are released once the window has closed, so a close that the closing
            // prompt cancels keeps them.
            this.Closed += (s, e) => ViewModelLocator.Cleanup();
            // Subscribes to every broadcast string message, not just ones aimed at this window;
            // OpenWindow acts on four known texts and ignores all others, such as the "GoTo…"
            // messages this window sends itself.
            Messenger.Default.Register<string>(this, OpenWindow);

            // load version
            Elrivik.Properties.Settings.Default.ProgramVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Runs once the window is shown, so the license name fields and the dialogs it opens have
        /// a loaded owner; any failure while reading a path is swallowed and start-up goes on.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                try
                {
                    if (args[1].StartsWith("mbm:"))
                    {
                        args[1] = args[1].Remove(0, 4);
                        while (args[1].StartsWith("/"))
                        {
                            args[1] = args[1].Remove(0, 1);
                        }
                    }

                    if (args[1] != String.Empty || (args[1] != null && args[1].Contains(".mbk")))
                    {
                        // The licensed state is set before the path is sent, so MainBookViewModel
                        // already knows it is not in trial mode when it opens the document.
                        if (Kripto.LicenseFileExist())
                        {
                            Messenger.Default.Send<string, MainViewModel>("SetTrialFalse");
                            Messenger.Default.Send<string, MainBookViewModel>("SetTrialFalse");

                            tblictitle.Visibility = System.Windows.Visibility.Visible;

                            tbfullname.Text = Kripto.Name.Trim() + ", " + Kripto.PLZ.Trim() + ", " + Kripto.City.Trim() + ", " + Kripto.AdditionalInfo.Trim();
                        }

                        // Send with a target type delivers the path only to registered
                        // MainBookViewModel recipients.
                        Messenger.Default.Send<string, MainBookViewModel>(args[1]);
                    }
                }
                catch (Exception)
                {
                }
            }


            // if a mbk document is opened from pc start menu
            // file is in first element of System.AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData[]
            try
            {
                // A document opened from the Start menu arrives as activation data rather than as
                // a normal command-line argument.
                if (AppDomain.CurrentDomain.SetupInformation.ActivationArguments != null)
                {
                    if (AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData.Length > 0)
                    {
                        // The placeholder remains only if the lines below fail before the
                        // assignment; it contains no ".mbk", so the check below never forwards it.
                        Globals.CommandLineArg = "No filename given";
                        try
                        {
                            Globals.CommandLineArg = AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData[0];
                            Uri cmdUri = new Uri(Globals.CommandLineArg);
                            Globals.CommandLineArg = cmdUri.LocalPath;
                        }
                        catch (Exception)
                        { }
                    }
                }

                if (Globals.CommandLineArg != null && Globals.CommandLineArg != string.Empty && Globals.CommandLineArg.Contains(".mbk"))
                {
                    if (Globals.CommandLineArg.StartsWith("mbm:"))
                    {
                        Globals.CommandLineArg = Globals.CommandLineArg.Remove(0, 4);
                        while (Globals.CommandLineArg.StartsWith("/"))
                        {
                            Globals.CommandLineArg = Globals.CommandLineArg.Remove(0, 1);
                        }
                    }
                    if (Kripto.LicenseFileExist())
                    {
                        Messenger.Default.Send<string, MainViewModel>("SetTrialFalse");
                        Messenger.Default.Send<string, MainBookViewModel>("SetTrialFalse");

                        tblictitle.Visibility = System.Windows.Visibility.Visible;

                        tbfullname.Text = Kripto.Name.Trim() + ", " + Kripto.PLZ.Trim() + ", " + Kripto.City.Trim() + ", " + Kripto.AdditionalInfo.Trim();
                    }

                    Messenger.Default.Send<string, MainBookViewModel>(Globals.CommandLineArg);
                }
            }
            catch (Exception)
            { }
      
            // LOGIC
            // if there is a secure license to validate, validate it
            // if there is a license exist variable set to true hide trial label and set lic param
            // if is not, show the trial form if no cmdline args
            // if closes with cancel keep the trial state
            // if closes with ok, then open register dialog
            try
            {
                // DontShowForms keeps the licensing library from opening its own dialogs; a null
                // result shuts the application down.
                SecureLicense license = SecureLicenseManager.Validate(this, null, new LicenseValidationRequestInfo() { DontShowForms = true });
                if (license==null)
                    Application.Current.Shutdown();

                // A license file found by Kripto counts as registered whatever the validated
                // license says, and it also shows the owner's name line joined with commas.
                if (Kripto.LicenseFileExist())
                {
                    Messenger.Default.Send<string, MainViewModel>("SetTrialFalse");
                    tblictitle.Visibility = System.Windows.Visibility.Visible;

                    tbfullname.Text = Kripto.Name.Trim() + ", " + Kripto.PLZ.Trim() + ", " + Kripto.City.Trim() + ", " + Kripto.AdditionalInfo.Trim();
                }
                else
                {
                    tbfullname.Text = "";
                    if (license.IsTrial)
                    {
                        Messenger.Default.Send<string, MainViewModel>("SetTrialTrue");

                        try
                        {
                            // The trial start dialog appears only when no document came in by
                            // either route; any non-empty Globals.CommandLineArg, including the
                            // placeholder, skips it.
                            if (Globals.CommandLineArg == null || Globals.CommandLineArg == string.Empty)
                            {
                                if (args.Length <= 1)
                                {
                                    TrialStartWindow tw = new TrialStartWindow { Owner = System.Windows.Application.Current.MainWindow };
                                    bool? output = tw.ShowDialog();
                                    // Only an OK from the trial dialog leads on to the register
                                    // dialog; a cancel or close sends SetTrialTrue again, so the
                                    // trial state stays.
                                    if (output.HasValue && output.Value == true)
                                    {
                                        RegisterWindow rw = new RegisterWindow { Owner = System.Windows.Application.Current.MainWindow };
                                        bool? output2 = rw.ShowDialog();
                                    }
                                    else
                                    {
                                        Messenger.Default.Send<string, MainViewModel>("SetTrialTrue");
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (license.IsActivated)
                    {
                        Messenger.Default.Send<string, MainViewModel>("SetTrialFalse");
                    }
                }
            }
            catch (NoLicenseException)
            {
                // With no license at all, the application still runs, in trial mode.
                Messenger.Default.Send<string, MainViewModel>("SetTrialTrue");
            }



            // make sure the settings folder exists
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The settings folder lies under the user's local application data and is created on
            // first start so that later writes there do not fail.
            path = System.IO.Path.Combine(path, "Lanvarel\\MBM");
            bool existpath = System.IO.Directory.Exists(path);
            if (!existpath)
            {
                System.IO.Directory.CreateDirectory(path);
            }

            string usersettingfile = System.IO.Path.Combine(path, "user.xml");
            bool existfile = System.IO.File.Exists(usersettingfile);
        }

        /// <summary>
        /// Builds a registry script that registers the "mbm" URL protocol, so that an "mbm:" link
        /// starts this program with the whole URL as its first argument, which Window_Loaded then
        /// strips. The script is written to an "MBM" folder at the root of the drive that holds the
        /// executable and is then imported.
        /// </summary>
        private void PuniReg(string programpath)
        {
            // Path to the .reg file.
            string iconpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string regPath = Path.GetPathRoot(iconpath);
            regPath = Path.Combine(regPath, "MBM");
            bool existpath = Directory.Exists(regPath);
            if (!existpath)
            {
                try
                {
                    // A failure here is shown but does not stop the method; writing the file below
                    // then fails and reports its own error.
                    Directory.CreateDirectory(regPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            regPath = Path.Combine(regPath, "mbm.reg");
            iconpath += "\\mBKx ikona.ico";
            // .reg string values escape backslashes, so every backslash is doubled: "C:\App\x.exe"
            // becomes "C:\\App\\x.exe".
            string iconpathres = iconpath.Replace("\\", "\\\\");
            string programpathres = programpath.Replace("\\", "\\\\");

            System.Text.StringBuilder rb = new System.Text.StringBuilder();
            rb.AppendLine("Windows Registry Editor Version 5.00");
            rb.AppendLine("");
            rb.AppendLine("");
            rb.AppendLine("[HKEY_CLASSES_ROOT\\mbm]");
            rb.AppendLine("@=\"URL:MyBookmachine Protocol\"");
            rb.AppendLine("\"URL Protocol\"=\"\"");
            rb.AppendLine("");
            rb.AppendLine("[HKEY_CLASSES_ROOT\\mbm\\DefaultIcon]");
            rb.AppendLine("@=\"" + iconpathres + "\"");
            rb.AppendLine("");
            rb.AppendLine("[HKEY_CLASSES_ROOT\\mbm\\shell]");
            rb.AppendLine("");
            rb.AppendLine("[HKEY_CLASSES_ROOT\\mbm\\shell\\open]");
            rb.AppendLine("");
            rb.AppendLine("[HKEY_CLASSES_ROOT\\mbm\\shell\\open\\command]");
            // The finished value reads @="\"C:\\App\\x.exe\" \"%1\"": the program and the clicked
            // URL are both quoted, so paths with spaces stay one argument each.
            rb.AppendLine("@=\"\\\"" + programpathres + "\\\" \\\"%1\\\"\"");

            // Create the file.
            try
            {
                using (FileStream fs = new FileStream(regPath, FileMode.Create))
                {
                    StreamWriter w = new StreamWriter(fs);
                    w.Write(rb);
                    w.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            try
            {
                // "/s" imports the script silently, without a confirmation prompt; the wait makes
                // sure the keys are in place before the method returns, and any failure to start
                // regedit is ignored.
                Process process = System.Diagnostics.Process.Start("regedit.exe", "/s " + regPath);
                process.WaitForExit();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles broadcast string messages: two open modal dialogs owned by this window, and
        /// "true"/"false" set the dirty flag for the closing prompt.
        /// </summary>
        private void OpenWindow(string message)
        {
            if (message == "Call UserSettings")
            {
                UserWindow win = new UserWindow();
                win.Owner = this;
                win.ShowDialog();
            }
            else if (message == "Call AboutWindow")
            { 
                AboutProgramWindow win = new AboutProgramWindow();
                win.Owner = this;
                win.ShowDialog();
            }
            else if (message == "true")
            {
                isDataDirty = true;
            }
            else if (message == "false")
            {
                isDataDirty = false;
            }

        }

        private void btnMyNewLecture_Click(object sender, RoutedEventArgs e)
        {
            // Sent without a target type, so every string recipient gets it, this window's own
            // OpenWindow included.
            Messenger.Default.Send<string>("GoToAddEdit");
        }

        private void btnEditLecture_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send<string>("GoToAddEdit_edit");
        }

        private void btnPlayLecture_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send<string>("GoToPlayer");
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Shown without blocking, so the help window can stay open next to the main
                // window.
                HelpWindow win = new HelpWindow();
                win.Owner = System.Windows.Application.Current.MainWindow;
                win.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Opens the compiled help file next to the executable through the shell, so
                // whichever program is registered for .chm files shows it.
                Process.Start(System.IO.Path.Combine(path, "HELP-dsb.chm"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnDSBTools_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // If the tool cannot be started, a localized ErrorWindow replaces the raw
                // exception text that the other handlers show.
                Process.Start(System.IO.Path.Combine(path, "pointofix.exe"));
            }
            catch (Exception )
            {
                string caption = Prevod.MBMMainMenuPointofixErrorTitle;
                string messageBoxText = Prevod.MBMMainMenuPointofixErrorMessage;
                ErrorWindow win = new ErrorWindow(caption, messageBoxText);
                win.Owner = System.Windows.Application.Current.MainWindow;
                win.ShowDialog();
            }
        }

        private void btnMyBook_Click(object sender, RoutedEventArgs e)
        {
            // Navigation goes only to MainGridControl recipients, which switch the visible page.
            Messenger.Default.Send<string, MainGridControl>("GoToBook");
        }

        private void btnMyLectures_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send<string, MainGridControl>("GoToMyLectures");
        }

        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send<string, MainGridControl>("GoToHome");
        }

        private void btnOnlineLectures_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send<string, MainGridControl>("GoToOnline");
        }

        private void imgProductSite_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // The address is handed to the shell, which opens it in the default browser;
                // failures are shown as the exception text.
                Process.Start("www.product-site.example");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void window_Closing(object sender, CancelEventArgs e)
        {
            // "Exit" goes to MainBookViewModel on every close attempt, before the dirty check, so
            // it is sent even when the close is then cancelled.
            Messenger.Default.Send<string, MainBookViewModel>("Exit");

            if (isDataDirty)
            {
                string messageBoxText = Prevod.MBMMainMenuAppClosingMessage;
                MessageBoxResult result = MessageBox.Show(messageBoxText, "MyBookMachine", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                // Answering No cancels the close, returns to the book page and gives the window a
                // fresh MainViewModel; Yes lets the window close, and Closed then runs
                // ViewModelLocator.Cleanup.
                if (result == MessageBoxResult.No)
                {
                    Messenger.Default.Send<string, MainGridControl>("GoToBook");
                    this.DataContext = new MainViewModel();
                    e.Cancel = true;

                }
            }
        }

        private void window_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] draggedFilePaths = (string[])e.Data.GetData(DataFormats.FileDrop);

                    // Only the first dropped file is looked at, and it passes when its path
                    // contains ".mbk" anywhere; it is then sent to MainBookViewModel, the same way
                    // as a start-up path.
                    if (draggedFilePaths[0].Contains(".mbk"))
                    {
                        Messenger.Default.Send<string, MainBookViewModel>(draggedFilePaths[0]);
                    }
                }
            }
            catch (Exception) { }
        }

        private void window_DragOver(object sender, DragEventArgs e)
        {

        }
    }
}
