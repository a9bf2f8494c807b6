/*
 * Code behind for the footer rich text box: the spell checker is set at construction, and on focus
 * the box installs its own context menu builder and hands its command set to the ribbon of the
 * enclosing AddEditBook view. A go-to-page hyperlink turns the enclosing RadBook and messages
 * AddEditBook, content edits send SetIsBookDirty to MainBookViewModel, and each new document gets
 * zero paragraph spacing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Documents.FormatProviders;
using Telerik.Windows.Controls.RichTextBoxUI;

namespace Elrivik.MyControls
{
    public partial class FooterControl : UserControl
    {
        public FooterControl()
        {
            InitializeComponent();
            LoadDictionary();

            richTextBox_footer.GotFocus += new RoutedEventHandler(richTextBox_footer_GotFocus);
            XamlDataProvider_footer.SetupDocument += new EventHandler<SetupDocumentEventArgs>(XamlDataProvider_footer_SetupDocument);
        }

        void richTextBox_footer_GotFocus(object sender, RoutedEventArgs e)
        {
            // The cast throws if the context menu is not Telerik's ContextMenu; the builder is
            // replaced on every focus so menu commands act on this box.
            var cm = (Telerik.Windows.Controls.RichTextBoxUI.ContextMenu)richTextBox_footer.ContextMenu;
            cm.ContentBuilder = new Commands.CustomMenuBuilder(richTextBox_footer);
            // Outside an AddEditBook the ribbon is left as it is.
            var b = FindParent<View.AddEditBook>(this);
            if (b != null)
                b.ribon.DataContext = ((Telerik.Windows.Controls.RadRichTextBox)sender).Commands;
        }

        private void LoadDictionary()
        {
            richTextBox_footer.SpellChecker = Helpers.CustomDocumentSpellChecker.Instance;
        }

        private void richTextBox_footer_HyperlinkClicked(object sender, Telerik.Windows.Documents.Model.HyperlinkClickedEventArgs e)
        {
            if (e.URL.Contains(Elrivik.Resources.Prevod.CustoMenu_IdiNaStranu2))
            {
                // Takes the fourth space-separated word as the page number: if it is "12",
                // RightPageIndex becomes 11 because the index is zero-based. Int32.Parse throws
                // when that word is not a number.
                var s = e.URL.Split(' ')[3];
                var book = FindParent<Telerik.Windows.Controls.RadBook>(this);
                if (book != null)
                    book.RightPageIndex = Int32.Parse(s)-1;
                // Sent even when no RadBook ancestor is found.
                Messenger.Default.Send<string, View.AddEditBook>("Goto" + s);
            }
        }

        /// <summary>
        /// Recursively walks VisualTreeHelper parents and returns the nearest ancestor of type T,
        /// or null at the root; the child itself is never tested.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null) return null;

            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return FindParent<T>(parentObject);
        }


        private void richTextBox_footer_DocumentContentChanged(object sender, EventArgs e)
        {
            Messenger.Default.Send<string, ViewModel.MainBookViewModel>("SetIsBookDirty");
        }

        private void XamlDataProvider_footer_SetupDocument(object sender, SetupDocumentEventArgs e)
        {
            // optionally set some default properties 
            e.Document.ParagraphDefaultSpacingBefore = 0;
            e.Document.ParagraphDefaultSpacingAfter = 0;
            e.Document.LineSpacing = 1;
        }

    }
}
