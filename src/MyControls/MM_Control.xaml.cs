/*
 * Runs the FadeIn and FadeOut storyboards from LayoutRoot's resources as the pointer enters and
 * leaves the grid. A left-click on the picture passes "MMControl1" to the PlayCommand of the page
 * that is set as the DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Telerik.Windows.Documents.FormatProviders;
using Telerik.Windows.Documents.FormatProviders.Html;
using System.Windows.Markup;
using Telerik.Windows.Documents.FormatProviders.Xaml;


namespace Elrivik.MyControls
{
    public partial class MM_Control : UserControl
    {
        Storyboard FadeIn, FadeOut;
        public MM_Control()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which builds LayoutRoot and its resource
            // dictionary.
            FadeIn = (Storyboard)LayoutRoot.Resources["FadeIn"];
            FadeOut = (Storyboard)LayoutRoot.Resources["FadeOut"];
        }

        private void velikaslika_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking the picture runs the button's action (PlayCommand of the page).
            PageTemplates.TemplateBookPage page = DataContext as PageTemplates.TemplateBookPage;
            // If the DataContext is null or of another type, the click does nothing.
            if (page != null)
                page.PlayCommand.Execute("MMControl1");
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // The opposite fade is stopped first, so only one storyboard runs when the pointer
            // crosses back quickly.
            FadeOut.Stop();
            FadeIn.Begin();
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            FadeIn.Stop();
            FadeOut.Begin();
        }

        
    }
}
