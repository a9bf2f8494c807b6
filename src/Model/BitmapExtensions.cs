using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;

namespace Elrivik.Model
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// Copies a GDI+ bitmap into a WPF ImageSource at the bitmap's own width and height.
        /// </summary>
        public static ImageSource ToImageSource(this System.Drawing.Bitmap bitmap)
        {
            // Get a HBitmap. This is a Windows resource and
            // must be deleted after use to prevent a severe
            // memory leak.
            IntPtr hbitmap = bitmap.GetHbitmap();
            try
            {
               
                return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
    hbitmap,
    IntPtr.Zero,
    System.Windows.Int32Rect.Empty,
    BitmapSizeOptions.FromWidthAndHeight(bitmap.Width, bitmap.Height));
            }
            finally
            {
                // Runs even when the conversion throws, so the handle from GetHbitmap is released
                // on every path.
                NativeMethods.DeleteObject(hbitmap);
            }
                    }
        public static class NativeMethods
        {
            [DllImport("gdi32")]
            public static extern int DeleteObject(IntPtr hObject);
        }
    }
}
