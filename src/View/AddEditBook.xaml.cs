/*
 * Code-behind for a WPF view that shows a book of template pages twice: as a list, and as a
 * page-flipping book control. It turns those pages into output: a PNG snapshot, XPS print jobs,
 * and a paged rich-text document shown in a print window. The list's selected index drives
 * navigation. Buttons, clicks on book pages and "Goto" strings from the MVVM Light messenger all
 * change that index, and the book's right page index is set from it. The print document is built
 * by walking the pages in order and matching each page's PageType string. Each page gets its
 * header XAML, its body XAML and tables for its images and media references, with a next-page
 * section break between pages. Each table helper builds its table in a scratch RadDocument with
 * its own editor and returns the Table for the main editor to insert; the caller then moves the
 * caret to the end of the main document.
 */
namespace Elrivik.View
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Printing;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Imaging;
    using System.Windows.Xps;
    using Commands;
    using Elrivik.PageTemplates;
    using Elrivik.ViewModel;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Documents;
    using Telerik.Windows.Documents.FormatProviders.Xaml;
    using Telerik.Windows.Documents.Model;
    using Telerik.Windows.Documents.Layout;
    using GalaSoft.MvvmLight.Messaging;
    using ContextMenu = Telerik.Windows.Controls.RichTextBoxUI.ContextMenu;

    public partial class AddEditBook
    {
        private int currentRightPageIndex;
        /// <summary>
        /// Worker whose handlers below build the print document. bw_print_DoWork reads the view
        /// model from the worker argument, and the result comes back through e.Result to
        /// bw_print_RunWorkerCompleted.
        /// </summary>
        BackgroundWorker bw_print = new BackgroundWorker();
        /// <summary>
        /// Receives the built document in bw_print_RunWorkerCompleted. btnprint_rtf_Click declares
        /// a local variable of the same name, so the document built there never lands in this
        /// field.
        /// </summary>
        RadDocument printdoc = new RadDocument();
        /// <summary>
        /// Wires up the XAML providers' document setup, a class-wide mouse handler for book pages,
        /// the loaded and focus handlers, and a messenger registration. All of this happens once
        /// per instance, and nothing in this class removes any of these subscriptions.
        /// </summary>
        public AddEditBook()
        {
            this.InitializeComponent();

            // Both providers get handlers with the same body, so any document either provider sets
            // up starts with zero paragraph spacing before and after, and a line spacing of 1.
            this.XamlDataProvider.SetupDocument += new EventHandler<Telerik.Windows.Documents.FormatProviders.SetupDocumentEventArgs>(XamlDataProvider_SetupDocument);
            this.XamlDataProvider1.SetupDocument += new EventHandler<Telerik.Windows.Documents.FormatProviders.SetupDocumentEventArgs>(XamlDataProvider1_SetupDocument);
            // A class handler fires for every RadBookItem in the application, not only for those
            // in this view. Because handledEventsToo is true, it still runs when a child control
            // inside the page has already marked the click handled. Each new AddEditBook registers
            // one more such handler, each bound to its own instance's OnMouseDown.
            EventManager.RegisterClassHandler(typeof(RadBookItem), RadBookItem.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.OnMouseDown), true);
            // Once loaded, the view selects the first list entry; see AddEditBook_Loaded.
            this.Loaded += this.AddEditBook_Loaded;
            // The header and footer rich-text editors replace their context menu builders every
            // time they gain focus.
            this.header.GotFocus += header_GotFocus;
            this.footer.GotFocus += footer_GotFocus;

            // Registering for plain string messages means any string broadcast through
            // Messenger.Default reaches MessageReceived. Targeted sends, such as those in
            // btnLibrary_Click and btnTrial_Click, go only to recipients of their target types.
            Messenger.Default.Register<string>(this, this.MessageReceived);
        }

        private void pagelistbox_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Gives the footer editor's Telerik context menu a new CustomMenuBuilder bound to the
        /// footer, each time the footer gains focus. The as-cast expects the control's ContextMenu
        /// to be the RichTextBoxUI ContextMenu aliased at the top of the file.
        /// </summary>
        void footer_GotFocus(object sender, RoutedEventArgs e)
        {
            ContextMenu cm = this.footer.ContextMenu as ContextMenu;
            cm.ContentBuilder = new CustomMenuBuilder(footer);
        }

        /// <summary>
        /// Same as footer_GotFocus, but for the header editor and with a builder bound to the
        /// header.
        /// </summary>
        void header_GotFocus(object sender, RoutedEventArgs e)
        {
            ContextMenu cm = this.header.ContextMenu as ContextMenu;
            cm.ContentBuilder = new CustomMenuBuilder(header);
        }
       
        /// <summary>
        /// Setup handler for the second XAML data provider: paragraph spacing before and after is
        /// set to zero and line spacing to 1 on the document being set up.
        /// </summary>
        void XamlDataProvider1_SetupDocument(object sender, Telerik.Windows.Documents.FormatProviders.SetupDocumentEventArgs e)
        {
            e.Document.ParagraphDefaultSpacingBefore = 0;
            e.Document.ParagraphDefaultSpacingAfter = 0;
            e.Document.LineSpacing = 1;
            // A load only shows the footer text that the buttons copy to pages, so the book's
            // unsaved state is left as it is.
        }
        /// <summary>
        /// Setup handler for the first XAML data provider, with the same three settings as
        /// XamlDataProvider1_SetupDocument. Text shown through either provider therefore starts
        /// with the same compact paragraph defaults.
        /// </summary>
        void XamlDataProvider_SetupDocument(object sender, Telerik.Windows.Documents.FormatProviders.SetupDocumentEventArgs e)
        {
            e.Document.ParagraphDefaultSpacingBefore = 0;
            e.Document.ParagraphDefaultSpacingAfter = 0;
            e.Document.LineSpacing = 1;
        }

        /// <summary>
        /// Handles every broadcast string, but acts only on those containing "Goto". It takes
        /// everything after the first four characters as a one-based page number. Example: "Goto3"
        /// gives "3", so the list selects index 2; "Goto0" gives -1 and is ignored. Strings without
        /// "Goto" are ignored.
        /// </summary>
        private void MessageReceived(string message)
        {
            if (message.Contains("Goto"))
            {
                string broj = message.Substring(4,message.Length-4);
                // The number is parsed twice. A value of 1 or more becomes a SelectedIndex one
                // lower, and setting it raises the list's SelectionChanged, which updates the book
                // and the buttons.
                if (int.Parse(broj) - 1 > -1)
                {
                    pagelistbox.SelectedIndex = int.Parse(broj) - 1;
                }
            }
        }

        /// <summary>
        /// Runs for a left button press on any RadBookItem. ItemFromContainer maps the container
        /// back to its data item in this book. For a container that belongs to another book it
        /// gives no TemplateBookPage, so the as-cast yields null and nothing happens.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            RadBookItem radBookItem = sender as RadBookItem;
            if (radBookItem != null)
            {
                TemplateBookPage page = this.knjiga.ItemContainerGenerator.ItemFromContainer(radBookItem) as TemplateBookPage;
                if (page != null)
                {
                    // Only sets IsSelected on the clicked page. Nothing here clears IsSelected on
                    // other pages or changes the list's selected index.
                    page.IsSelected = true;
                }
            }
        }

        private void AddEditBook_Loaded(object sender, RoutedEventArgs e)
        {
            this.pagelistbox.SelectedIndex = 0;
        }

        private void PagesGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the book and the four navigation buttons in step with the list. The book follows
        /// only when its grid is visible, the index is valid and the book has items; the buttons
        /// are updated whatever the book's state.
        /// </summary>
        private void pagelistbox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            RadListBox listbox = sender as RadListBox;
            int broj = listbox.SelectedIndex;
            try
            {
                // Example: with the book grid collapsed, picking the third page changes only the
                // buttons. The book keeps its old RightPageIndex until a navigation button or a
                // later selection made while the grid is visible sets it.
                if (this.grdknjiga.Visibility == Visibility.Visible && knjiga != null && broj > -1 && knjiga.Items.Count > 0)
                {
                    knjiga.RightPageIndex = broj;
                }
                // With 5 items, index 0 disables home and previous, index 4 disables last and
                // next, and index 2 enables all four. With a single item both pairs are disabled.
                // With no selection (-1), home and previous stay enabled, while last and next are
                // disabled only when the list is also empty, since then -1 equals 0 - 1.
                if (listbox.SelectedIndex == 0)
                {
                    btnonepage_home.IsEnabled = false;
                    btnonepage_previous.IsEnabled = false;
                }
                else
                {
                    btnonepage_home.IsEnabled = true;
                    btnonepage_previous.IsEnabled = true;
                }
                if (listbox.SelectedIndex == listbox.Items.Count - 1)
                {
                    btnonepage_last.IsEnabled = false;
                    btnonepage_next.IsEnabled = false;
                }
                else
                {
                    btnonepage_last.IsEnabled = true;
                    btnonepage_next.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the block, for example from setting RightPageIndex, is shown in
                // full in a message box instead of being rethrown.
                MessageBox.Show(ex.ToString());
            }
        }

        private void knjiga_PreviewPageFlipStarted(object sender, PageFlipEventArgs e)
        {
        }

        private void knjiga_PageChanged(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
        }

        /// <summary>
        /// FirstPage moves the book to its start, then RightPageIndex is set back to the list's
        /// selected index, so the book ends on the selected page. Nothing happens while the book
        /// grid is hidden.
        /// </summary>
        private void buttonMoveUpClicked(object sender, RoutedEventArgs e)
        {
            if (this.grdknjiga.Visibility == Visibility.Visible)
            {
                this.knjiga.FirstPage();
                this.knjiga.RightPageIndex = this.pagelistbox.SelectedIndex;
            }
        }

        /// <summary>
        /// Same as buttonMoveUpClicked but with LastPage: the book jumps to its end and is then put
        /// back on the page selected in the list.
        /// </summary>
        private void buttonMoveDownClicked(object sender, RoutedEventArgs e)
        {
            if (this.grdknjiga.Visibility == Visibility.Visible)
            {
                this.knjiga.LastPage();
                this.knjiga.RightPageIndex = this.pagelistbox.SelectedIndex;
            }
        }

        /// <summary>
        /// Send with a target type delivers only to registered recipients of type MainGridControl;
        /// other string listeners do not get this message.
        /// </summary>
        private void btnLibrary_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Send<string, MainGridControl>("GoToMyLectures");
        }

        /// <summary>
        /// Saves a PNG snapshot, 200 pixels wide, of the selected page, or of the first page when
        /// nothing is selected.
        /// </summary>
        private void btngenerate_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                TemplateBookPage page;
                if (pagelistbox.SelectedItem != null)
                {
                    page = this.pagelistbox.SelectedItem as TemplateBookPage;
                }
                else
                {
                    // With an empty list, Items[0] throws; the catch below shows that error in a
                    // message box.
                    page = this.pagelistbox.Items[0] as TemplateBookPage;
                }
                var saveDialog = new Microsoft.Win32.SaveFileDialog
                {
                    DefaultExt = ".png",
                    Title = "Speichern Bild-datei (.png)",
                    Filter = "Png Images (.png)|*.png"
                };
                bool? result = saveDialog.ShowDialog();
                // GetValueOrDefault is true only when the dialog returned true, so Cancel or
                // closing the dialog (false or null) skips saving.
                if (result.GetValueOrDefault() && result != null)
                {
                    // The page object has no visual of its own, so the page control that the book
                    // shows for it is rendered; it must have a current layout size.
                    RadBookItem bookitem = this.knjiga.ItemContainerGenerator.ContainerFromItem(page) as RadBookItem;
                    // The first UserControl under the container is what gets rendered. If the book
                    // has no generated container for the page, bookitem is null, and the resulting
                    // exception is caught and shown.
                    SaveUsingEncoder(saveDialog.FileName, bookitem.ChildrenOfType<System.Windows.Controls.UserControl>().FirstOrDefault(), new PngBitmapEncoder());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Renders the element into a bitmap 200 pixels wide, with the height scaled in proportion,
        /// and writes it through the given encoder. Example: ActualWidth 800 and ActualHeight 1000
        /// give scale 0.25, a 200 x 250 bitmap, and a drawing scaled by 0.25 to fill it.
        /// </summary>
        static void SaveUsingEncoder(string fileName, FrameworkElement UIElement, BitmapEncoder encoder)
        {
            // Width and height are truncated to whole units for Measure and Arrange. resizeheight
            // keeps its fraction until the bitmap is created, where it is truncated as well.
            int height = (int)UIElement.ActualHeight;// we will resize this height

            int width = (int)UIElement.ActualWidth;
            double scale = 200 / UIElement.ActualWidth;
            int resizewidth = 200;
            double resizeheight = height * scale;

            // Measure and Arrange at the element's current size update its layout at that size
            // before it is drawn through the brush.
            UIElement.Measure(new Size(width, height));
            UIElement.Arrange(new Rect(new Point(), new Point(width, height)));

            // At 96 dpi one bitmap pixel is one device-independent unit, so the 200-pixel width
            // matches 200 units of the scaled drawing.
            RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(resizewidth, (int)resizeheight, 96, 96, PixelFormats.Pbgra32);

            var visual = new DrawingVisual();

            using (var context = visual.RenderOpen())
            {
                // The VisualBrush paints the element into a rectangle of its actual size starting
                // at 0,0, so the drawing's top-left corner is the element's top-left corner.
                var visualBrush = new VisualBrush(UIElement);
                context.DrawRectangle(visualBrush, null,
                    new Rect(new Point(0, 0),
                    new Point(UIElement.ActualWidth, UIElement.ActualHeight)));
            }

            // The same factor on both axes keeps the aspect ratio, so the full-size drawing
            // shrinks to resizewidth by resizeheight, the size of the bitmap.
            visual.Transform = new ScaleTransform(scale, scale);

            renderTargetBitmap.Render(visual);

            SaveUsingBitmapTargetRenderer(fileName, renderTargetBitmap, encoder);
        }

        /// <summary>
        /// Wraps the rendered bitmap in one frame, adds it to the encoder and writes the encoded
        /// bytes to the file. File.Create replaces any existing file of that name. Each call adds a
        /// frame to the encoder passed in, so each save needs a new encoder, as btngenerate_Click
        /// supplies.
        /// </summary>
        static void SaveUsingBitmapTargetRenderer(string fileName, RenderTargetBitmap renderTargetBitmap, BitmapEncoder bitmapEncoder)
        {
            var part = BitmapFrame.Create(renderTargetBitmap);
            bitmapEncoder.Frames.Add(part);

            using (var stream = File.Create(fileName))
            {
                bitmapEncoder.Save(stream);
            }
        }

        private void btnTrial_Click(object sender, RoutedEventArgs e)
        {
            // Targeted send: only recipients registered as MainViewModel get this string.
            Messenger.Default.Send<string, ViewModel.MainViewModel>("PromeniTrial");
        }

        /// <summary>
        /// Cancel, open book and new book all just return the tab control to its first tab.
        /// </summary>
        private void btncancel_Click(object sender, RoutedEventArgs e)
        {
            this.tabmain.SelectedIndex = 0;
        }

        private void btnopenbook_Click(object sender, RoutedEventArgs e)
        {
            this.tabmain.SelectedIndex = 0;
        }

        private void novaknjiga_Click(object sender, RoutedEventArgs e)
        {
            this.tabmain.SelectedIndex = 0;
        }

        private void GoToBook_Click(object sender, RoutedEventArgs e)
        {
            // Editor and player both work on the second tab, which holds the book.
            this.tabmain.SelectedIndex = 1;
        }

        private void btnonepagemode_Click(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Shows RegisterWindow modally. The main window owns it, so it stays above the main window
        /// and the call returns only when it closes.
        /// </summary>
        private void Registration_Click(object sender, RoutedEventArgs e)
        {
            RegisterWindow reg = new RegisterWindow();
            reg.Owner = App.Current.MainWindow;
            reg.ShowDialog();
        }

        private void insertpagelink_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {

        }

        private void RadRibbonButton_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Jumps to the first page. Setting SelectedIndex raises the list's SelectionChanged, which
        /// updates the buttons and, when the book grid is visible, the book. The book's page is
        /// then also set here directly, without checking the grid's visibility.
        /// </summary>
        private void btnonepage_home_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                this.pagelistbox.SelectedIndex = 0;
                if (this.knjiga != null && this.pagelistbox.SelectedIndex > -1 && this.knjiga.Items.Count > 0)
                {
                    knjiga.RightPageIndex = this.pagelistbox.SelectedIndex;
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // An out-of-range index is shown with the current list index as the message box
                // title; any other exception is shown without a title.
                MessageBox.Show(ex.ToString(), this.pagelistbox.SelectedIndex.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Steps back one page only when the list is past its first entry. At index 0, or with no
        /// selection (-1), nothing changes.
        /// </summary>
        private void btnonepage_previous_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                if (this.pagelistbox.SelectedIndex > 0)
                {
                    this.pagelistbox.SelectedIndex = this.pagelistbox.SelectedIndex - 1;
                    if (this.knjiga != null && this.pagelistbox.SelectedIndex > -1 && this.knjiga.Items.Count > 0)
                    {
                        knjiga.RightPageIndex = this.pagelistbox.SelectedIndex;
                    }
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                MessageBox.Show(ex.ToString(), this.pagelistbox.SelectedIndex.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Steps forward only while the index is below the last one. With 5 items, index 3 moves to
        /// 4 and index 4 stays put. An empty list gives -1 &lt; -1, which is false, so nothing
        /// happens.
        /// </summary>
        private void btnonepage_next_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.pagelistbox.SelectedIndex < this.pagelistbox.Items.Count - 1)
                {
                    this.pagelistbox.SelectedIndex = this.pagelistbox.SelectedIndex + 1;
                    if (this.knjiga != null && this.pagelistbox.SelectedIndex > -1 && this.knjiga.Items.Count > 0)
                    {
                        knjiga.RightPageIndex = this.pagelistbox.SelectedIndex;
                    }
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                MessageBox.Show(ex.ToString(), this.pagelistbox.SelectedIndex.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Selects Count - 1. On an empty list that is -1, which clears the selection, and the
        /// SelectedIndex &gt; -1 guard leaves the book untouched.
        /// </summary>
        private void btnonepage_last_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                this.pagelistbox.SelectedIndex = this.pagelistbox.Items.Count - 1;
                if (this.knjiga != null && this.pagelistbox.SelectedIndex > -1 && this.knjiga.Items.Count > 0)
                {
                    knjiga.RightPageIndex = this.pagelistbox.SelectedIndex;
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                MessageBox.Show(ex.ToString(), this.pagelistbox.SelectedIndex.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Prints every book page as one XPS job on the print dialog's default queue; the dialog
        /// itself is never shown. The pages are taken out of the view model's collection while the
        /// visuals are gathered and printed, and are added back at the end.
        /// </summary>
        private void btnprint_Click(object sender, RoutedEventArgs e)
        {
            // The page containers to print; the book itself is this.knjiga.
            List<Visual> visuals = new List<Visual>();
            List<TemplateBookPage> pages = new List<TemplateBookPage>();
            // Create one giant print job
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            // A new PrintDialog's PrintQueue is the default queue. Its UserPrintTicket supplies
            // the page size that ScaleVisual uses.
            PrintQueue printQueue = printDialog.PrintQueue;
            // DataContext must be a MainBookViewModel; the loop below reads its Book.Pages and
            // empties that collection.
            MainBookViewModel viewmodel = this.DataContext as MainBookViewModel;
            // Walks from the last page down. Each container is fetched by index before its page is
            // removed, so broj always points at the current last item. Example with pages A, B, C:
            // both lists receive C, B, A, and the collection ends up empty.
            while (viewmodel.Book.Pages.Count > 0)
            {
                var broj = viewmodel.Book.Pages.Count - 1;
                RadBookItem item = this.knjiga.ItemContainerGenerator.ContainerFromIndex(broj) as RadBookItem;
                visuals.Add(item);
                pages.Add(viewmodel.Book.Pages[broj]);
                viewmodel.Book.Pages.RemoveAt(broj);
            }
            // Both lists were filled last page first; turned round, the pages are printed and
            // put back in book order.
            visuals.Reverse();
            pages.Reverse();

            try
            {
                // We will write all Visuals to the same queue
                XpsDocumentWriter xpsdocx = PrintQueue.CreateXpsDocumentWriter(printQueue);
                // Visuals have to be written in a batch
                VisualsToXpsDocument vtxd = (VisualsToXpsDocument) xpsdocx.CreateVisualsCollator();
                vtxd.BeginBatchWrite();
                visuals.ForEach(visual =>
                {
                    // The visual will be scaled to be within the
                    // printable body of the page.
                    Visual scaledVisual = ScaleVisual(visual, printQueue);
                    // Adding a Visual for print will cause an exception if it
                    // not within the printable area of the page.
                    vtxd.Write(scaledVisual);
                });

                // Commit all the Visuals to the queue.
                vtxd.EndBatchWrite();
            }
            catch (Exception ex)
            {
                // An error inside the try, including one while creating the XPS writer, is only
                // shown, and the pages are restored below either way.
                MessageBox.Show(ex.ToString());
            }
            
            // Runs after the try and catch, so the pages go back into the collection whether
            // printing succeeded or failed. An exception thrown before the try, for example in the
            // loop above, skips this restore.
            RestoreBook(pages);
        }

        /// <summary>
        /// Appends the saved pages to Book.Pages in list order. btnprint_Click reverses the list
        /// first, so A, B, C come back as A, B, C. The collection is empty at that point in
        /// btnprint_Click, so the book ends with exactly its old pages.
        /// </summary>
        private void RestoreBook(List<TemplateBookPage> temppages)
        {
            MainBookViewModel viewmodel = this.DataContext as MainBookViewModel;
            foreach (TemplateBookPage  p in temppages)
            {
                viewmodel.Book.Pages.Add(p);
            }
        }


        /// <summary>
        /// Wraps the visual in a ContainerVisual whose matrix scales it and offsets it into a
        /// content area with 1.25-inch side margins and 1-inch top and bottom margins. The scale
        /// factors compare the content area with the whole page, not with the visual's own size, so
        /// only a visual exactly the size of the page fills that area exactly.
        /// </summary>
        Visual ScaleVisual(Visual visual, PrintQueue printQueue)
        {
            // The visual will scaled to be within the printable
            // area of the page.
            ContainerVisual baseVisual = new ContainerVisual();
            double dpi = 96;// We know the standard dpi for the XPS format
            double inch = 1* dpi;
            double margin = 1.25 * dpi;
            PrintTicket pt = printQueue.UserPrintTicket;
            // PrintTicket media sizes are in 1/96-inch units, which matches the dpi used for the
            // margins above.
            double pageHeight = (double)pt.PageMediaSize.Height;
            double pageWidth = (double)pt.PageMediaSize.Width;
            double pageContentWidth = pageWidth - (margin * 2);
            double pageContentHeight = pageHeight - (inch * 2);
            baseVisual.Children.Add(visual);
            // Example for a page of 816 by 1056 units (8.5 by 11 inches): the content area is 576
            // by 864. The scale is 576/816, about 0.706, across and 864/1056, about 0.818, down,
            // and the offset is 120 across and 96 down.
            baseVisual.Transform = new MatrixTransform(pageContentWidth / pageWidth, 0, 0, pageContentHeight / pageHeight, margin, inch);
            return baseVisual;
        }

        /// <summary>
        /// Prints only the page selected in the list, through the standard print dialog.
        /// </summary>
        private void btnprint_selected_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens without a selection. With one, the dialog is shown, and printing
            // goes ahead only if the user confirms it.
            int selectedindex = this.pagelistbox.SelectedIndex;
            if (selectedindex > -1)
            {
                // The selected page is taken from the book on screen. Nothing here catches
                // exceptions, so a missing container ends in an unhandled error.
                System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
                var printQueue = printDialog.PrintQueue;
                if (printDialog.ShowDialog() == true)
                {
                    RadBookItem bookItem = this.knjiga.ItemContainerGenerator.ContainerFromIndex(selectedindex) as RadBookItem;
                    // The page control under the page container is what gets printed, at its
                    // on-screen size and without scaling.
                    System.Windows.Controls.UserControl pageControl = bookItem.ChildrenOfType<System.Windows.Controls.UserControl>().FirstOrDefault();
                    // The text passed here is the job description shown in the print queue.
                    printDialog.PrintVisual(pageControl, "Book page Printing.");
                }
            }
        }

        /// <summary>
        /// Queues work on the dispatcher: the print document is built from the book's items and
        /// shown in a modeless PrintWindow owned by the main window, and the busy indicator is
        /// collapsed at the end whatever happens.
        /// </summary>
        private void btnprint_rtf_Click(object sender, RoutedEventArgs e)
        {
            // BeginInvoke returns at once and the lambda runs later on the UI thread.
            // CreatePrintDocument needs that thread because it reads this.knjiga.ItemsSource and
            // the DataContext, which are dependency properties.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    printindikator.Visibility = Visibility.Visible;
                    // This local variable hides the printdoc field, so the field is not changed
                    // here.
                    var printdoc = CreatePrintDocument();
                    // The document is built with history off, so the many inserts record no undo
                    // steps. History is switched on before PrintWindow gets the document, so later
                    // edits are recorded.
                    printdoc.History.IsEnabled = true;
                    printindikator.Visibility = Visibility.Collapsed;
                    PrintWindow pw = new PrintWindow(printdoc);
                    pw.Owner = App.Current.MainWindow;
                    pw.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Print error: " + ex.ToString());
                    printindikator.Visibility = Visibility.Collapsed;
                }
                finally
                {
                    // Runs after success and after failure alike, so the indicator is always
                    // collapsed once this work ends.
                    printindikator.Visibility = Visibility.Collapsed;
                }
            }));
        }

        /// <summary>
        /// Stores the built document in the printdoc field and shows a message box. Reading
        /// e.Result throws if DoWork ended with an exception, so this handler completes only after
        /// a successful build.
        /// </summary>
        void bw_print_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            printdoc = e.Result as RadDocument;
            MessageBox.Show("gotovo");
        }

        void bw_print_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           

        }

        /// <summary>
        /// Builds the same kind of paged document as CreatePrintDocument, but with these
        /// differences: the pages come from the view model passed as the worker argument, the title
        /// page has English labels, and the footer section is added only when it is not empty. The
        /// finished document is returned through e.Result.
        /// </summary>
        void bw_print_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker argument must be the MainBookViewModel. The page list is
            // viewmodel.Book.Pages, not the book control's ItemsSource.
            MainBookViewModel viewmodel = e.Argument as MainBookViewModel;
            RadDocument document = new RadDocument();
            document.History.IsEnabled = false;
            string footertext = string.Empty;
            ObservableCollection<TemplateBookPage> pages = viewmodel.Book.Pages;
            // The first page with a non-empty FooterText supplies the one footer used for the
            // document, and later footer texts are ignored. Example: with footers null, empty, X,
            // then Y, X is used. With none, footertext stays empty and CreateFooter returns null
            // for the footer body.
            foreach (TemplateBookPage page in pages)
            {
                if (page.FooterText != null && page.FooterText != string.Empty)
                {
                    footertext = page.FooterText;
                    break;
                }
            }
            Telerik.Windows.Documents.Model.Footer footer = new Telerik.Windows.Documents.Model.Footer();
            footer.Body = this.CreateFooter(footertext);
            Section section = new Section();
            section.Footers.Default = footer;
            // The section is added only when it does not report itself as empty; otherwise it is
            // left out of the document.
            if (!section.IsEmpty)
            {
                document.Sections.Add(section);
            }
           
            RadDocumentEditor editor = new RadDocumentEditor(document);
            // Paged layout, A4 size and margins of 30 left and right and 20 top and bottom are set
            // before anything is inserted, so all later content is laid out on these pages.
            editor.Document.LayoutMode = DocumentLayoutMode.Paged;
            editor.ChangeSectionPageSize(PaperTypes.A4.ToSize());
            editor.Document.SectionDefaultPageMargin = new Padding(30, 20, 30, 20);
            // Measures and arranges the still empty document once at its default size, so a layout
            // exists before the first insert.
            editor.Document.MeasureAndArrangeInDefaultSize();
            //odredi: spaces before header
            editor.InsertParagraph();
            // Five empty paragraphs in a row push the book title down the first page.
            editor.InsertParagraph();
            editor.InsertParagraph();
            editor.InsertParagraph();
            editor.InsertParagraph();

            //title page

            Telerik.Windows.Documents.Model.Styles.StyleDefinition myStyle = new Telerik.Windows.Documents.Model.Styles.StyleDefinition("Titel", Telerik.Windows.Documents.Model.Styles.StyleType.Paragraph);
            // Paragraph style "Titel": centered, font size 35, cornflower blue. NextStyleName
            // means a paragraph started after a title paragraph uses the Normal style, so the
            // lines after the book name are not styled as titles.
            myStyle.ParagraphProperties.TextAlignment = RadTextAlignment.Center;
            myStyle.SpanProperties.FontSize = 35;
            myStyle.SpanProperties.ForeColor = Colors.CornflowerBlue;
            myStyle.NextStyleName = RadDocumentDefaultStyles.NormalStyleName;
            editor.Document.StyleRepository.Add(myStyle);
            // Applies the title style to the paragraph at the caret; BookName is then typed into
            // that paragraph.
            editor.ChangeStyleName("Titel");
            editor.Insert(viewmodel.Book.BookName);
            
            editor.InsertParagraph();
            editor.InsertParagraph();
            // Each field goes on its own paragraph. Values are joined to their labels with +, so a
            // null value shows as just the label.
            editor.Insert("Created: " + viewmodel.Book.Created);
            editor.InsertParagraph();
            editor.Insert("Developer: " + viewmodel.Book.DeveloperName);
            editor.InsertParagraph();
            editor.Insert("Description: " + viewmodel.Book.Description);
            // This break closes the title page, so the first book page starts in a new section on
            // a new page.
            editor.InsertSectionBreak(SectionBreakType.NextPage);

            // Each page is matched against PageType strings by a chain of separate ifs. The names
            // are all different, so at most one block runs, and a page with any other PageType
            // adds nothing. Each block ends with a next-page section break unless the page is the
            // last. IndexOf finds the first occurrence of the page object, so with pages A, B, C
            // breaks follow A and B only.
            foreach (TemplateBookPage page in pages)
            {
                // AUTHOR1: the header XAML; then a two-column table with Image1 in the left 30%
                // column and Rtf1 in the right 70% column; then Rtf2 below it. InsertText skips
                // null or empty text, so an empty field adds nothing but the paragraph marks
                // around it.
                if (page.PageType == "AUTHOR1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.Image1, page.Rtf1, 0));
                    // After InsertTable the caret is moved to the very end of the document, so the
                    // paragraph and text that follow are placed after the table.
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                   
                }
                // CONTENT1: header and Rtf1 body only, with no table.
                if (page.PageType == "CONTENT1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // CONTENT2: header; then Image1 in a one-cell table, scaled to at most 92% of the
                // usable width; then Rtf1 below. The empty-path test keeps InsertPictureInTable's
                // null from reaching InsertTable.
                if (page.PageType == "CONTENT2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // CONTENT3: the same parts as CONTENT2 in the other order, with Rtf1 above the
                // picture.
                if (page.PageType == "CONTENT3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // CONTENT6: header; then a three-column table with Image1 left (30%), Rtf1 in the
                // middle (40%) and Image2 right (30%); then Rtf2 below. InsertDoubleLinkTable adds
                // Image2 only when Image1 is set.
                if (page.PageType == "CONTENT6")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertDoubleLinkTable(page.Image1, page.Image2, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // COVER1: the same layout as CONTENT2: header, Image1 as a picture table, then
                // Rtf1.
                if (page.PageType == "COVER1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // COVER2: header and the Image1 picture table only, with no body text.
                if (page.PageType == "COVER2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE1: three stacked image-and-text tables, one per media control: MMControl1
                // with Rtf1, MMControl2 with Rtf2 and MMControl3 with Rtf3, each with the image in
                // the left 30% column. Only each control's ImagePath is read.
                if (page.PageType == "MMPAGE1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                    
                }
                // MMPAGE1_M: mirror of MMPAGE1. imageposition 1 puts the text in the left 70%
                // column and the image in the right 30% column of each table.
                if (page.PageType == "MMPAGE1_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);
                    }
                }

                // MMPAGE2: an image table for MMControl1 with Rtf1, then Rtf2 as plain text, then
                // an image table for MMControl3 with Rtf3. MMControl2 is not read in this block.
                if (page.PageType == "MMPAGE2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE2_M: the same sequence as MMPAGE2, with both tables mirrored so the text
                // is on the left.
                if (page.PageType == "MMPAGE2_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE3: one image table pairing MMControl1 with Rtf1, followed by Rtf2 as plain
                // text.
                if (page.PageType == "MMPAGE3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                }
                // MMPAGE3_M: MMPAGE3 with its table mirrored: text left, image right.
                if (page.PageType == "MMPAGE3_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE4: header, then MMControl1's image as a full-width picture table, then
                // Rtf1. MMControl1 itself must be set, since its ImagePath is read before the
                // empty test.
                if (page.PageType == "MMPAGE4")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.MMControl1.ImagePath)) editor.InsertTable(InsertPictureInTable(page.MMControl1.ImagePath));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE4_M: here the _M variant swaps the vertical order rather than left and
                // right. Rtf1 comes first and the picture comes after it.
                if (page.PageType == "MMPAGE4_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.MMControl1.ImagePath)) editor.InsertTable(InsertPictureInTable(page.MMControl1.ImagePath));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE6: three image tables whose images alternate sides: left, right, left
                // (imageposition 0, 1, 0).
                if (page.PageType == "MMPAGE6")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE6_M: the opposite alternation: images right, left, right.
                if (page.PageType == "MMPAGE6_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE7: two image tables with the images on the left (MMControl1 with Rtf1,
                // MMControl2 with Rtf2), then Rtf3 as plain text below them.
                if (page.PageType == "MMPAGE7")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf3);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE7_M: MMPAGE7 with both tables mirrored; Rtf3 still follows as plain text.
                if (page.PageType == "MMPAGE7_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf3);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE8: one three-row table, with the three controls' images down the left 30%
                // column and Rtf1 in the right column spanning all three rows.
                if (page.PageType == "MMPAGE8")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertThreeLinksOneText(page.MMControl1.ImagePath, page.MMControl2.ImagePath, page.MMControl3.ImagePath, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE8_M: Rtf1 spans the three rows of the left column and the images run down
                // the right column. The column widths stay 30% left and 70% right.
                if (page.PageType == "MMPAGE8_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertOneTextThreeLinks(page.MMControl1.ImagePath, page.MMControl2.ImagePath, page.MMControl3.ImagePath, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                    
                }

                // MMPAGE9: a two-row table with the MMControl1 and MMControl2 images down the left
                // column and Rtf1 spanning the right column, then Rtf2 below the table.
                if (page.PageType == "MMPAGE9")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertTwoLinksOneText(page.MMControl1.ImagePath, page.MMControl2.ImagePath, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE9_M: the text spans the left column and the two images run down the right;
                // Rtf2 follows below, as in MMPAGE9.
                if (page.PageType == "MMPAGE9_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertOneTextTwolinks(page.MMControl1.ImagePath, page.MMControl2.ImagePath, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE10_M: Rtf2 comes first, then a mirrored image table pairing MMControl1's
                // image with Rtf1.
                if (page.PageType == "MMPAGE10_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PDF1: a "PDF:" label, then a reference table with the reader.png icon, loaded
                // from a relative Images/ URI, beside the file name part of PdfPath. Example: a
                // path ending in \docs\manual.pdf shows manual.pdf.
                if (page.PageType == "PDF1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.Insert("PDF:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("reader.png", Path.GetFileName(page.PdfPath), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC1_1: Image1 and Image2 as two full-width picture tables, one under the other
                // with no paragraph between them. Either table is skipped when its path is empty.
                if (page.PageType == "PIC1_1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (!string.IsNullOrEmpty(page.Image2)) editor.InsertTable(InsertPictureInTable(page.Image2));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC1_2: Image1 full width, an empty paragraph, then Image2 and Image3 side by
                // side in a two-cell table.
                if (page.PageType == "PIC1_2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture2(page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC1_3: Image1 full width, then Image2, Image3 and Image4 across one three-cell
                // table.
                if (page.PageType == "PIC1_3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image2, page.Image3, page.Image4));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC2_1: Image1 and Image2 side by side, then Image3 full width below them.
                if (page.PageType == "PIC2_1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture2(page.Image1, page.Image2));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (!string.IsNullOrEmpty(page.Image3)) editor.InsertTable(InsertPictureInTable(page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC2_2: two rows of two images: Image1 and Image2, then Image3 and Image4.
                // InsertPicture2 always returns a table, so a row with no images still shows its
                // bordered empty cells.
                if (page.PageType == "PIC2_2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture2(page.Image1, page.Image2));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture2(page.Image3, page.Image4));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC2_3: a row of two (Image1, Image2) above a row of three (Image3 to Image5).
                if (page.PageType == "PIC2_3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture2(page.Image1, page.Image2));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image3, page.Image4, page.Image5));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC3_1: a row of three (Image1 to Image3), then Image4 full width, skipped when
                // empty.
                if (page.PageType == "PIC3_1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture3(page.Image1, page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (!string.IsNullOrEmpty(page.Image4)) editor.InsertTable(InsertPictureInTable(page.Image4));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC3_2: a row of three (Image1 to Image3) above a row of two (Image4, Image5).
                if (page.PageType == "PIC3_2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture3(page.Image1, page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture2(page.Image4, page.Image5));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC3_3: two rows of three: Image1 to Image3, then Image4 to Image6.
                if (page.PageType == "PIC3_3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture3(page.Image1, page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image4, page.Image5, page.Image6));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC3_3_3: three rows of three, Image1 to Image9 in reading order.
                if (page.PageType == "PIC3_3_3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture3(page.Image1, page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image4, page.Image5, page.Image6));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image7, page.Image8, page.Image9));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // VIDEO1: Rtf1, then a "VIDEO:" label and a reference table with the film.png icon
                // beside the file name part of Video1.
                if (page.PageType == "VIDEO1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("VIDEO:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("film.png", Path.GetFileName(page.Video1), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // VIDEO2: an image-and-text table (Image1 with Rtf1) takes the place of plain body
                // text, followed by the video reference. The block ends at the reference table,
                // with no closing paragraph before the section break.
                if (page.PageType == "VIDEO2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.Image1, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.Insert("VIDEO:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("film.png", Path.GetFileName(page.Video1), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // VIDEO3: the video reference first, then Rtf1 below it.
                if (page.PageType == "VIDEO3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.Insert("VIDEO:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("film.png", Path.GetFileName(page.Video1), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // WEB1 and WEB3 share this block: Rtf1, a "WEB:" label, and a table with
                // internet.png and the last path segment of the Youtube field. Path.GetFileName
                // keeps what follows the last slash, so a value ending in /guide/start.html shows
                // start.html.
                if (page.PageType == "WEB1" || page.PageType == "WEB3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("WEB:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("internet.png", Path.GetFileName(page.Youtube), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // WEB2 and WEB4: two web references, the first built from Text1 and the second
                // from Youtube. The second "WEB:" label is inserted right after the caret moves to
                // the end of the document, following the first table.
                if (page.PageType == "WEB2" || page.PageType == "WEB4")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("WEB:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("internet.png", Path.GetFileName(page.Text1), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.Insert("WEB:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("internet.png", Path.GetFileName(page.Youtube), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // WEB5 and WEB6: only the header and the single reference built from the Youtube
                // field, with no body text.
                if (page.PageType == "WEB5" || page.PageType == "WEB6")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.Insert("WEB:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("internet.png", Path.GetFileName(page.Youtube), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // YOUTUBE1: Rtf1, a "YOUTUBE:" label, and a table with youtube_ikona.png beside
                // the Youtube value. Unlike in the web blocks, the value is shown in full and is
                // not passed through Path.GetFileName.
                if (page.PageType == "YOUTUBE1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("YOUTUBE:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("youtube_ikona.png", page.Youtube, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // YOUTUBE2: Image1 with Rtf1 in a table, then Rtf1 again as plain text, then the
                // reference, so the same text appears twice on the page.
                if (page.PageType == "YOUTUBE2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.Image1, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("YOUTUBE:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("youtube_ikona.png", page.Youtube, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // YOUTUBE3: the reference first, then Rtf1 below it.
                if (page.PageType == "YOUTUBE3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.Insert("YOUTUBE:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("youtube_ikona.png", page.Youtube, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
            }
            // The finished document goes back through e.Result to bw_print_RunWorkerCompleted.
            e.Result = document;


        }
        /// <summary>
        /// Builds the paged RadDocument that btnprint_rtf_Click shows in PrintWindow: a title page
        /// from the view model's Book fields, then one section per book page laid out by its
        /// PageType. It reads the book control's ItemsSource and the DataContext, both dependency
        /// properties, so it runs on the UI thread. Compared with bw_print_DoWork it uses German
        /// title-page labels, always adds the footer section and unlinks the footer.
        /// </summary>
        private RadDocument CreatePrintDocument()
        {
            MainBookViewModel viewmodel = this.DataContext as MainBookViewModel;
            RadDocument document = new RadDocument();
            document.History.IsEnabled = false;

            string footertext = string.Empty;
            // ItemsSource must be an ObservableCollection<TemplateBookPage>. With any other source
            // the as-cast gives null and the foreach throws.
            ObservableCollection<TemplateBookPage> pages = this.knjiga.ItemsSource as ObservableCollection<TemplateBookPage>;
            foreach (TemplateBookPage page in pages)
            {
                if (page.FooterText != null && page.FooterText != string.Empty)
                {
                    footertext = page.FooterText;
                    break;
                }
            }
            Telerik.Windows.Documents.Model.Footer footer = new Telerik.Windows.Documents.Model.Footer();
            footer.Body = this.CreateFooter(footertext);
            Section section = new Section();
            // The first section's footer is unlinked from any previous footer before it becomes
            // that section's default footer.
            footer.IsLinkedToPrevious = false;
            section.Footers.Default = footer;
            // Unlike bw_print_DoWork, this adds the section whether or not it is empty.
            document.Sections.Add(section);
            RadDocumentEditor editor = new RadDocumentEditor(document);
            editor.Document.LayoutMode = DocumentLayoutMode.Paged;
            editor.ChangeSectionPageSize(PaperTypes.A4.ToSize());
            editor.Document.SectionDefaultPageMargin = new Padding(30, 20, 30, 20);
            editor.Document.MeasureAndArrangeInDefaultSize();
            //odredi: spaces before header
            editor.InsertParagraph();
            // The empty paragraphs place the title partway down the first page, as in the worker's
            // copy.
            editor.InsertParagraph();
            editor.InsertParagraph();
            editor.InsertParagraph();
            editor.InsertParagraph();

            //title page

            Telerik.Windows.Documents.Model.Styles.StyleDefinition myStyle = new Telerik.Windows.Documents.Model.Styles.StyleDefinition("Titel", Telerik.Windows.Documents.Model.Styles.StyleType.Paragraph);
            myStyle.ParagraphProperties.TextAlignment = RadTextAlignment.Center;
            myStyle.SpanProperties.FontSize = 35;
            myStyle.SpanProperties.ForeColor = Colors.CornflowerBlue;
            myStyle.NextStyleName = RadDocumentDefaultStyles.NormalStyleName;
            editor.Document.StyleRepository.Add(myStyle);
            // The Titel style is applied at the caret, so BookName goes in centered, in blue at
            // size 35. The next paragraph falls back to Normal through NextStyleName.
            editor.ChangeStyleName("Titel");
            editor.Insert(viewmodel.Book.BookName);
            
            editor.InsertParagraph();
            editor.InsertParagraph();
            // German labels here; bw_print_DoWork uses English labels for the same three fields.
            editor.Insert("Erstellt: " + viewmodel.Book.Created);
            editor.InsertParagraph();
            editor.Insert("Autor: " + viewmodel.Book.DeveloperName);
            editor.InsertParagraph();
            editor.Insert("Beschreibung: " + viewmodel.Book.Description);
            // A next-page section break, so each book page below starts a fresh section and page
            // after the title page.
            editor.InsertSectionBreak(SectionBreakType.NextPage);


            foreach (TemplateBookPage page in pages)
            {
                // AUTHOR1, as in bw_print_DoWork: Rtf1 sits beside Image1 and Rtf2 follows under
                // the table. A missing Image1 still leaves the 1x2 table, with an empty image
                // cell.
                if (page.PageType == "AUTHOR1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.Image1, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                   
                }
                // CONTENT1: text only. With both HeaderText and Rtf1 empty it adds two empty
                // paragraphs and, unless it is the last page, a section break.
                if (page.PageType == "CONTENT1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // CONTENT2: picture above text. When Image1 is empty, no table goes in and the
                // caret simply moves to the end of the document.
                if (page.PageType == "CONTENT2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // CONTENT3: Rtf1 above the Image1 picture table.
                if (page.PageType == "CONTENT3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // CONTENT6: worked example of the 30/40/30 split. A usable width of 600 gives
                // columns of 180, 240 and 180, and each image is capped at 168 wide (0.28 x 600).
                if (page.PageType == "CONTENT6")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertDoubleLinkTable(page.Image1, page.Image2, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // COVER1: header, Image1 picture table, then Rtf1, the same as CONTENT2.
                if (page.PageType == "COVER1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // COVER2: picture only. With a usable width of 600, the picture is capped at 552
                // wide.
                if (page.PageType == "COVER2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE1: each of the three tables is built in its own scratch document, so the
                // resize inside InsertLinkTable only looks at images in that one table.
                if (page.PageType == "MMPAGE1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE1_M: columns of 70% text on the left and 30% image on the right in all
                // three tables.
                if (page.PageType == "MMPAGE1_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE2: the first and third controls get tables with the image left, and Rtf2
                // stands alone between them.
                if (page.PageType == "MMPAGE2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE2_M: as MMPAGE2, but both tables put the text on the left.
                if (page.PageType == "MMPAGE2_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE3: one left-image table (MMControl1, Rtf1), then Rtf2 as plain text.
                if (page.PageType == "MMPAGE3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE3_M: one right-image table, then Rtf2 as plain text.
                if (page.PageType == "MMPAGE3_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE4: MMControl1's image full width above Rtf1. A null MMControl1 throws
                // here, before the empty-path test.
                if (page.PageType == "MMPAGE4")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.MMControl1.ImagePath)) editor.InsertTable(InsertPictureInTable(page.MMControl1.ImagePath));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE4_M: Rtf1 above MMControl1's full-width picture, the reverse vertical
                // order of MMPAGE4.
                if (page.PageType == "MMPAGE4_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.MMControl1.ImagePath)) editor.InsertTable(InsertPictureInTable(page.MMControl1.ImagePath));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE6: image sides alternate left, right, left across the three tables.
                if (page.PageType == "MMPAGE6")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE6_M: image sides alternate right, left, right.
                if (page.PageType == "MMPAGE6_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl3.ImagePath, page.Rtf3, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE7: two left-image tables, then Rtf3 as plain text.
                if (page.PageType == "MMPAGE7")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf3);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE7_M: two right-image tables, then Rtf3 as plain text.
                if (page.PageType == "MMPAGE7_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl2.ImagePath, page.Rtf2, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf3);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE8: three images down the left column, with Rtf1 spanning the right column
                // of InsertThreeLinksOneText's 3x2 table.
                if (page.PageType == "MMPAGE8")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertThreeLinksOneText(page.MMControl1.ImagePath, page.MMControl2.ImagePath, page.MMControl3.ImagePath, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE8_M: Rtf1 spans the narrow 30% left column and the three images run down
                // the wide right column.
                if (page.PageType == "MMPAGE8_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertOneTextThreeLinks(page.MMControl1.ImagePath, page.MMControl2.ImagePath, page.MMControl3.ImagePath, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE9: two images down the left beside Rtf1 spanning two rows, then Rtf2 below
                // the table.
                if (page.PageType == "MMPAGE9")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertTwoLinksOneText(page.MMControl1.ImagePath, page.MMControl2.ImagePath, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // MMPAGE9_M: Rtf1 spans the two rows on the left, the images are on the right, and
                // Rtf2 comes below the table.
                if (page.PageType == "MMPAGE9_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertOneTextTwolinks(page.MMControl1.ImagePath, page.MMControl2.ImagePath, page.Rtf1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }

                // MMPAGE10_M: Rtf2 first, then a right-image table with MMControl1's image and
                // Rtf1.
                if (page.PageType == "MMPAGE10_M")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf2);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.MMControl1.ImagePath, page.Rtf1, 1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PDF1: the label plus the reader.png reference showing only the file name of
                // PdfPath.
                if (page.PageType == "PDF1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.Insert("PDF:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("reader.png", Path.GetFileName(page.PdfPath), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC1_1: up to two full-width pictures stacked directly. With both paths empty,
                // only the header appears.
                if (page.PageType == "PIC1_1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (!string.IsNullOrEmpty(page.Image2)) editor.InsertTable(InsertPictureInTable(page.Image2));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC1_2: one full-width picture, a paragraph, then a pair side by side, each
                // image of the pair capped at half the table's preferred width.
                if (page.PageType == "PIC1_2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture2(page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC1_3: one full-width picture, then a row of three, each capped at a third of
                // the page width.
                if (page.PageType == "PIC1_3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    if (!string.IsNullOrEmpty(page.Image1)) editor.InsertTable(InsertPictureInTable(page.Image1));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image2, page.Image3, page.Image4));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC2_1: a pair side by side, then Image3 full width when it is set.
                if (page.PageType == "PIC2_1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture2(page.Image1, page.Image2));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (!string.IsNullOrEmpty(page.Image3)) editor.InsertTable(InsertPictureInTable(page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC2_2: two pair tables stacked, four images in all.
                if (page.PageType == "PIC2_2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture2(page.Image1, page.Image2));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture2(page.Image3, page.Image4));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC2_3: a pair table over a three-image table.
                if (page.PageType == "PIC2_3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture2(page.Image1, page.Image2));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image3, page.Image4, page.Image5));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC3_1: a three-image table, then Image4 full width when it is set.
                if (page.PageType == "PIC3_1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture3(page.Image1, page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (!string.IsNullOrEmpty(page.Image4)) editor.InsertTable(InsertPictureInTable(page.Image4));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC3_2: a three-image table over a pair table.
                if (page.PageType == "PIC3_2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture3(page.Image1, page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture2(page.Image4, page.Image5));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC3_3: two three-image tables stacked.
                if (page.PageType == "PIC3_3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture3(page.Image1, page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image4, page.Image5, page.Image6));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // PIC3_3_3: three three-image tables stacked, using Image1 to Image9.
                if (page.PageType == "PIC3_3_3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertPicture3(page.Image1, page.Image2, page.Image3));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image4, page.Image5, page.Image6));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertTable(InsertPicture3(page.Image7, page.Image8, page.Image9));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // VIDEO1: Rtf1, then the "VIDEO:" label and the film.png reference with Video1's
                // file name.
                if (page.PageType == "VIDEO1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("VIDEO:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("film.png", Path.GetFileName(page.Video1), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // VIDEO2: Image1 and Rtf1 in a table, then the video reference. No closing
                // paragraph follows the reference table.
                if (page.PageType == "VIDEO2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.Image1, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    editor.Insert("VIDEO:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("film.png", Path.GetFileName(page.Video1), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // VIDEO3: the video reference, then Rtf1 under it.
                if (page.PageType == "VIDEO3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.Insert("VIDEO:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("film.png", Path.GetFileName(page.Video1), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // WEB1 and WEB3: Rtf1, then one internet.png reference built from the file name
                // part of Youtube.
                if (page.PageType == "WEB1" || page.PageType == "WEB3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("WEB:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("internet.png", Path.GetFileName(page.Youtube), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // WEB2 and WEB4: two internet.png references, one from Text1 and one from Youtube,
                // each passed through Path.GetFileName.
                if (page.PageType == "WEB2" || page.PageType == "WEB4")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("WEB:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("internet.png", Path.GetFileName(page.Text1), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.Insert("WEB:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("internet.png", Path.GetFileName(page.Youtube), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // WEB5 and WEB6: a single reference from Youtube and no body text.
                if (page.PageType == "WEB5" || page.PageType == "WEB6")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.Insert("WEB:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("internet.png", Path.GetFileName(page.Youtube), 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // YOUTUBE1: Rtf1, then the youtube_ikona.png reference showing the full Youtube
                // value.
                if (page.PageType == "YOUTUBE1")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("YOUTUBE:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("youtube_ikona.png", page.Youtube, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // YOUTUBE2: Rtf1 appears both in the table beside Image1 and again as plain text
                // before the reference.
                if (page.PageType == "YOUTUBE2")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.InsertTable(InsertLinkTable(page.Image1, page.Rtf1, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    editor.Insert("YOUTUBE:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("youtube_ikona.png", page.Youtube, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
                // YOUTUBE3: the reference first, then Rtf1.
                if (page.PageType == "YOUTUBE3")
                {
                    InsertText(editor, page.HeaderText);
                    editor.InsertParagraph();
                    editor.Insert("YOUTUBE:");
                    editor.InsertParagraph();
                    editor.InsertTable(Zaglavlje("youtube_ikona.png", page.Youtube, 0));
                    editor.Document.CaretPosition.MoveToLastPositionInDocument();
                    editor.InsertParagraph();
                    InsertText(editor, page.Rtf1);
                    editor.InsertParagraph();
                    if (pages.IndexOf(page) < pages.Count - 1)
                    {
                        editor.InsertSectionBreak(SectionBreakType.NextPage);    
                    }
                    
                }
            }
            // The caller turns history on and passes this document to PrintWindow.
            return document;
        }

        /// <summary>
        /// Returns null when HeaderText is null or empty. Otherwise it imports the XAML into a new
        /// RadDocument, has an editor insert a fragment built from that same document at its caret,
        /// and returns the document.
        /// </summary>
        private RadDocument CreateHeader(TemplateBookPage page)
        {
            if (page.HeaderText != null && page.HeaderText != string.Empty)
            {
                XamlFormatProvider provider = new XamlFormatProvider();
                RadDocument header = provider.Import(page.HeaderText);
                RadDocumentEditor editor = new RadDocumentEditor(header);
                DocumentFragment fragment = new DocumentFragment(header);
                editor.InsertFragment(fragment);
              
                return header;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for null or empty text, and both callers assign that result as the footer
        /// body. Otherwise the XAML string is imported as a whole RadDocument and returned.
        /// </summary>
        private RadDocument CreateFooter(string text)
        {
            if (text != null && text != string.Empty)
            {
                XamlFormatProvider provider = new XamlFormatProvider();
                return provider.Import(text);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Imports a XAML string into its own document and inserts it as a fragment at the editor's
        /// caret, keeping its formatting. Null or empty text adds nothing, so callers can pass
        /// optional page fields straight in.
        /// </summary>
        private void InsertText(RadDocumentEditor editor, string text)
        {
            if (text != null && text != string.Empty)
            {
                XamlFormatProvider provider = new XamlFormatProvider();
                RadDocument document = provider.Import(text);
                DocumentFragment fragment = new DocumentFragment(document);
                editor.InsertFragment(fragment);
            }
        }

        /// <summary>
        /// Builds a bordered 1x2 table in a scratch document: one cell holds the picture from
        /// imagepath and the other the XAML text. imageposition 0 puts the image in the left 30%
        /// column and the text in the right 70% column; 1 swaps both the cells and the widths. The
        /// caller's editor inserts the returned Table into the print document.
        /// </summary>
        private Table InsertLinkTable(string imagepath, string text, int imageposition)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(1, 2);
            // The scratch document holds only the table just inserted, so First() finds it.
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.LayoutMode = TableLayoutMode.Fixed;
            // The usable width comes from the scratch document's first section: its page width
            // less its default left and right margins, not the print document's A4 setup.
            double width = table.Document.Sections.First.PageSize.Width - editor.Document.SectionDefaultPageMargin.Left - editor.Document.SectionDefaultPageMargin.Right;
            doctable.HorizontalAlignment =RadHorizontalAlignment.Center;
            doctable.PreferredWidth = new TableWidthUnit(width);
            // Example: a usable width of 600 gives columns of 180 and 420.
            doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.30));
            doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.7));
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            TableCell cellimage = doctable.Rows.First.Cells.First();
            TableCell celltext = doctable.Rows.First.Cells.Skip(1).First();
            cellimage.VerticalAlignment = RadVerticalAlignment.Center;
            celltext.VerticalAlignment = RadVerticalAlignment.Center;
            // Position 1: the text variable takes the first cell and the image variable the
            // second, with widths of 420 and 180 in the example above. Both cells already have
            // vertical centering, so swapping the variables needs no new alignment.
            if (imageposition == 1)
            {
                celltext = doctable.Rows.First.Cells.First();
                cellimage = doctable.Rows.First.Cells.Skip(1).First();
                doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.7));
                doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.3));
            }
            XamlFormatProvider provider = new XamlFormatProvider();
            // The text goes in before the image: the caret is placed at the start of the text cell
            // and the fragment inserted there.
            if (text != string.Empty && text != null)
            {
                RadDocument doctext = provider.Import(text);
                DocumentFragment fragmenttext = new DocumentFragment(doctext);
                table.Document.CaretPosition.MoveToStartOfDocumentElement(celltext);
                editor.InsertFragment(fragmenttext);
                
            }
            // The caret moves into the image cell even when no image follows.
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage);
            if (imagepath != null && imagepath != string.Empty)
            {
                FileInfo fileinfo = new FileInfo(imagepath);
                // The file stream is open only while the ImageInline is created and inserted, and
                // is closed at the end of the using block.
                using(Stream streamimage = fileinfo.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage);
                    ImageInline image = new ImageInline(streamimage);
                    // Example: a usable width of 600 caps the image at 168. A 400 x 300 image
                    // becomes 168 x 126, keeping its 4:3 ratio, and an image 168 wide or narrower
                    // keeps its size.
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (image.Width > myResizeShape)
                    {
                        // ChangeImageSize gets the first ImageInline in the scratch document,
                        // which is the new image as long as the text cell holds none.
                        editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                    }
                }
                
            }
            return doctable;
        }

        /// <summary>
        /// Builds a bordered 1x3 table with every cell centered: Image1 in the left 30% cell, the
        /// XAML text in the middle 40% cell and Image2 in the right 30% cell.
        /// </summary>
        private Table InsertDoubleLinkTable(string imagepath1,string imagepath2, string text)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            // One row, three columns; the cells are picked below by position: first, second, last.
            editor.InsertTable(1, 3);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.LayoutMode = TableLayoutMode.Fixed;
            double width = table.Document.Sections.First.PageSize.Width - editor.Document.SectionDefaultPageMargin.Left - editor.Document.SectionDefaultPageMargin.Right;
            doctable.HorizontalAlignment = RadHorizontalAlignment.Center;
            doctable.PreferredWidth = new TableWidthUnit(width);
            doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.30));
            doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.40));
            doctable.SetGridColumnWidth(2, new TableWidthUnit(width * 0.30));
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            TableCell cellimage = doctable.Rows.First.Cells.First();
            TableCell celltext = doctable.Rows.First.Cells.Skip(1).First();
            TableCell cellimage2 = doctable.Rows.First.Cells.Last();
            cellimage.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage.TextAlignment = RadTextAlignment.Center;
            celltext.VerticalAlignment = RadVerticalAlignment.Center;
            celltext.TextAlignment = RadTextAlignment.Center;
            cellimage2.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage2.TextAlignment = RadTextAlignment.Center;
            
            XamlFormatProvider provider = new XamlFormatProvider();
            if (text != null && text != string.Empty)
            {
                RadDocument doctext = provider.Import(text);
                DocumentFragment fragmenttext = new DocumentFragment(doctext);
                table.Document.CaretPosition.MoveToStartOfDocumentElement(celltext);
                editor.InsertFragment(fragmenttext);

            }
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage);
            // Image2 is handled inside this block, so it is added only when imagepath1 is set. A
            // page with only Image2 shows the text alone.
            if (imagepath1 != null && imagepath1 != string.Empty)
            {
                FileInfo fileinfo = new FileInfo(imagepath1);
                using (Stream streamimage = fileinfo.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (image.Width > myResizeShape)
                    {
                        editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                    }
                }
                // Clears any selection left by the first image's insert and resize before the
                // caret moves to the third cell.
                editor.Document.Selection.Clear();
                if (imagepath2 != null && imagepath2 != string.Empty)
                {
                    FileInfo fileinfo1 = new FileInfo(imagepath2);
                    using (Stream streamimage = fileinfo1.OpenRead())
                    {
                        table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage2);
                        ImageInline image = new ImageInline(streamimage);
                        var myResizeShape = width * 0.28;
                        var mydoubleShape = myResizeShape * image.Height / image.Width;
                        editor.InsertInline(image);
                        // The count picks the image just added. With Image1 present the count is
                        // 2, and Skip(1) gives the second image in document order, the one in the
                        // right-hand cell.
                        if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                        {
                            if (image.Width > myResizeShape)
                            {
                                editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                            }
                        }
                        else
                        {
                            if (image.Width > myResizeShape)
                            {
                                editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                            }
                        }
                    }
                }
            }
            return doctable;
        }

        /// <summary>
        /// Builds a bordered 2x2 table: the images go down the left 30% column, one in each row,
        /// and the XAML text goes in row one's right cell, which has RowSpan 2 so it runs beside
        /// both images. celltext2 only gets its alignment.
        /// </summary>
        private Table InsertTwoLinksOneText(string imagepath1, string imagepath2, string text)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(2, 2);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.LayoutMode = TableLayoutMode.Fixed;
            double width = table.Document.Sections.First.PageSize.Width - editor.Document.SectionDefaultPageMargin.Left - editor.Document.SectionDefaultPageMargin.Right;
            doctable.HorizontalAlignment = RadHorizontalAlignment.Center;
            doctable.PreferredWidth = new TableWidthUnit(width);
            doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.30));
            doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.7));
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            TableCell cellimage1 = doctable.Rows.First.Cells.First();
            TableCell celltext = doctable.Rows.First.Cells.Skip(1).First();
            TableCell cellimage2 = doctable.Rows.Last.Cells.First();
            TableCell celltext2 = doctable.Rows.Last.Cells.Skip(1).First();
            // Row one's text cell spans both rows, so the text sits beside both images.
            celltext.RowSpan = 2;
            cellimage1.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage1.TextAlignment = RadTextAlignment.Center;
            celltext.VerticalAlignment = RadVerticalAlignment.Top;
            cellimage2.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage2.TextAlignment = RadTextAlignment.Center;
            celltext2.VerticalAlignment = RadVerticalAlignment.Top;
            if (text != null && text != string.Empty)
            {
                XamlFormatProvider provider = new XamlFormatProvider();
                RadDocument doctext = provider.Import(text);
                DocumentFragment fragmenttext = new DocumentFragment(doctext);
                table.Document.CaretPosition.MoveToStartOfDocumentElement(celltext);
                editor.InsertFragment(fragmenttext);

            }
            // Unlike in InsertDoubleLinkTable, the two images here are independent, and either
            // path may be empty.
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage1);
            if (imagepath1 != null && imagepath1 != string.Empty)
            {
                FileInfo fileinfo = new FileInfo(imagepath1);
                using (Stream streamimage = fileinfo.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage1);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (image.Width > myResizeShape)
                    {
                        editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                    }
                }
            }
            if (imagepath2 != null && imagepath2 != string.Empty)
            {
                editor.Document.Selection.Clear();
                
                FileInfo fileinfo1 = new FileInfo(imagepath2);
                using (Stream streamimage = fileinfo1.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage2);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    // If imagepath1 was empty this is the only image and the count is 1. Otherwise
                    // it is the second, and Skip(1) picks it.
                    if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                }
            }
            return doctable;
        }

        /// <summary>
        /// Mirror of InsertTwoLinksOneText: the text fills row one's left cell with RowSpan 2 and
        /// the images go down the right column. The column widths stay 30% left and 70% right.
        /// </summary>
        private Table InsertOneTextTwolinks(string imagepath1, string imagepath2, string text)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(2, 2);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.LayoutMode = TableLayoutMode.Fixed;
            double width = table.Document.Sections.First.PageSize.Width - editor.Document.SectionDefaultPageMargin.Left - editor.Document.SectionDefaultPageMargin.Right;
            doctable.HorizontalAlignment = RadHorizontalAlignment.Center;
            doctable.PreferredWidth = new TableWidthUnit(width);
            doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.30));
            doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.7));
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            TableCell textcell1 = doctable.Rows.First.Cells.First();
            TableCell imagecell1 = doctable.Rows.First.Cells.Skip(1).First();
            TableCell textcell2 = doctable.Rows.Last.Cells.First();
            TableCell imagecell2 = doctable.Rows.Last.Cells.Skip(1).First();
            // The text cell spans both rows of the left column; textcell2 only gets its alignment.
            textcell1.RowSpan = 2;
            imagecell1.VerticalAlignment = RadVerticalAlignment.Center;
            imagecell1.TextAlignment = RadTextAlignment.Center;
            textcell1.VerticalAlignment = RadVerticalAlignment.Top;
            imagecell2.VerticalAlignment = RadVerticalAlignment.Center;
            imagecell2.TextAlignment = RadTextAlignment.Center;
            textcell2.VerticalAlignment = RadVerticalAlignment.Top;
            if (text != null && text != string.Empty)
            {
                XamlFormatProvider provider = new XamlFormatProvider();
                RadDocument doctext = provider.Import(text);
                DocumentFragment fragmenttext = new DocumentFragment(doctext);
                table.Document.CaretPosition.MoveToStartOfDocumentElement(textcell1);
                editor.InsertFragment(fragmenttext);

            }
            // The text is placed before either image, so both images are added after it.
            table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell1);
            if (imagepath1 != null && imagepath1 != string.Empty)
            {
                FileInfo fileinfo = new FileInfo(imagepath1);
                using (Stream streamimage = fileinfo.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell1);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    // The new image is picked by counting the images in the scratch document: a
                    // count of 1 means the first, any other count the second.
                    if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                }
            }
            if (imagepath2 != null && imagepath2 != string.Empty)
            {
                editor.Document.Selection.Clear();
                
                FileInfo fileinfo1 = new FileInfo(imagepath2);
                using (Stream streamimage = fileinfo1.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell2);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    // After this insert, a count of 1 means imagepath1 was empty; otherwise
                    // Skip(1) picks this image in the lower right cell.
                    editor.InsertInline(image);
                    if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                }
            }
            return doctable;
        }

        /// <summary>
        /// Builds a bordered 3x2 table: three images down the left 30% column, and the XAML text in
        /// row one's right cell spanning all three rows. textcell1 and textcell2 only receive their
        /// alignment.
        /// </summary>
        private Table InsertThreeLinksOneText(string imagepath1, string imagepath2, string imagepath3, string text)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(3, 2);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.LayoutMode = TableLayoutMode.Fixed;
            double width = table.Document.Sections.First.PageSize.Width - editor.Document.SectionDefaultPageMargin.Left - editor.Document.SectionDefaultPageMargin.Right;
            doctable.HorizontalAlignment = RadHorizontalAlignment.Center;
            doctable.PreferredWidth = new TableWidthUnit(width);
            doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.30));
            doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.7));
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            TableCell imagecell1 = doctable.Rows.First.Cells.First();
            TableCell celltext = doctable.Rows.First.Cells.Skip(1).First();
            TableCell imagecell2 = doctable.Rows.Skip(1).First().Cells.First();
            TableCell textcell1 = doctable.Rows.Skip(1).First().Cells.Skip(1).First();
            TableCell imagecell3 = doctable.Rows.Skip(2).First().Cells.First();
            TableCell textcell2 = doctable.Rows.Skip(2).First().Cells.Skip(1).First();
            // A RowSpan of 3 lets the text run beside all three images.
            celltext.RowSpan = 3;
            imagecell1.VerticalAlignment = RadVerticalAlignment.Center;
            imagecell1.TextAlignment = RadTextAlignment.Center;
            celltext.VerticalAlignment = RadVerticalAlignment.Top;
            imagecell2.VerticalAlignment = RadVerticalAlignment.Center;
            imagecell2.TextAlignment = RadTextAlignment.Center;
            textcell1.VerticalAlignment = RadVerticalAlignment.Top;
            imagecell3.VerticalAlignment = RadVerticalAlignment.Center;
            imagecell3.TextAlignment = RadTextAlignment.Center;
            textcell2.VerticalAlignment = RadVerticalAlignment.Top;
            if (text != null && text != string.Empty)
            {
                XamlFormatProvider provider = new XamlFormatProvider();
                RadDocument doctext = provider.Import(text);
                DocumentFragment fragmenttext = new DocumentFragment(doctext);
                table.Document.CaretPosition.MoveToStartOfDocumentElement(celltext);
                editor.InsertFragment(fragmenttext);

            }
            table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell1);
            if (imagepath1 != null && imagepath1 != string.Empty)
            {
                FileInfo fileinfo = new FileInfo(imagepath1);
                using (Stream streamimage = fileinfo.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell1);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (image.Width > myResizeShape)
                    {
                        editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                    }
                }
            }
            if (imagepath2 != null && imagepath2 != string.Empty)
            {
                editor.Document.Selection.Clear();

                FileInfo fileinfo1 = new FileInfo(imagepath2);
                using (Stream streamimage = fileinfo1.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell2);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    // The new image is found by count: 1 means it is the only image, 2 means the
                    // second, anything else the third. With imagepath1 empty and imagepath2 set,
                    // the count is 1 and the first ImageInline is this image.
                    if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else if(table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 2)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(2).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                }
            }
            // Example: with all three paths set the count is 3 and Skip(2) picks the third image.
            // With only imagepath1 and imagepath3 set the count is 2 and Skip(1) picks it, still
            // the image in row three.
            if (imagepath3 != null && imagepath3 != string.Empty)
            {
                editor.Document.Selection.Clear();

                FileInfo fileinfo1 = new FileInfo(imagepath3);
                using (Stream streamimage = fileinfo1.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell3);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 2)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(2).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                }
            }

            return doctable;
        }

        /// <summary>
        /// The text goes into the left cell of row one (RowSpan 3), and the images fill the right
        /// column. image1 goes in row one (imagecell1), image2 in row two (imagecell2), and image3
        /// in row three (imagecell3). textcell2 and textcell3 receive nothing.
        /// </summary>
        private Table InsertOneTextThreeLinks(string imagepath1, string imagepath2, string imagepath3, string text)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(3, 2);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.LayoutMode = TableLayoutMode.Fixed;
            double width = table.Document.Sections.First.PageSize.Width - editor.Document.SectionDefaultPageMargin.Left - editor.Document.SectionDefaultPageMargin.Right;
            doctable.HorizontalAlignment = RadHorizontalAlignment.Center;
            doctable.PreferredWidth = new TableWidthUnit(width);
            doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.30));
            doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.7));
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            TableCell textcell1 = doctable.Rows.First.Cells.First();
            TableCell imagecell1 = doctable.Rows.First.Cells.Skip(1).First();
            TableCell textcell2 = doctable.Rows.Skip(1).First().Cells.First();
            TableCell imagecell2 = doctable.Rows.Skip(1).First().Cells.Skip(1).First();
            TableCell textcell3 = doctable.Rows.Last.Cells.First();
            TableCell imagecell3 = doctable.Rows.Last.Cells.Skip(1).First();
            // Row one's left cell spans all three rows, so the text forms one block beside the
            // three images.
            textcell1.RowSpan = 3;
            imagecell1.VerticalAlignment = RadVerticalAlignment.Center;
            imagecell1.TextAlignment = RadTextAlignment.Center;
            textcell1.VerticalAlignment = RadVerticalAlignment.Top;
            imagecell2.VerticalAlignment = RadVerticalAlignment.Center;
            imagecell2.TextAlignment = RadTextAlignment.Center;
            textcell2.VerticalAlignment = RadVerticalAlignment.Top;
            imagecell3.VerticalAlignment = RadVerticalAlignment.Center;
            imagecell3.TextAlignment = RadTextAlignment.Center;
            textcell3.VerticalAlignment = RadVerticalAlignment.Top;
            if (text != null && text != string.Empty)
            {
                XamlFormatProvider provider = new XamlFormatProvider();
                RadDocument doctext = provider.Import(text);
                DocumentFragment fragmenttext = new DocumentFragment(doctext);
                table.Document.CaretPosition.MoveToStartOfDocumentElement(textcell1);
                editor.InsertFragment(fragmenttext);

            }
            table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell1);
            if (imagepath1 != null && imagepath1 != string.Empty)
            {
                FileInfo fileinfo = new FileInfo(imagepath1);
                using (Stream streamimage = fileinfo.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell1);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (image.Width > myResizeShape)
                    {
                        editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                    }
                }
            }
            // The caret moves to the next image cell whether or not that image exists; the move is
            // repeated inside the block before the insert.
            table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell2);
            if (imagepath2 != null && imagepath2 != string.Empty)
            {
                editor.Document.Selection.Clear();

                FileInfo fileinfo1 = new FileInfo(imagepath2);
                using (Stream streamimage = fileinfo1.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell2);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 2)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(2).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                }
            }
            // Same caret step for row three, then the third image is picked out by count as in
            // InsertThreeLinksOneText.
            table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell3);
            if (imagepath3 != null && imagepath3 != string.Empty)
            {
                editor.Document.Selection.Clear();

                FileInfo fileinfo1 = new FileInfo(imagepath3);
                using (Stream streamimage = fileinfo1.OpenRead())
                {
                    table.Document.CaretPosition.MoveToStartOfDocumentElement(imagecell3);
                    ImageInline image = new ImageInline(streamimage);
                    var myResizeShape = width * 0.28;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 2)
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                    else
                    {
                        if (image.Width > myResizeShape)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(2).FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                        }
                    }
                }
            }

            return doctable;
        }
        /// <summary>
        /// Inserts the file at path as an image at the editor's caret. The extension is passed with
        /// its leading dot, for example ".png", alongside the stream.
        /// </summary>
        private void InsertPicture(RadDocumentEditor editor, string path)
        {
            string extension = System.IO.Path.GetExtension(path);

            FileInfo fileinfo = new FileInfo(path);
            using (Stream streamimage = fileinfo.OpenRead())
            {
                editor.InsertImage(streamimage, extension);
            }
        }
        /// <summary>
        /// Returns null for a null or empty path, so every caller skips such a path instead of
        /// passing null to editor.InsertTable. Otherwise it returns a bordered one-cell table with
        /// the picture centered.
        /// </summary>
        private Table InsertPictureInTable(string path)
        {
            if(path == null || path == string.Empty)
            {
                return null;
            }
            // The scratch 1x1 table keeps its default width; only its border and the cell's
            // centering are set.
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(1, 1);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            double width = table.Document.Sections.First.PageSize.Width - editor.Document.SectionDefaultPageMargin.Left - editor.Document.SectionDefaultPageMargin.Right;
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            TableCell imageCell = doctable.Rows.First.Cells.First();
            imageCell.TextAlignment = RadTextAlignment.Center;
           
            table.Document.CaretPosition.MoveToStartOfDocumentElement(imageCell);
            if (path != null && path != string.Empty)
            {
                table.Document.Selection.Clear();
                FileInfo fileinfo = new FileInfo(path);
                using (Stream streamimage = fileinfo.OpenRead())
                {
                    ImageInline image = new ImageInline(streamimage);
                    // The cap is 92% of the usable width: 600 gives 552, so a 1200 x 800 image
                    // shrinks to 552 x 368, and anything up to 552 wide keeps its size.
                    var myResizeShape = width * 0.92;
                    var mydoubleShape = myResizeShape * image.Height / image.Width;
                    editor.InsertInline(image);
                    if (image.Width > myResizeShape)
                    {
                        editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                    }
                }
            }
            return doctable;
        }


        /// <summary>
        /// Loads the file at an absolute path or URI into a BitmapImage and copies it into a
        /// WriteableBitmap. A relative path makes the Uri constructor throw.
        /// </summary>
        private WriteableBitmap InsertPicture(string path)
        {
            BitmapImage sourceImage = new BitmapImage(new Uri(path, UriKind.Absolute));
            sourceImage.CreateOptions = BitmapCreateOptions.None;
            return new WriteableBitmap(sourceImage);
        }

        /// <summary>
        /// Round-trips a XAML string through the Telerik XAML provider: it is imported into a
        /// RadDocument and exported again, so the result is the provider's own XAML for the same
        /// content. Null or empty input gives an empty string.
        /// </summary>
        private string InsertText(string text)
        {
            if (text != null && text != string.Empty)
            {
                XamlFormatProvider provider = new XamlFormatProvider();
                RadDocument document = provider.Import(text);
                return provider.Export(document);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Inserts a page-break inline at the caret. Unlike the next-page section breaks used by
        /// the document builders, it does not start a new section.
        /// </summary>
        private void InsertPageBreak(RadDocumentEditor editor)
        {
            Break myBreak = new Break(BreakType.PageBreak);
            editor.InsertInline(myBreak);
        }

        /// <summary>
        /// Builds a bordered 1x2 reference table for media pages: an icon and a plain text label.
        /// imageposition 0 puts the icon in the left 30% cell, left-aligned, and the text in the
        /// right 70% cell, centered; 1 swaps cells and widths and right-aligns the icon.
        /// </summary>
        private Table Zaglavlje(string imagepath, string text, int imageposition)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(1, 2);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.LayoutMode = TableLayoutMode.Fixed;
            double width = table.Document.Sections.First.PageSize.Width - editor.Document.SectionDefaultPageMargin.Left - editor.Document.SectionDefaultPageMargin.Right;
            doctable.HorizontalAlignment = RadHorizontalAlignment.Center;
            doctable.PreferredWidth = new TableWidthUnit(width);
            doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.30));
            doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.7));
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            TableCell cellimage = doctable.Rows.First.Cells.First();
            TableCell celltext = doctable.Rows.First.Cells.Skip(1).First();
            cellimage.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage.TextAlignment = RadTextAlignment.Left;
            celltext.VerticalAlignment = RadVerticalAlignment.Center;
            celltext.TextAlignment = RadTextAlignment.Center;
            if (imageposition == 1)
            {
                celltext = doctable.Rows.First.Cells.First();
                cellimage = doctable.Rows.First.Cells.Skip(1).First();
                cellimage.VerticalAlignment = RadVerticalAlignment.Center;
                cellimage.TextAlignment = RadTextAlignment.Right;
                celltext.VerticalAlignment = RadVerticalAlignment.Center;
                celltext.TextAlignment = RadTextAlignment.Center;
                doctable.SetGridColumnWidth(0, new TableWidthUnit(width * 0.7));
                doctable.SetGridColumnWidth(1, new TableWidthUnit(width * 0.3));
            }
            table.Document.CaretPosition.MoveToStartOfDocumentElement(celltext);
                // The label is inserted as plain text, not XAML, since callers pass a file name or
                // address.
                editor.Insert(text);
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage);
            if (imagepath != null && imagepath != string.Empty)
            {
                // The icon is addressed by a relative URI under Images/, for example
                // Images/film.png.
                System.Uri res = new Uri("Images/" + imagepath, UriKind.Relative);
                ImageInline image = new ImageInline(res);
                // The same cap of 28% of the usable width as in InsertLinkTable; the height is
                // scaled by the same ratio.
                var myResizeShape = width * 0.28;
                var mydoubleShape = myResizeShape * image.Height / image.Width;
               editor.InsertInline(image);
                if (image.Width > myResizeShape)
                {
                    editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(myResizeShape, mydoubleShape));
                }
            }
            return doctable;
        }

        /// <summary>
        /// Builds a bordered 1x2 table with two images side by side, each cell centered and each
        /// image capped at half the table's preferred width.
        /// </summary>
        private Table InsertPicture2(string firstimage, string secondimage)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(1, 2);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            // The width comes from the new table's PreferredWidth rather than from the page; the
            // cast of Value needs that preferred width to be set.
            double width = (double)doctable.PreferredWidth.Value;
            // Example: a preferred width of 600 caps each image at 300, so a 900 x 600 image
            // becomes 300 x 200.
            double resizeimagewidth = width * 0.5;
            TableCell cellimage = doctable.Rows.First.Cells.First();
            TableCell cellimage2 = doctable.Rows.First.Cells.Skip(1).First();
            cellimage.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage.TextAlignment = RadTextAlignment.Center;
            cellimage2.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage2.TextAlignment = RadTextAlignment.Center;
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage);
            if (firstimage != null && firstimage != string.Empty)
            {
                FileInfo fileinfo = new FileInfo(firstimage);
                using (Stream streamimage = fileinfo.OpenRead())
                {
                    ImageInline image = new ImageInline(streamimage);
                editor.InsertInline(image);
                    if (image.Width > resizeimagewidth)
                    {
                        double doubleimageheight = resizeimagewidth * image.Height / image.Width;
                        editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(resizeimagewidth, doubleimageheight));
                    }
                }
               
            }
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage2);
            if (secondimage != null && secondimage != string.Empty)
            {
                FileInfo fileinfo1 = new FileInfo(secondimage);
                using (Stream streamimage1 = fileinfo1.OpenRead())
                {
                    ImageInline image = new ImageInline(streamimage1);
                editor.InsertInline(image);
                    if (image.Width > resizeimagewidth)
                    {
                        double doubleimageheight = resizeimagewidth * image.Height / image.Width;
                        // With the first image present the count is 2 and Skip(1) picks the second
                        // image; with the first path empty, the new image is the only one.
                        if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(resizeimagewidth, doubleimageheight));
                        }
                        else
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(resizeimagewidth, doubleimageheight));
                        }

                    }
                }
            }
            return doctable;
        }

        /// <summary>
        /// Builds a bordered 1x3 table with three images side by side, each capped at a third of
        /// the full page width, margins included.
        /// </summary>
        private Table InsertPicture3(string firstimage, string secondimage, string thirdimage)
        {
            RadDocument table = new RadDocument();
            RadDocumentEditor editor = new RadDocumentEditor(table);
            editor.InsertTable(1, 3);
            Table doctable = table.Document.EnumerateChildrenOfType<Table>().First();
            doctable.Borders = new TableBorders(new Border(BorderStyle.Single));
            // Example: a page width of 800 gives a cap of 264, so a 528 x 396 image becomes 264 x
            // 198.
            double width = table.Sections.First.PageSize.Width;
            TableCell cellimage = doctable.Rows.First.Cells.First();
            TableCell cellimage2 = doctable.Rows.First.Cells.Skip(1).First();
            TableCell cellimage3 = doctable.Rows.First.Cells.Skip(2).First();
            cellimage.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage.TextAlignment = RadTextAlignment.Center;
            cellimage2.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage2.TextAlignment = RadTextAlignment.Center;
            cellimage3.VerticalAlignment = RadVerticalAlignment.Center;
            cellimage3.TextAlignment = RadTextAlignment.Center;
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage);
           
            if (firstimage != null && firstimage != string.Empty)
            {
                FileInfo fileinfo = new FileInfo(firstimage);
                using (Stream filestream = fileinfo.OpenRead())
                {
                    ImageInline image = new ImageInline(filestream);
                    editor.InsertInline(image);
                    var itemsize = width * 0.33;
                    if (image.Width > itemsize)
                    {
                        var doubleimageheight = itemsize * image.Height / image.Width;
                        editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(itemsize, doubleimageheight));
                    }
                }
                
            }
            // Clears the selection left by the first image before moving to the middle cell; the
            // same is done again before the third cell.
            editor.Document.Selection.Clear();
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage2);
           
            if (secondimage != null && secondimage != string.Empty)
            {
                FileInfo fileinfo1 = new FileInfo(secondimage);
                using (Stream filestream = fileinfo1.OpenRead())
                {
                    ImageInline image = new ImageInline(filestream);
                    editor.InsertInline(image);
                    var itemsize = width * 0.33;
                    if (image.Width > itemsize)
                    {
                        var doubleimageheight = itemsize * image.Height / image.Width;
                        if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(itemsize, doubleimageheight));
                        }
                        else
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(itemsize, doubleimageheight));
                        }

                    }
                }
            }
            editor.Document.Selection.Clear();
            table.Document.CaretPosition.MoveToStartOfDocumentElement(cellimage3);
            if (thirdimage != null && thirdimage != string.Empty)
            {
                FileInfo fileinfo1 = new FileInfo(thirdimage);
                using (Stream filestream = fileinfo1.OpenRead())
                {
                    ImageInline image = new ImageInline(filestream);
                    editor.InsertInline(image);
                    
                    var itemsize = width * 0.33;
                    if (image.Width > itemsize)
                    {
                        var doubleimageheight = itemsize * image.Height / image.Width;
                        // With all three images set the count is 3 and Skip(2) picks the one just
                        // added. If one earlier path was empty the count is 2 and Skip(1) does.
                        if (table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 1)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().FirstOrDefault(), new Size(itemsize, doubleimageheight));
                        }
                        else if(table.Document.EnumerateChildrenOfType<ImageInline>().Count() == 2)
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(1).FirstOrDefault(), new Size(itemsize, doubleimageheight));
                        }
                        else
                        {
                            editor.ChangeImageSize(table.Document.EnumerateChildrenOfType<ImageInline>().Skip(2).FirstOrDefault(), new Size(itemsize, doubleimageheight));
                        }

                    }
                }
            }
            return doctable;
        }

        /// <summary>
        /// Opens a modeless AnalyzeWindow on the current MainBookViewModel. The main window owns
        /// it, so it stays above the main window.
        /// </summary>
        private void btnanalyze_Click(object sender, RoutedEventArgs e)
        {
            MainBookViewModel viewmodel = this.DataContext as MainBookViewModel;
            AnalyzeWindow wndAnalize = new AnalyzeWindow(viewmodel);
            wndAnalize.Owner = App.Current.MainWindow;
            wndAnalize.Show();
        }

    }
}
