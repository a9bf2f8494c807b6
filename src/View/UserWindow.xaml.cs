/*
 * Edits three default folder paths, for lectures, Pack&Go and backups, which are stored in the
 * application settings. The constructor copies the saved values into text boxes, and each Choose
 * button can replace one box's text through a folder browser. Only Save writes the boxes back and
 * persists them; Cancel closes the window without writing, so any edits are lost.
 */
using Elrivik.View;
using System;
using System.Windows;


namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for UserWindow.xaml
    /// </summary>
    public partial class UserWindow : Window
    {
        public UserWindow()
        {
            InitializeComponent();
           
            txtLecturesFolder1.Text = Properties.Settings.Default.DefaultLecturesFolder;
            txtPackAndGoFolder1.Text = Properties.Settings.Default.DefaultPackAndGoFolder;
            txtBackupFolder1.Text = Properties.Settings.Default.DefaultBackupFolder;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // The typed text is stored as it is, without checking that the folder exists, and an
            // empty box stores an empty path.
            Properties.Settings.Default.DefaultLecturesFolder = txtLecturesFolder1.Text;
            Properties.Settings.Default.DefaultPackAndGoFolder = txtPackAndGoFolder1.Text;
            Properties.Settings.Default.DefaultBackupFolder = txtBackupFolder1.Text;
            // Save persists the values so they carry over to the next run; setting the properties
            // alone changes them only in memory.
            Properties.Settings.Default.Save();
            this.Close();
        }


        private void btnChooseLecturesFolder_Click(object sender, RoutedEventArgs e)
        {
            // This is the Windows Forms folder dialog, and the using block disposes it after each
            // pick.
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                try
                {
                    fbd.Description = "Wählen Sie den Standardordner für die Lektionen";
                    fbd.ShowNewFolderButton = true;
                    // The text box changes only when the user confirms with OK; cancelling leaves
                    // the current path as it is.
                    if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txtLecturesFolder1.Text = fbd.SelectedPath;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

        }

        private void btnChoosePackAndGoFolder_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                try
                {
                    fbd.Description = "Wählen Sie den Standardordner für Pack&Go";
                    fbd.ShowNewFolderButton = true;
                    if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txtPackAndGoFolder1.Text = fbd.SelectedPath;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private void btnChooseBackupFolder_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                try
                {
                    fbd.Description = "Wählen Sie den Standardordner für Sicherungskopien";
                    fbd.ShowNewFolderButton = true;
                    if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txtBackupFolder1.Text = fbd.SelectedPath;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private void radcomboFonts_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
