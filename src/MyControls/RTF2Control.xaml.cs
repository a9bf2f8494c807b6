/*
 * A rich text editor control that sets a spell checker and flat paragraph spacing for each loaded
 * document. On focus it installs a custom menu builder and points the enclosing AddEditBook's
 * ribon at the box's commands. Hyperlinks with a set text turn the book to a page, and every edit
 * sends SetIsBookDirty.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.RichTextBoxUI;

namespace Elrivik.MyControls
{
    public partial class RTF2Control : UserControl
    {
       

        public RTF2Control()
        {
            InitializeComponent();
            LoadDictionary();
            this.richTextBox1.GotFocus  += new RoutedEventHandler(richTextBox1_GotFocus);
            this.XamlDataProvider1.SetupDocument += new EventHandler<Telerik.Windows.Documents.FormatProviders.SetupDocumentEventArgs>(XamlDataProvider1_SetupDocument);
        }

        void XamlDataProvider1_SetupDocument(object sender, Telerik.Windows.Documents.FormatProviders.SetupDocumentEventArgs e)
        {
            // Every document the provider sets up gets no space before paragraphs and single line
            // spacing.
            e.Document.ParagraphDefaultSpacingBefore = 0.0;
            e.Document.LineSpacing = 1.0;
        }

     
        private void LoadDictionary()
        {
            this.richTextBox1.SpellChecker = Helpers.CustomDocumentSpellChecker.Instance;
        }

        void richTextBox1_GotFocus(object sender, RoutedEventArgs e)
        {

            Telerik.Windows.Controls.RichTextBoxUI.ContextMenu menu = (Telerik.Windows.Controls.RichTextBoxUI.ContextMenu)this.richTextBox1.ContextMenu;


            menu.ContentBuilder = new Commands.CustomMenuBuilder(this.richTextBox1);


          
                    View.AddEditBook parent = FindParent<View.AddEditBook>(this);
                    if (parent != null)
                    {
                        // Giving ribon the commands of the box that got focus makes it act on the
                        // rich text box focused most recently.
                        parent.ribon.DataContext = ((Telerik.Windows.Controls.RadRichTextBox)sender).Commands;
                    }



        }

        private void richTextBox1_HyperlinkClicked(object sender, Telerik.Windows.Documents.Model.HyperlinkClickedEventArgs e)
        {
            if (e.URL.Contains(Elrivik.Resources.Prevod.CustoMenu_IdiNaStranu2))
            {
                // The page number is the fourth space-separated token. A URL whose fourth token is
                // "5" sets RightPageIndex to 4 and sends "Goto5". Fewer than four tokens, or a
                // token that is not a number, throws.
                string broj = e.URL.Split(' ')[3];

                Telerik.Windows.Controls.RadBook book = FindParent<Telerik.Windows.Controls.RadBook>(this);
                if (book != null)
                {
                    book.RightPageIndex = int.Parse(broj) - 1;

                }

                   
               
                // The two-type Send reaches only recipients registered as AddEditBook, and it goes
                // out even when no RadBook ancestor was found.
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string,View.AddEditBook>("Goto" + broj);

            }
        }

        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            // The walk starts at the parent, so the child itself is never returned. It climbs one
            // level per call and yields null at the tree's root.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
                return default(T);

            T parent = parentObject as T;
            if (parent != null)
                return parent;

            return FindParent<T>(parentObject);
        }

        private void richTextBox1_DocumentContentChanged(object sender, EventArgs e)
        {
            // Only recipients of type MainBookViewModel receive this.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, ViewModel.MainBookViewModel>("SetIsBookDirty");
            
        }

        
    }
}
