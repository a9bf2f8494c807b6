/*
 * Code-behind for a page template that pairs a rich text box with a file link. When richTextBox3
 * gains focus, it installs a CustomMenuBuilder on the box's context menu and, if an AddEditBook
 * window hosts the page, points that window's ribbon at the box's commands. A double-click or
 * button launches the path in txtfilename through Process.Start, and any failure opens an
 * ErrorWindow. The choose and delete buttons set FilePath on the TTFile bound to the clicked
 * button, and the delete button also marks the book dirty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Elrivik.Commands;
using Elrivik.Model;
using Elrivik.Resources;
using Elrivik.View;
using Elrivik.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.RichTextBoxUI;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_TTFile_1.xaml
    /// </summary>
    public partial class UC_TTFile_1 : UserControl
    {
        public UC_TTFile_1()
        {
            this.InitializeComponent();

            // The handler runs on every focus, so the menu builder and ribbon binding are set
            // again each time rather than once at load.
            this.richTextBox3.GotFocus += new RoutedEventHandler(richTextBox3_GotFocus);
            this.Loaded += new RoutedEventHandler(UC_TTFile_1_Loaded);
        }

        void richTextBox3_GotFocus(object sender, RoutedEventArgs e)
        {
            // The explicit cast requires the box's ContextMenu to be Telerik's RichTextBoxUI
            // ContextMenu; any other type throws InvalidCastException here.
            var contextMenu = (Telerik.Windows.Controls.RichTextBoxUI.ContextMenu)this.richTextBox3.ContextMenu;

            contextMenu.ContentBuilder =
                new CustomMenuBuilder(this.richTextBox3);

            // Ribbon commands follow whichever box last took focus; outside an AddEditBook the
            // lookup returns null and the ribbon is left alone.
            var addEditBook = FindParent<AddEditBook>(this);
            if (addEditBook != null)
            {
                addEditBook.ribon.DataContext = (sender as RadRichTextBox).Commands;
            }
        }

        /// <summary>
        /// Walks up the visual tree recursively and returns the nearest ancestor of type T, or null
        /// at the root; the child itself is never tested. Example: box inside Grid inside
        /// AddEditBook: Grid fails the cast, so it recurses and returns AddEditBook.
        /// </summary>
        public static T FindParent<T>(DependencyObject child)

            where T : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            if (parentObject == null)
                return null;

            T parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return FindParent<T>(parentObject);
        }

        private void UC_TTFile_1_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Unlike RadButton_Click there is no empty check here, so an empty path still reaches
        /// Process.Start; any exception it throws shows the same ErrorWindow.
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var DirZaPokretanje = txtfilename.Text.ToString();
                System.Diagnostics.Process.Start(DirZaPokretanje);
            }
            catch (Exception) { new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl) { Owner = App.Current.MainWindow }.ShowDialog(); }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Empty text returns silently, with no error window.
            if (txtfilename.Text.ToString() == string.Empty) return;
            try
            {
                var DirZaPokretanje = txtfilename.Text.ToString();
                System.Diagnostics.Process.Start(DirZaPokretanje);
            }
            catch (Exception) { new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl) { Owner = App.Current.MainWindow }.ShowDialog(); }
        }

        private void buttonChooseFile_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // The DataContext should be a TTFile; the try below covers only the FilePath
            // assignment.
            TTFile ttFile = button.DataContext as TTFile;
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = Prevod.OFD_Filter_ApsolutnoSve;

            // ShowDialog returns a nullable bool, and Cancel gives false, so the path is left
            // unchanged.
            if (fileDialog.ShowDialog() == true)
            {
                try
                {
                    ttFile.FilePath = fileDialog.FileName;
                }
                catch (Exception) { new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaOtvorimFajl) { Owner = App.Current.MainWindow }.ShowDialog(); }
            }
        }

        private void buttonDeleteFile_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            TTFile ttFile = button.DataContext as TTFile;

            try
            {
                // An empty string, not null, means no file. The dirty message is sent only if this
                // assignment succeeds, and reaches MainBookViewModel recipients only.
                ttFile.FilePath = "";
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
            catch (Exception) { new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaObrisemFajl) { Owner = App.Current.MainWindow }.ShowDialog(); }
        }
    }
}
