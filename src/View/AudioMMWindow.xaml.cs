using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Elrivik.View
{
    public partial class AudioMMWindow : Window
    {
        Storyboard FadeIn;
        Storyboard FadeOut;
        DispatcherTimer _timer = new DispatcherTimer();
        // True while the timer moves the slider, so that move does not seek the player.
        bool timerIsMovingSlider = false;

        public AudioMMWindow()
        {
            InitializeComponent();            

            FadeIn = (Storyboard)LayoutRoot.Resources["FadeIn"];
            FadeOut = (Storyboard)LayoutRoot.Resources["FadeOut"];
            // With Manual Loaded/UnloadedBehavior the media element does not stop by itself.
            // Closed stops playback and releases the media.
            this.Loaded += new RoutedEventHandler(MMWindow_Loaded);
            this.Closed += new EventHandler(MMWindow_Closed);       
            // The slider counts milliseconds and follows the playback once a second.
            _timer.Interval = TimeSpan.FromMilliseconds(1000);
            _timer.Tick += new EventHandler(ticktock);
            _timer.Start();

        }

        void MMWindow_Closed(object sender, EventArgs e)
        {
            _timer.Stop();
            Video1.Stop();
            Video1.Close();
            
        }

        void ticktock(object sender, EventArgs e) 
        {
            timerIsMovingSlider = true;
            this.videoslider.Value = Video1.Position.TotalMilliseconds;
            timerIsMovingSlider = false;
        }
        void MMWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Video1.Play();
            // MediaOpened later switches the label to Pause once the media is actually open.
            this.btnPlay.Content = this.FindResource("Play");
        }

        private void IsPlaying(bool flag)
        {
            this.btnStop.IsEnabled = flag;
        }

        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            IsPlaying(true);

            // This is a reference comparison. It works because the label holds the same shared
            // resource object that FindResource returns.
            if (btnPlay.Content == this.FindResource("Play"))
            {
                Video1.Play();
                btnPlay.Content = this.FindResource("Pause");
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
            this.videoslider.Value = 0;
        }
        private void btnMoveBack_Click(object sender, RoutedEventArgs e)
        {
            // Moves playback 10 seconds back.
            Video1.Position -= TimeSpan.FromSeconds(10);
        }
        private void btnMoveForward_Click(object sender, RoutedEventArgs e)
        {
            Video1.Position += TimeSpan.FromSeconds(10);
        }
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Stop the opposite storyboard first, so the two animations do not both drive the
            // panel's Opacity.
            FadeOut.Stop(); FadeIn.Begin();
        }
        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            FadeIn.Stop(); FadeOut.Begin();
        }
        /// <summary>
        /// The slider works in milliseconds: 3 min 20 s gives Maximum 200000.
        /// NaturalDuration.TimeSpan throws if the media has no known duration; then Maximum
        /// keeps its earlier value.
        /// </summary>
        private void Element_MediaOpened(object sender, RoutedEventArgs e)
        {
            videoslider.Minimum = 0;
            if (Video1.NaturalDuration.HasTimeSpan)
            {
                videoslider.Maximum = Video1.NaturalDuration.TimeSpan.TotalMilliseconds;
            }
            Video1.Play();
            btnPlay.Content = this.FindResource("Pause");
        }
        private void Element_MediaEnded(object sender, RoutedEventArgs e)
        {
            Video1.Stop();
            btnPlay.Content = this.FindResource("Play");
        }
        /// <summary>
        /// Every slider change seeks, including the reset to 0 in btnStop_Click, except the
        /// timer's. The value is truncated to whole milliseconds: 90500.7 seeks to 90500 ms.
        /// </summary>
        private void SeekToMediaPosition(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (timerIsMovingSlider)
                return;
            int SliderValue = (int)videoslider.Value;

            // Overloaded constructor takes the arguments as days, hours, minutes, seconds, milliseconds.
            // Create a TimeSpan with miliseconds equal to the slider value.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, SliderValue);
            Video1.Position = ts;
        }

    }
}
