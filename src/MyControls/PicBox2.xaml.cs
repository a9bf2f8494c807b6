/*
 * A user control whose inner grid fades content in while the pointer is over it and out when it
 * leaves, using two storyboards read once from the layout root's resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;



namespace Elrivik.MyControls
{
    public partial class PicBox2 : UserControl
    {
       
        Storyboard FadeIn;
        Storyboard FadeOut;

        public PicBox2()
        {
           
            InitializeComponent();

            // Read after InitializeComponent, because LayoutRoot exists only once the markup has
            // loaded.
            FadeIn = (Storyboard)LayoutRoot.Resources["FadeIn"];
            FadeOut = (Storyboard)LayoutRoot.Resources["FadeOut"]; 
          

        }
    


     
        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
           
        }

        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
           
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Stopping the opposite storyboard first means only one of the pair runs, so a fast
            // leave and re-enter does not finish a fade-out.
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
