// Stand-in for Telerik UI for WPF: RadBook, an ItemsControl that shows its items as the two open
// pages of a book (odd index on the left, even index on the right, page 0 alone on the right) in
// RadBookItem containers; RightPageIndex chooses the open pages. The other pages are laid out at
// page size but hidden.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadBook : ItemsControl
    {
        public static readonly DependencyProperty RightPageIndexProperty = DependencyProperty.Register(
            "RightPageIndex", typeof(int), typeof(RadBook), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnRightPageIndexChanged));

        public RadBook()
        {
            this.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(BookPanel)));
            this.ItemContainerGenerator.StatusChanged += (s, e) => this.ShowPages();
        }

        public int RightPageIndex
        {
            get { return (int)this.GetValue(RightPageIndexProperty); }
            set { this.SetValue(RightPageIndexProperty, value); }
        }

#pragma warning disable 67
        /// <summary>Raised before the user turns a page; this stand-in has no page-turn gesture.</summary>
        public event EventHandler<PageFlipEventArgs> PreviewPageFlipStarted;
#pragma warning restore 67

        public event EventHandler<RadRoutedEventArgs> PageChanged;

        public void FirstPage()
        {
            this.RightPageIndex = 0;
        }

        public void LastPage()
        {
            this.RightPageIndex = Math.Max(0, this.Items.Count - 1);
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is RadBookItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadBookItem();
        }

        /// <summary>A page taken out of the book keeps its laid-out content and is shown again.</summary>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);
            ((RadBookItem)element).Visibility = Visibility.Visible;
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            this.ShowPages();
        }

        private static void OnRightPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RadBook book = (RadBook)d;
            book.ShowPages();
            if (book.PageChanged != null)
            {
                book.PageChanged(book, new RadRoutedEventArgs());
            }
        }

        private void ShowPages()
        {
            int left = ((this.RightPageIndex + 1) / 2 * 2) - 1;
            for (int i = 0; i < this.Items.Count; i++)
            {
                RadBookItem page = this.ItemContainerGenerator.ContainerFromIndex(i) as RadBookItem;
                if (page != null)
                {
                    page.IsLeftPage = i % 2 == 1;
                    page.Visibility = (i == left || i == left + 1) ? Visibility.Visible : Visibility.Hidden;
                }
            }

            BookPanel panel = this.ItemContainerGenerator.ContainerFromIndex(0) is UIElement
                ? System.Windows.Media.VisualTreeHelper.GetParent((UIElement)this.ItemContainerGenerator.ContainerFromIndex(0)) as BookPanel
                : null;
            if (panel != null)
            {
                panel.InvalidateMeasure();
            }
        }

        /// <summary>Lays the visible pages out as a left and a right half.</summary>
        private class BookPanel : Panel
        {
            protected override Size MeasureOverride(Size availableSize)
            {
                Size half = new Size(availableSize.Width / 2, availableSize.Height);
                Size page = new Size();
                foreach (UIElement child in this.InternalChildren)
                {
                    child.Measure(half);
                    page.Width = Math.Max(page.Width, child.DesiredSize.Width);
                    page.Height = Math.Max(page.Height, child.DesiredSize.Height);
                }

                return new Size(page.Width * 2, page.Height);
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                double half = finalSize.Width / 2;
                foreach (UIElement child in this.InternalChildren)
                {
                    RadBookItem page = child as RadBookItem;
                    double x = page != null && page.IsLeftPage ? 0 : half;
                    child.Arrange(new Rect(x, 0, half, finalSize.Height));
                }

                return finalSize;
            }
        }
    }

    /// <summary>The container of one page of a RadBook.</summary>
    public class RadBookItem : ContentControl
    {
        internal bool IsLeftPage { get; set; }
    }

    public class PageFlipEventArgs : RadRoutedEventArgs
    {
    }
}

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }
}
