/*
 * A user control that fades part of its content as the pointer enters and leaves its inner grid,
 * and passes a click on the picture to the page it is bound to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;



namespace Elrivik.MyControls
{
    public partial class MM_Control1000 : UserControl
    {
       
        Storyboard FadeIn;
        Storyboard FadeOut;

        public MM_Control1000()
        {
           
            InitializeComponent();

            // Read after InitializeComponent, which creates LayoutRoot, and reused by every hover
            // handler.
            FadeIn = (Storyboard)LayoutRoot.Resources["FadeIn"];
            FadeOut = (Storyboard)LayoutRoot.Resources["FadeOut"]; 
          

        }
    


     

        private void velikaslika_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking the picture runs the button's action (PlayCommand of the page).
            PageTemplates.TemplateBookPage page = DataContext as PageTemplates.TemplateBookPage;
            // A missing DataContext, or one that is not a TemplateBookPage, makes the click do
            // nothing.
            if (page != null)
                page.PlayCommand.Execute("MMControl1");
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Stopping the other storyboard first keeps only one fade running at a time.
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
