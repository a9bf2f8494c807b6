/*
 * Shows one picture slot whose path and caption are two string dependency properties that XAML can
 * bind. Hovering the inner Grid switches between two storyboards taken from LayoutRoot's
 * resources. The delete button blanks both values, and the load button passes them through a modal
 * ImageViewerWindow and back. A left click on the picture runs the page's ShowImageCommand for
 * this slot.
 */
using Elrivik.PageTemplates;
using Elrivik.View;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Elrivik.MyControls
{
    public partial class ImageViewerControl : UserControl
    {
        /// <summary>
        /// Looked up once in the constructor and reused by every hover event.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard FadeIn;
        private System.Windows.Media.Animation.Storyboard FadeOut;

        public ImageViewerControl()
        {
            InitializeComponent();
            // LayoutRoot and its resources exist only after InitializeComponent has run, so these
            // lookups must come after it.
            FadeIn = (System.Windows.Media.Animation.Storyboard)LayoutRoot.Resources["FadeIn"];
            FadeOut = (System.Windows.Media.Animation.Storyboard)LayoutRoot.Resources["FadeOut"];
        }

        #region Events

        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Grid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // FadeOut is stopped first so the two storyboards don't animate together when the
            // pointer comes back mid-fade. Begin then starts FadeIn from its beginning.
            FadeOut.Stop();
            FadeIn.Begin();
        }

        private void Grid_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Works like the enter handler in reverse: FadeIn is halted so only FadeOut runs.
            FadeIn.Stop();
            FadeOut.Begin();
        }

        private void imgPicture_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The template names each slot after its page property ("Image1" ...), which is the
            // parameter the page's image commands expect.
            TemplateBookPage page = DataContext as TemplateBookPage;
            // With no DataContext, or one that is not a TemplateBookPage, the click does nothing.
            if (page != null)
                page.ShowImageCommand.Execute(Name);
        }

        #endregion

        #region PROP

        /// <summary>
        /// Defaults to an empty string, which is also the value the delete button writes back.
        /// </summary>
        public string ImagePath
        {
            get { return (string)GetValue(ImagePathProperty); }
            set { SetValue(ImagePathProperty, value); }
        }
        // Using a DependencyProperty as the backing store for ImagePath.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ImagePathProperty =
            DependencyProperty.Register("ImagePath", typeof(string), typeof(ImageViewerControl), new PropertyMetadata(string.Empty));


        public string ImageText
        {
            get { return (string)GetValue(ImageTextProperty); }
            set { SetValue(ImageTextProperty, value); }
        }
        // Using a DependencyProperty as the backing store for ImageText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ImageTextProperty =
            DependencyProperty.Register("ImageText", typeof(string), typeof(ImageViewerControl), new PropertyMetadata(string.Empty));

        #endregion



        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            ImagePath = string.Empty;
            ImageText = string.Empty;
        }

        private void btnLoadImage_Click(object sender, RoutedEventArgs e)
        {
            var v = new ImageViewerWindow(this.ImagePath, this.ImageText);
            // Setting the main window as owner keeps the dialog above it while ShowDialog blocks.
            v.Owner = Application.Current.MainWindow;
            bool? result = v.ShowDialog();
            // Only a DialogResult of true copies the edited values back. False or null leaves the
            // current path and caption as they were.
            if (result.HasValue && result.Value)
            {
                this.ImageText = v.ImageText;
                this.ImagePath = v.ImagePath;
            }
        }

    }
}
