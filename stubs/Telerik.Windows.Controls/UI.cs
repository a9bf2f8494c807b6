// Stand-in for Telerik UI for WPF: print settings and the comment-appearance event arguments.
using System.Windows.Media;

namespace Telerik.Windows.Documents.UI
{
    public enum PrintMode
    {
        Native
    }

    public enum PrintScaling
    {
        None
    }

    public class PrintSettings
    {
        public PrintMode PrintMode { get; set; }

        public PrintScaling PrintScaling { get; set; }
    }

    public class CommentShowingEventArgs : System.EventArgs
    {
        internal CommentShowingEventArgs()
        {
            this.AppearanceSettings = new CommentAppearanceSettings();
        }

        public CommentAppearanceSettings AppearanceSettings { get; private set; }
    }

    public class CommentAppearanceSettings
    {
        public Color HighlightColor { get; set; }
    }
}
