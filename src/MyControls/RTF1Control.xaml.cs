/*
 * Sets up a rich text editor: it attaches a spell checker, gives each document the XAML data
 * provider builds zero space before paragraphs and a line spacing of 1, and messages the book view
 * model on every content change. Gaining focus refreshes the context menu builder and the
 * enclosing window's ribbon. Hyperlinks that carry the page marker turn the enclosing book to that
 * page.
 */
namespace Elrivik.MyControls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
using System.Xaml;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.RichTextBoxUI;
    using Telerik.Windows.Documents.FormatProviders.Xaml;
using Telerik.Windows.Documents.FormatProviders.Html;
    using Telerik.Windows.Documents.Model;
using Elrivik.Resources;

    /// <summary>
    /// Interaction logic for RTF1Control.xaml
    /// </summary>
    public partial class RTF1Control : UserControl
    {

        public RTF1Control()
        {
            // Creates richTextBox1 and XamlDataProvider_rtf1, so it must run before the lines
            // below that use them.
            this.InitializeComponent();
            // A failure to attach the spell checker is caught, and the control is still built
            // without it.
            try
            {
                LoadDictionary();
            }
            catch (Exception)
            {
            }

            richTextBox1.GotFocus += new RoutedEventHandler(richTextBox1_GotFocus);
            
            richTextBox1.Document.DocumentElementAdded += new EventHandler<DocumentElementAddedEventArgs>(Document_DocumentElementAdded);
            XamlDataProvider_rtf1.SetupDocument += XamlDataProvider_rtf1_SetupDocument;
        }

        void Document_DocumentElementAdded(object sender, DocumentElementAddedEventArgs e)
        {
            
        }

        /// <summary>
        /// Runs for each document the provider sets up, and the spacing values apply to that
        /// document only.
        /// </summary>
        private void XamlDataProvider_rtf1_SetupDocument(object sender, Telerik.Windows.Documents.FormatProviders.SetupDocumentEventArgs e)
        {
            e.Document.ParagraphDefaultSpacingBefore = 0;
            e.Document.LineSpacing = 1;
        }
        private void LoadDictionary()
        {
            this.richTextBox1.SpellChecker = Elrivik.Helpers.CustomDocumentSpellChecker.Instance;
        }

        private void richTextBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            // If the menu is of another type, the cast gives null and its builder is kept;
            // otherwise each focus sets a fresh builder bound to this editor.
            Telerik.Windows.Controls.RichTextBoxUI.ContextMenu contextMenu = richTextBox1.ContextMenu as Telerik.Windows.Controls.RichTextBoxUI.ContextMenu;
            if (contextMenu != null)
            {
                // set a custom IContextMenuContentBuilder for the context menu:
                contextMenu.ContentBuilder = new Elrivik.Commands.CustomMenuBuilder(richTextBox1);
            }

            // With no AddEditBook ancestor the ribbon is left alone; otherwise it binds to the
            // commands of the editor that was focused last.
            var window = FindParent<Elrivik.View.AddEditBook>(this);
            if (window != null)
            {
                window.ribon.DataContext = ((RadRichTextBox)sender).Commands;
            }
        }

        private void richTextBox1_HyperlinkClicked(object sender, Telerik.Windows.Documents.Model.HyperlinkClickedEventArgs e)
        {
            if (e.URL.Contains(Prevod.CustoMenu_IdiNaStranu2))
            {
                // The fourth space-separated word is read as a 1-based page: a fourth word of 5
                // sets RightPageIndex to 4 and sends Goto5, while fewer words or a non-numeric
                // word throw.
                string index = e.URL.Split(' ')[3];
                RadBook book = FindParent<RadBook>(this);
                if (book != null)
                {
                    book.RightPageIndex = int.Parse(index) - 1;
                }

                // Sent even when there is no RadBook ancestor, and delivered only to AddEditBook
                // recipients.
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, Elrivik.View.AddEditBook>("Goto" + index);
            }
        }

        /// <summary>
        /// Recurses up the visual tree and returns the nearest ancestor of type T, never the child
        /// itself, or null once the root is passed.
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
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return FindParent<T>(parentObject);
            }
        }

        private void richTextBox1_DocumentContentChanged(object sender, System.EventArgs e)
        {
            // Sent on every content change, so the view model is told after each edit.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, Elrivik.ViewModel.MainBookViewModel>("SetIsBookDirty");
        }

    }
}
