using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Elrivik.MyControls
{
    public partial class VideoControl1 : UserControl
    {
        DispatcherTimer _timer = new DispatcherTimer();
        // True while the timer moves the slider, so that move does not seek the player.
        bool timerIsMovingSlider = false;
        Storyboard FadeIn, FadeOut;
        public VideoControl1()
        {
            InitializeComponent();
            FadeIn = (Storyboard)LayoutRoot.Resources["FadeIn"];
            FadeOut = (Storyboard)LayoutRoot.Resources["FadeOut"];
            // The slider counts milliseconds and refreshes once a second. The timer starts here,
            // before any media opens.
            _timer.Interval = TimeSpan.FromMilliseconds(1000);
            _timer.Tick += new EventHandler(ticktock);
            _timer.Start();
            // The timer ticks only while the control is shown, so a removed control is not kept
            // alive by the dispatcher.
            this.Loaded += (s, e) => _timer.Start();
            this.Unloaded += (s, e) => _timer.Stop();
        }
        private void ticktock(object sender, EventArgs e)
        {
            // Setting Value raises ValueChanged; the flag keeps SeekToMediaPosition from seeking
            // the player to the position it already has.
            timerIsMovingSlider = true;
            videoslider.Value = Video1.Position.TotalMilliseconds;
            timerIsMovingSlider = false;
        }

        private void IsPlaying(bool flag)
        {
            btnStop.IsEnabled = flag;
        }

        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {

        }

        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {

        }
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            FadeOut.Stop();
            FadeIn.Begin();
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            FadeIn.Stop();
            FadeOut.Begin();
        }


        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            // This compares references, so Content must always be assigned from the Play and Pause
            // resources.
            if (btnPlay.Content == FindResource("Play"))
            {
                Video1.Play();
                btnPlay.Content = FindResource("Pause");
            }
            else
            {
                Video1.Pause();
                btnPlay.Content = FindResource("Play");
            }
        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            Video1.Stop();
            btnPlay.Content = FindResource("Play");
        }

        private void btnMoveBack_Click(object sender, RoutedEventArgs e)
        {
            Video1.Position -= TimeSpan.FromSeconds(10);
        }

        private void btnMoveForward_Click(object sender, RoutedEventArgs e)
        {
            // Update the video location to 10 seconds ahead
            Video1.Position += TimeSpan.FromSeconds(10);
        }

        private void SeekToMediaPosition(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (timerIsMovingSlider)
                return;
            // The cast drops fractional milliseconds: 90500.7 becomes 90500, a seek to 1:30.5.
            int SliderValue = (int)videoslider.Value;

            // Overloaded constructor takes the arguments days, hours, minutes, seconds, miniseconds.
            // Create a TimeSpan with miliseconds equal to the slider value.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            Video1.Position = ts;
        }

        private void Element_MediaOpened(object sender, RoutedEventArgs e)
        {
            // NaturalDuration.TimeSpan throws when the media reports no time span, such as a live
            // stream; then Maximum keeps its earlier value.
            if (Video1.NaturalDuration.HasTimeSpan)
            {
                videoslider.Maximum = Video1.NaturalDuration.TimeSpan.TotalMilliseconds;
            }
        }

        private void Element_MediaEnded(object sender, RoutedEventArgs e)
        {
            // The button reverts so the next click plays again.
            Video1.Stop();
            btnPlay.Content = FindResource("Play");

        }


        
    }
}
