/*
 * Edits an image reference and its caption text in a dialog. The two-argument constructor stores
 * the starting path and text, and the Loaded handler copies them into the text boxes. The user may
 * then type a path, pick one with a file dialog or clear everything. OK writes the boxes back to
 * ImagePath and ImageText only when the path names an existing file, so the caller reads those
 * properties after DialogResult is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Elrivik.Resources;
using Microsoft.Win32;
using System.IO;

namespace Elrivik.View
{
    public partial class ImageViewerWindow : Window
    {
        private string _imagePath;
        private string _imageText;

        public string ImagePath
        {
            get { return _imagePath; }
            set { _imagePath = value; }
        }
        public string ImageText
        {
            get { return _imageText; }
            set { _imageText = value; }
        }
        
        public ImageViewerWindow()
        {
            InitializeComponent();
            
        }

        public ImageViewerWindow(string imagepath, string imagetext)
            {
            InitializeComponent();
            // Only this constructor hooks Loaded, so a window made with the parameterless
            // constructor starts with empty boxes.
            this.Loaded += new RoutedEventHandler(ImageViewerWindow_Loaded);
            _imagePath = imagepath;
            _imageText = imagetext;
           
        }
        void ImageViewerWindow_Loaded(object sender, RoutedEventArgs e)
        {
            texttextbox.Text = ImageText;
            blkImageFile.Text = Path.GetFileName(ImagePath);
            imagefiletextbox.Text = ImagePath;
        }        
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // An empty box also fails this check, so pressing OK after Reset shows the warning and
            // keeps the dialog open.
            if (!File.Exists(imagefiletextbox.Text))
            {
                MessageBox.Show(Prevod.ImageView_Upozorenje);
                imagefiletextbox.Focus();
                return;
            }

            ImagePath = imagefiletextbox.Text;
            ImageText = texttextbox.Text;
            blkImageFile.Text = Path.GetFileName(ImagePath);

            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btnChooseImage_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter = Elrivik.Resources.Prevod.OFD_FilterSlike;

            // The folder of the last picked image is kept in user settings and reused as the start
            // folder, but only when it is neither null nor empty.
            if (Elrivik.Properties.Settings.Default.DefaultImagesFolder != string.Empty && Elrivik.Properties.Settings.Default.DefaultImagesFolder != null)
            {
                ofd.InitialDirectory = Elrivik.Properties.Settings.Default.DefaultImagesFolder;
            }
            if (ofd.ShowDialog() == true)
            {
                Elrivik.Properties.Settings.Default.DefaultImagesFolder = System.IO.Path.GetDirectoryName(ofd.FileName);
                Elrivik.Properties.Settings.Default.Save();

                try
                {
                    
                    // ImagePath changes here at once, before OK, so it holds the picked file even
                    // if the dialog is then cancelled.
                    ImagePath = ofd.FileName;
                    imagefiletextbox.Text = ofd.FileName;
                    blkImageFile.Text = Path.GetFileName(ImagePath);
                }
                catch (Exception)
                {
                    MessageBox.Show(Prevod.Greska_NeMoguDaUcitamSliku);
                    
                }
            }
            
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            // Only the boxes are cleared; ImagePath and ImageText keep their values until OK
            // succeeds.
            texttextbox.Text = string.Empty;
            imagefiletextbox.Text = string.Empty;
            blkImageFile.Text = string.Empty;
        }

    }
}
