// Stand-in for Telerik UI for WPF: the plain controls. RadListBox, RadTabControl and RadTabItem,
// RadToolBar, RadGridView with its GridViewDataColumn, RadComboBox, RadButton, RadToggleButton and
// RadContextMenu are thin subclasses of the WPF control of the same kind (so they look and behave
// like it), with the few Telerik members the program sets. RadColorPicker, RadBusyIndicator and
// RadNumericUpDown are ContentControls that build their own UI: a colour button opening a list of
// colours, a "please wait" cover over the content, a number box with up and down buttons.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public class RadListBox : ListBox
    {
    }

    public class RadTabControl : TabControl
    {
    }

    public class RadTabItem : TabItem
    {
    }

    public class RadToolBar : ToolBar
    {
    }

    public class RadGridView : DataGrid
    {
    }

    /// <summary>The arguments of a grid's selection change.</summary>
    public class SelectionChangeEventArgs : EventArgs
    {
    }

    /// <summary>A grid column showing the value its DataMemberBinding names.</summary>
    public class GridViewDataColumn : DataGridTextColumn
    {
        public System.Windows.Data.Binding DataMemberBinding
        {
            get { return this.Binding as System.Windows.Data.Binding; }
            set { this.Binding = value; }
        }
    }

    public class RadComboBox : ComboBox
    {
    }

    public class RadButton : Button
    {
    }

    public class RadToggleButton : ToggleButton
    {
    }

    /// <summary>A WPF ContextMenu; the attached ContextMenu property puts it on any element.</summary>
    public class RadContextMenu : System.Windows.Controls.ContextMenu
    {
        public static new readonly DependencyProperty ContextMenuProperty = DependencyProperty.RegisterAttached(
            "ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu), new PropertyMetadata(null, OnContextMenuChanged));

        public static RadContextMenu GetContextMenu(DependencyObject element)
        {
            return (RadContextMenu)element.GetValue(ContextMenuProperty);
        }

        public static void SetContextMenu(DependencyObject element, RadContextMenu value)
        {
            element.SetValue(ContextMenuProperty, value);
        }

        private static void OnContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = d as FrameworkElement;
            if (element != null)
            {
                element.ContextMenu = (RadContextMenu)e.NewValue;
            }
        }
    }

    /// <summary>A colour picker: a button showing SelectedColor that opens a list of colours to pick from.</summary>
    public class RadColorPicker : ContentControl
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(RadColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        private readonly Border _swatch = new Border { Width = 40, Height = 16, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };
        private readonly Popup _popup = new Popup { StaysOpen = false };

        public RadColorPicker()
        {
            ToggleButton button = new ToggleButton { Content = _swatch, Padding = new Thickness(2) };
            WrapPanel panel = new WrapPanel { Width = 168, Background = Brushes.White };
            // Offers every named colour that the WPF Colors class defines, in one flat list;
            // Telerik's RadColorPicker shows a palette of theme and standard colours instead.
            foreach (var property in typeof(Colors).GetProperties())
            {
                Color color = (Color)property.GetValue(null, null);
                Button pick = new Button { Width = 20, Height = 20, Margin = new Thickness(1), ToolTip = property.Name, Background = new SolidColorBrush(color) };
                pick.Click += (s, e) => { this.SelectedColor = color; _popup.IsOpen = false; };
                panel.Children.Add(pick);
            }

            _popup.Child = new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = new ScrollViewer { MaxHeight = 200, Content = panel } };
            _popup.PlacementTarget = button;
            button.Click += (s, e) => { _popup.IsOpen = button.IsChecked == true; };
            _popup.Closed += (s, e) => { button.IsChecked = false; };
            this.Content = new Grid { Children = { button, _popup } };
            _swatch.Background = new SolidColorBrush(this.SelectedColor);
        }

        public Color SelectedColor
        {
            get { return (Color)this.GetValue(SelectedColorProperty); }
            set { this.SetValue(SelectedColorProperty, value); }
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RadColorPicker picker = (RadColorPicker)d;
            picker._swatch.Background = new SolidColorBrush((Color)e.NewValue);
        }
    }

    /// <summary>Shows its content; while IsBusy it lays a "please wait" cover over it.</summary>
    public class RadBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy", typeof(bool), typeof(RadBusyIndicator), new PropertyMetadata(false));

        /// <summary>
        /// The cover is a half-transparent white layer with one fixed text that cannot be changed;
        /// Telerik's RadBusyIndicator lets its BusyContent be set and shows a progress animation.
        /// </summary>
        public RadBusyIndicator()
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetValue(TextBlock.TextProperty, "Bitte warten...");
            text.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            text.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            FrameworkElementFactory cover = new FrameworkElementFactory(typeof(Border));
            cover.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF)));
            cover.SetBinding(UIElement.VisibilityProperty, new System.Windows.Data.Binding("IsBusy")
            {
                RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent,
                Converter = new BooleanToVisibilityConverter()
            });
            cover.AppendChild(text);
            FrameworkElementFactory grid = new FrameworkElementFactory(typeof(Grid));
            grid.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            grid.AppendChild(cover);
            this.Template = new ControlTemplate(typeof(RadBusyIndicator)) { VisualTree = grid };
        }

        public bool IsBusy
        {
            get { return (bool)this.GetValue(IsBusyProperty); }
            set { this.SetValue(IsBusyProperty, value); }
        }
    }

    /// <summary>A number box with up and down buttons; Value stays at or above Minimum.</summary>
    public class RadNumericUpDown : ContentControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double?), typeof(RadNumericUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double), typeof(RadNumericUpDown), new PropertyMetadata(0.0, OnRangeChanged));

        private readonly TextBox _box = new TextBox { MinWidth = 40, VerticalContentAlignment = VerticalAlignment.Center };

        public RadNumericUpDown()
        {
            RepeatButton up = new RepeatButton { Content = "\u25B2", FontSize = 7, Padding = new Thickness(2, 0, 2, 0) };
            RepeatButton down = new RepeatButton { Content = "\u25BC", FontSize = 7, Padding = new Thickness(2, 0, 2, 0) };
            up.Click += (s, e) => this.Step(1);
            down.Click += (s, e) => this.Step(-1);
            _box.LostFocus += (s, e) => this.ReadText();
            _box.KeyDown += (s, e) => { if (e.Key == System.Windows.Input.Key.Enter) { this.ReadText(); } };
            StackPanel buttons = new StackPanel();
            buttons.Children.Add(up);
            buttons.Children.Add(down);
            DockPanel.SetDock(buttons, Dock.Right);
            DockPanel panel = new DockPanel();
            panel.Children.Add(buttons);
            panel.Children.Add(_box);
            this.Content = panel;
        }

        public double? Value
        {
            get { return (double?)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        public double Minimum
        {
            get { return (double)this.GetValue(MinimumProperty); }
            set { this.SetValue(MinimumProperty, value); }
        }

        public bool IsInteger { get; set; }

        private void Step(int direction)
        {
            this.Value = (this.Value ?? this.Minimum) + direction;
        }

        private void ReadText()
        {
            double number;
            if (double.TryParse(_box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
            {
                this.Value = number;
            }
            else if (_box.Text.Trim().Length == 0)
            {
                this.Value = null;
            }

            this.ShowValue();
        }

        private void ShowValue()
        {
            _box.Text = this.Value.HasValue ? this.Value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            RadNumericUpDown control = (RadNumericUpDown)d;
            double? value = (double?)baseValue;
            if (!value.HasValue)
            {
                return null;
            }

            double number = control.IsInteger ? Math.Round(value.Value) : value.Value;
            // This stub enforces only a lower bound because it has no Maximum; Telerik's
            // RadNumericUpDown also keeps Value at or below its Maximum.
            return Math.Max(control.Minimum, number);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadNumericUpDown)d).ShowValue();
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }
    }
}
