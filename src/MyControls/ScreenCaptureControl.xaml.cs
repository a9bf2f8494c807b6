/*
 * Mirrors the second display into this control: checking the toggle button starts a one-second
 * DispatcherTimer, and each tick copies that screen's pixels into a bitmap shown in two image
 * controls. Unchecking stops the timer and leaves the last capture on display.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Threading;
using Elrivik.Model;
using Brushes = System.Windows.Media.Brushes;
using Cursors = System.Windows.Input.Cursors;
using Point = System.Windows.Point;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace Elrivik.MyControls
{
    public partial class ScreenCaptureControl : UserControl
    {
        /// <summary>
        /// A new timer is created on every Checked; Unchecked assumes Checked has already run.
        /// </summary>
        private DispatcherTimer timer_AutoCapture;

        public ScreenCaptureControl()
        {
            InitializeComponent();
        }

        #region スクリーンキャプチャ

        /// <summary>
        ///     スクリーンキャプチャ
        /// </summary>
        private void CaptureScreen(System.Windows.Forms.Screen[] screens)
        {
            // スクリーンキャプチャ
            try
            {
                // スクリーンキャプチャの準備
                var clientRectangle = screens[1].Bounds;
                // The capture is always of screens[1], sized to its bounds, so a 1920x1080 monitor
                // yields a 1920x1080 bitmap. With only one monitor the indexing throws and the
                // empty catch leaves the images unchanged.
                var clientSize = clientRectangle.Size;
                var screen = new Bitmap(clientSize.Width, clientSize.Height);
                var graphics = Graphics.FromImage(screen);

                // Disposal happens in finally so the graphics object and bitmap are released even
                // when copying or conversion throws.
                try
                {
                    // スクリーンキャプチャ
                    graphics.CopyFromScreen(screens[1].Bounds.X, screens[1].Bounds.Y, 0, 0, clientSize);

                    // スクリーンショットをセット
                    imgClone.Source = screen.ToImageSource();
                    imgToolTip.Source = screen.ToImageSource();
                }
                finally
                {
                    if (graphics != null) graphics.Dispose();
                    // The image sources hold their own copies, so the bitmap is released each tick.
                    screen.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     ツールチップ表示:ON スクリーンキャプチャのタイマー開始
        /// </summary>
        private void btnToggleAutoCapture_Checked(object sender, RoutedEventArgs e)
        {
            // スクリーンキャプチャ用タイマー
            timer_AutoCapture = new DispatcherTimer();
            timer_AutoCapture.Interval = TimeSpan.FromSeconds(1);
            timer_AutoCapture.Tick += timer_AutoCapture_Tick;
            timer_AutoCapture.Start();
            // Capturing once at start shows a picture immediately instead of after the first
            // one-second tick.
            var screens = System.Windows.Forms.Screen.AllScreens;
            CaptureScreen(screens);

            // The button text names the action the next click performs.
            btnToggleAutoCapture.Content = "Off";
        }

        /// <summary>
        ///     スクリーンキャプチャ取得
        /// </summary>
        private void timer_AutoCapture_Tick(object sender, EventArgs e)
        {
            // Screens are re-read on every tick, so attaching or removing a monitor is reflected.
            var screens = System.Windows.Forms.Screen.AllScreens;
            CaptureScreen(screens);
        }

        /// <summary>
        ///     ツールチップ表示:OFF スクリーンキャプチャのタイマー停止
        /// </summary>
        private void btnToggleAutoCapture_Unchecked(object sender, RoutedEventArgs e)
        {
            timer_AutoCapture.Stop();
            btnToggleAutoCapture.Content = "On";
        }

        #endregion スクリーンキャプチャ
    }
}
