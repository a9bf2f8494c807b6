/*
 * Runs a hover fade for this user control. The constructor fetches the FadeIn and FadeOut
 * storyboards from LayoutRoot's resources, and entering or leaving the inner Grid stops one
 * storyboard and starts the other.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Elrivik.MyControls
{
    public partial class PicBox3 : UserControl
    {
        private System.Windows.Media.Animation.Storyboard FadeIn;
        private System.Windows.Media.Animation.Storyboard FadeOut;

        public PicBox3()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which builds LayoutRoot and its resource
            // dictionary.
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
            // FadeOut is halted first, so only FadeIn animates when the pointer returns mid-fade.
            FadeOut.Stop();
            FadeIn.Begin();
        }

        private void Grid_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            FadeIn.Stop();
            FadeOut.Begin();
        }

        private void imgPicture_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

    }
}
