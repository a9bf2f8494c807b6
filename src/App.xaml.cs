/*
 * Clears the app's leftover temporary folders, both when the application starts and when it exits,
 * and makes sure a documents folder named MBMBooks exists at startup. It also sets up the MVVM
 * Light dispatcher helper once, before any App instance is used, and shows any exception that
 * reaches the dispatcher in a message box.
 */
using System;
using System.Linq;
using System.Windows;

namespace Elrivik
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// A static constructor runs once, before the first App instance is built, so
        /// DispatcherHelper captures the dispatcher of the UI thread before any view model needs
        /// it.
        /// </summary>
        static App()
        {
            GalaSoft.MvvmLight.Threading.DispatcherHelper.Initialize();
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Process unhandled exception
            MessageBox.Show(e.Exception.ToString(), "Unhandled Exception - Application Closing",
                MessageBoxButton.OK, MessageBoxImage.Warning);
            // Marking the exception handled stops the dispatcher from passing it on, so after the
            // message box closes, the application keeps running.
            e.Handled = true;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Deleting here as well as in OnExit removes folders left behind by a run that ended
            // without reaching OnExit.
            Deletetemp(); //brisanje temp direktorija iz diska 

            // The MBMBooks folder is created under the user's Documents folder, not under the
            // application folder.
            string personalFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            bool exists = System.IO.Directory.Exists(System.IO.Path.Combine(personalFolder, "MBMBooks"));
            if (!exists)
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(personalFolder, "MBMBooks"));
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            Deletetemp();
        }
        /// <summary>
        /// Looks only at the direct subfolders of LocalApplicationData\Temp and deletes, with all
        /// their contents, those whose names contain MBMTemp; files directly in Temp are left
        /// alone.
        /// </summary>
        protected void Deletetemp()
        {
            string folderPath_temp;
            folderPath_temp = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            folderPath_temp = System.IO.Path.Combine(folderPath_temp, @"Temp");
            bool exists = System.IO.Directory.Exists(folderPath_temp);
            if (exists == true)
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(folderPath_temp);
                foreach (System.IO.DirectoryInfo subDir in dir.GetDirectories())
                {
                    if (subDir.Name.Contains("MBMTemp"))
                    {
                        // A folder that is locked or in use is skipped without an error, so the
                        // loop continues with the rest and startup or exit still goes on.
                        try
                        {
                            System.IO.Directory.Delete(subDir.FullName, true);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
    }
}
