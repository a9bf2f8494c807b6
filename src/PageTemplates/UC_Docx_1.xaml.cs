/*
 * Code-behind for a WPF user control whose whole content comes from its XAML markup, which is
 * loaded when the control is constructed.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.RichTextBoxUI;


namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Docx_1.xaml
    /// </summary>
    public partial class UC_Docx_1 : UserControl
    {
        public UC_Docx_1()
        {
            InitializeComponent();
        }
    }
}
