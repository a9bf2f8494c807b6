/*
 * User control that fades an overlay in while the pointer is over a grid and back out when it
 * leaves, using two storyboards taken from LayoutRoot's resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Elrivik.MyControls
{
    public partial class CoverImageControl : UserControl
    {
        Storyboard FadeIn, FadeOut;

        public CoverImageControl()
        {
            InitializeComponent();        

            InitializeComponent();

            // Looked up once here; the 'as' cast yields null if the resource is missing or is not
            // a Storyboard.
            FadeIn = LayoutRoot.Resources["FadeIn"] as Storyboard;
            FadeOut = LayoutRoot.Resources["FadeOut"] as Storyboard;
        }

        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Stops the opposite fade first, so only one storyboard animates at a time.
            FadeOut.Stop();
            FadeIn.Begin();
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
           FadeIn.Stop();
           FadeOut.Begin();
        }

        private void imgPicture_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
