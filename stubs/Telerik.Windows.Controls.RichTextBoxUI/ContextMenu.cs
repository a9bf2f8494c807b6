// Stand-in for Telerik UI for WPF: the rich-text box's context menu. A WPF ContextMenu that, each
// time it opens, fills itself with the items its ContentBuilder constructs (or with cut, copy and
// paste when no builder is set).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls.RichTextBoxUI.Menus;

namespace Telerik.Windows.Controls.RichTextBoxUI
{
    public class ContextMenu : System.Windows.Controls.ContextMenu
    {
        public IContextMenuContentBuilder ContentBuilder { get; set; }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == IsOpenProperty && (bool)e.NewValue)
            {
                this.Fill();
            }

            base.OnPropertyChanged(e);
        }

        private void Fill()
        {
            this.Items.Clear();
            IEnumerable<Control> items = this.ContentBuilder != null ? this.ContentBuilder.Construct() : null;
            if (items == null)
            {
                items = new Control[]
                {
                    new MenuItem { Command = ApplicationCommands.Cut, CommandTarget = this.PlacementTarget },
                    new MenuItem { Command = ApplicationCommands.Copy, CommandTarget = this.PlacementTarget },
                    new MenuItem { Command = ApplicationCommands.Paste, CommandTarget = this.PlacementTarget }
                };
            }

            foreach (Control item in items)
            {
                this.Items.Add(item);
            }
        }
    }
}

namespace Telerik.Windows.Controls.RichTextBoxUI.Menus
{
    /// <summary>Builds the items of the rich-text box's context menu each time it opens.</summary>
    public interface IContextMenuContentBuilder
    {
        IEnumerable<Control> Construct();
    }
}
