/*
 * Plays the FadeIn storyboard from LayoutRoot's resources while the pointer is over the grid, and
 * FadeOut once it leaves. A left-click on the picture runs the page's PlayCommand with
 * "MMControl3", so the page can tell which control was pressed.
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
    public partial class MM_Control_3 : UserControl
    {
        Storyboard FadeIn, FadeOut;
        public MM_Control_3()
        {
            InitializeComponent();
            // Resources are read only after InitializeComponent, because LayoutRoot does not exist
            // before it.
            FadeIn = (Storyboard)LayoutRoot.Resources["FadeIn"];
            FadeOut = (Storyboard)LayoutRoot.Resources["FadeOut"];
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Stopping the running fade before starting the other keeps them from overlapping on
            // rapid enter and leave.
            FadeOut.Stop();
            FadeIn.Begin();
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            FadeIn.Stop();
            FadeOut.Begin();
        }

        private void velikaslika_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking the picture runs the button's action (PlayCommand of the page).
            PageTemplates.TemplateBookPage page = DataContext as PageTemplates.TemplateBookPage;
            // Nothing runs unless the DataContext is a TemplateBookPage.
            if (page != null)
                page.PlayCommand.Execute("MMControl3");
        }
        
    }
}
