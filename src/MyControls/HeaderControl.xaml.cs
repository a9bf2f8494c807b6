/*
 * Code behind for the header rich text box, working like the footer control: the spell checker is
 * set at construction, the context menu builder and ribbon commands are installed on focus,
 * go-to-page hyperlinks turn the enclosing RadBook, edits send dirty messages and each new
 * document gets zero paragraph spacing. Here the content and hyperlink handlers are attached in
 * the constructor, and comments get an orange highlight when shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls.RichTextBoxUI;
using Telerik.Windows.Documents.FormatProviders;
using Telerik.Windows.Documents.UI;

namespace Elrivik.MyControls
{
    public partial class HeaderControl : UserControl
    {
        public HeaderControl()
        {
            InitializeComponent();

            LoadDictionary();

            // Focus is where the menu builder and ribbon binding are set, so a box that never
            // gains focus keeps its default menu.
            richTextBox_header.GotFocus += new RoutedEventHandler(richTextBox_header_GotFocus);            
            XamlDataProvider_header.SetupDocument += new EventHandler<SetupDocumentEventArgs>(XamlDataProvider_header_SetupDocument);

            // Only editing marks the book dirty: the provider replaces the document (DocumentChanged)
            // each time the page is shown.
            richTextBox_header.DocumentContentChanged += new EventHandler(richTextBox_header_DocumentContentChanged);
            richTextBox_header.HyperlinkClicked += new EventHandler<Telerik.Windows.Documents.Model.HyperlinkClickedEventArgs>(richTextBox_header_HyperlinkClicked);            
        }

        void richTextBox_header_GotFocus(object sender, RoutedEventArgs e)
        {
            // Throws InvalidCastException if the context menu is not Telerik's ContextMenu.
            var cm = (Telerik.Windows.Controls.RichTextBoxUI.ContextMenu)richTextBox_header.ContextMenu;
            cm.ContentBuilder = new Commands.CustomMenuBuilder(richTextBox_header);
            // Nearest AddEditBook ancestor in the visual tree; when there is none, the ribbon
            // keeps its current commands.
            var b = FindParent<View.AddEditBook>(this);
            if (b != null)
                b.ribon.DataContext = ((Telerik.Windows.Controls.RadRichTextBox)sender).Commands;
        }


        private void LoadDictionary()
        {
            richTextBox_header.SpellChecker = Helpers.CustomDocumentSpellChecker.Instance;
        }

        private void richTextBox_header_HyperlinkClicked(object sender, Telerik.Windows.Documents.Model.HyperlinkClickedEventArgs e)
        {
            if (e.URL.Contains(Elrivik.Resources.Prevod.CustoMenu_IdiNaStranu2))
            {
                // The fourth space-separated word of the URL is the one-based page number, so "5"
                // sets RightPageIndex to 4; Int32.Parse throws on a non-numeric word.
                var s = e.URL.Split(' ')[3];
                var book = FindParent<Telerik.Windows.Controls.RadBook>(this);
                if (book != null)
                    book.RightPageIndex = Int32.Parse(s)-1;
                // The message text is "Goto" plus the same word, for example "Goto5", addressed to
                // AddEditBook recipients.
                Messenger.Default.Send<string, View.AddEditBook>("Goto" + s);
            }
        }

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


        private void richTextBox_header_DocumentContentChanged(object sender, EventArgs e)
        {
            // Fires for every content edit, so MainBookViewModel may receive many SetIsBookDirty
            // messages in one session.
            Messenger.Default.Send<string, ViewModel.MainBookViewModel>("SetIsBookDirty");
        }

        private void XamlDataProvider_header_SetupDocument(object sender, SetupDocumentEventArgs e)
        {
            // optionally set some default properties 
            e.Document.ParagraphDefaultSpacingBefore = 0;
            e.Document.ParagraphDefaultSpacingAfter = 0;
            e.Document.LineSpacing = 1;
        }

        private void richTextBox_header_CommentShowing(object sender, CommentShowingEventArgs e)
        {
            // Applied each time a comment is shown, overriding its highlight color.
            e.AppearanceSettings.HighlightColor = Colors.Orange;
        }


    }
}
