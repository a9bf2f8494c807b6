/*
 * Plays a media file in Video1 with a play/pause toggle, stop, 10-second skips and a slider that
 * tracks the position in milliseconds. A timer started in the constructor copies the playback
 * position to the slider each second. The slider's change handler seeks the player unless the
 * timer set the move, so user drags seek and timer updates don't. When the media opens, the slider
 * range is set and playback starts. Closing the window stops the timer and releases the media, and
 * moving the mouse over or off the grid runs the fade storyboards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Elrivik.View
{
    public partial class AudioVideoPlayer : Window
    {
        /// <summary>
        /// Both storyboards are looked up by key in LayoutRoot's resources once, in the
        /// constructor, and reused on each mouse enter and leave.
        /// </summary>
        private Storyboard FadeIn;
        private Storyboard FadeOut;
        private DispatcherTimer _timer = new DispatcherTimer();
        // True while the timer moves the slider, so that move does not seek the player.
        private bool timerIsMovingSlider = false;
        public AudioVideoPlayer()
        {
            this.InitializeComponent();
             FadeIn = (Storyboard)LayoutRoot.Resources["FadeIn"];
             FadeOut = (Storyboard)LayoutRoot.Resources["FadeOut"];
             this.Loaded += new RoutedEventHandler(MMWindow_Loaded);
             this.Closed += new EventHandler(MMWindow_Closed);
             // The slider counts milliseconds and follows the playback once a second.
             _timer.Interval = TimeSpan.FromMilliseconds(1000);
             _timer.Tick += new EventHandler(ticktock);
             // The timer runs before the window loads, so ticks that come before the media opens
             // copy a position of zero.
             _timer.Start();
        }

        void MMWindow_Closed(object sender, EventArgs e)
        {
            _timer.Stop();
            Video1.Stop();
            Video1.Close();
          
        }

        private void ticktock(object sender, EventArgs e)
        {
            // The flag brackets the assignment so SeekToMediaPosition returns early; without it
            // each tick would seek the player to its own position, truncated to whole
            // milliseconds.
            timerIsMovingSlider = true;
            videoslider.Value = Video1.Position.TotalMilliseconds;
            timerIsMovingSlider = false;
        }
      
        void MMWindow_Loaded(object sender, RoutedEventArgs e)
        {
           Video1.Play();
           // MediaOpened later switches this to Pause once the media actually starts.
           btnPlay.Content = FindResource("Play");
        }

        private void IsPlaying(bool flag)
        {
            btnStop.IsEnabled = flag;
        }
        void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            // This compares object references, so the toggle relies on FindResource returning the
            // same object that an earlier click assigned.
            if (btnPlay.Content==this.FindResource("Play"))
            {
                Video1.Play();
                btnPlay.Content =this.FindResource("Pause");
            }
            else
            {
                Video1.Pause();
                btnPlay.Content = this.FindResource("Play");
            }
        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            Video1.Stop();
            btnPlay.Content = this.FindResource("Play");
            // Setting 0 while the flag is false raises SeekToMediaPosition, which also seeks to
            // the start.
            videoslider.Value = 0;
        }

        private void btnMoveBack_Click(object sender, RoutedEventArgs e)
        {
            // Only the player moves here; the slider catches up on the next tick.
            Video1.Position -= TimeSpan.FromSeconds(10);
        }

        private void btnMoveForward_Click(object sender, RoutedEventArgs e)
        {
            Video1.Position += TimeSpan.FromSeconds(10);
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // The opposite storyboard is stopped first so the two fades don't run on the same
            // element together.
            FadeOut.Stop();
            FadeIn.Begin();
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            FadeIn.Stop();
            FadeOut.Begin();
        }

        private void Element_MediaOpened(object sender, RoutedEventArgs e)
        {
            videoslider.Minimum = 0;
            // Media without a known duration leaves Maximum as it was; a 90-second clip gives
            // 90000.
            if (Video1.NaturalDuration.HasTimeSpan)
            {
                videoslider.Maximum = Video1.NaturalDuration.TimeSpan.TotalMilliseconds;
            }
            Video1.Play();
            btnPlay.Content = this.FindResource("Pause");
        }

        private void Element_MediaEnded(object sender, RoutedEventArgs e)
        {
            // Stopping returns to the start and the Play content makes the next click play again.
            Video1.Stop();
            btnPlay.Content = this.FindResource("Play");
        }

        private void SeekToMediaPosition(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The timer's own slider updates do not seek.
            if (timerIsMovingSlider)
                return;
            // The cast truncates, so a slider value of 1234.9 seeks to 1234 ms.
            int SliderValue = (int)videoslider.Value;
            // Overloaded constructor takes the arguments days, hours, minutes, seconds, miniseconds. 
            // Create a TimeSpan with miliseconds equal to the slider value.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            Video1.Position = ts;
        }
    }
}
