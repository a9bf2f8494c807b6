// Stand-in for Telerik UI for WPF: layout value types of the document model (margins, alignments).
namespace Telerik.Windows.Documents.Layout
{
    public struct Padding
    {
        public Padding(int left, int top, int right, int bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        public int Left { get; private set; }

        internal int Top { get; private set; }

        public int Right { get; private set; }

        internal int Bottom { get; private set; }
    }

    public enum RadTextAlignment
    {
        Left,
        Center,
        Right
    }

    public enum RadVerticalAlignment
    {
        Top,
        Center
    }

    public enum RadHorizontalAlignment
    {
        Center
    }
}
