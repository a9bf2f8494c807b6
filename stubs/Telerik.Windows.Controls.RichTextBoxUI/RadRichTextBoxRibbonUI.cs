// Stand-in for Telerik UI for WPF: the rich-text ribbon. A plain WPF TabControl whose tabs, groups
// and buttons are ordinary WPF controls; it holds what the XAML gives it (tabs, contextual groups)
// and offers no editing commands of its own.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.RichTextBoxUI
{
    public class RadRichTextBoxRibbonUI : TabControl
    {
        private readonly ObservableCollection<RadRibbonContextualGroup> _contextualGroups = new ObservableCollection<RadRibbonContextualGroup>();

        public RadRichTextBoxRibbonUI()
        {
            base.SelectionChanged += (s, e) =>
            {
                if (this.SelectionChanged != null)
                {
                    this.SelectionChanged(this, new RadSelectionChangedEventArgs(e));
                }
            };
        }

        public ObservableCollection<RadRibbonContextualGroup> ContextualGroups
        {
            get { return _contextualGroups; }
        }

        public new event RadSelectionChangedEventHandler SelectionChanged;
    }
}

namespace Telerik.Windows.Controls
{
    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);

    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        internal RadSelectionChangedEventArgs(SelectionChangedEventArgs e)
            : base(e.RoutedEvent, e.RemovedItems, e.AddedItems)
        {
        }
    }

    public class RadRibbonTab : TabItem
    {
        public string ContextualGroupName { get; set; }
    }

    public class RadRibbonGroup : GroupBox
    {
    }

    public enum ButtonSize
    {
        Large
    }

    public class RadRibbonButton : Button
    {
        public string Text
        {
            get { return this.Content as string; }
            set { this.Content = value; }
        }

        public ButtonSize Size { get; set; }
    }

    public class RadRibbonContextualGroup : FrameworkElement
    {
        public object Header { get; set; }
    }
}
