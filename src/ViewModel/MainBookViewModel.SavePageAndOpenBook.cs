/*
 * Saves the selected page to an XML file the user picks, and, through a command, opens a book from
 * disk, first offering to save unsaved work. SavePageToDisk asks for a path, stores that path's
 * folder in the application settings, and writes one Page element whose children hold the page's
 * values, three nested control blocks and two repeated lists. OpenBookFromDisk uses Book, IsDirty
 * and IsTrial to decide whether to prompt. On Yes it saves through CreateBookXml before calling
 * OpenBook. Each path that opens a book sets IsBusy around OpenBook and then clears IsDirty.
 */
namespace Elrivik.ViewModel
{
    using Elrivik.PageTemplates;
    using Elrivik.Properties;
    using Microsoft.Win32;
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Xml;
    using Elrivik.View;
    using Elrivik.Resources;
    using System.Text;

    public partial class MainBookViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// The save dialog appears even when no page is selected. The null check comes only after
        /// the user confirms a path, so the no-page message is shown after the dialog closes.
        /// </summary>
        private void SavePageToDisk()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ".mbkp";
            saveFileDialog.Title = "Erstellt Lektionsdatei (.mbkp)";
            saveFileDialog.Filter = "Lektions-Dateien (.mbkp)|*.mbkp";
            // Only a non-empty stored folder is used as the starting folder; otherwise the dialog
            // picks its own.
            if (Settings.Default.DefaultPageFolder != string.Empty && Settings.Default.DefaultPageFolder != null)
            {
                saveFileDialog.InitialDirectory = Settings.Default.DefaultPageFolder;
            }
            if (SelectedPage != null)
            {
                // Fills in the page name as the suggested file name; with no page selected the
                // name field starts empty.
                saveFileDialog.FileName = SelectedPage.PageName;
            }
            // Only a confirmed path continues; Cancel leaves the settings and the disk unchanged.
            if ((bool)saveFileDialog.ShowDialog())
            {
                // The folder is saved before the page check, so it is remembered even when nothing
                // gets written. For example, choosing C:\Lessons\Intro.mbkp stores C:\Lessons, and
                // the next save dialog starts there.
                Settings.Default.DefaultPageFolder = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                Settings.Default.Save();
                // CloseOutput makes disposing the writer also close the file stream it opened.
                // Output is UTF-8 with four-space indentation.
                var settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "    ",
                    CloseOutput = true,
                    Encoding = Encoding.UTF8
                };

                // With no page selected no writer is made, so the chosen file is left untouched.
                using (var xmlWriter = SelectedPage == null ? null : XmlWriter.Create(saveFileDialog.FileName, settings))
                {
                    if (SelectedPage == null)
                    {
                        MessageBox.Show(Prevod.Message_NoSelectedPage);
                    }
                    else
                    {
                        // Write data
                        xmlWriter.WriteStartElement("Page");

                        // The element names and their order make up the written format. Booleans
                        // go through ToString, so they appear as "True" or "False".
                        xmlWriter.WriteElementString("PageName", SelectedPage.PageName.ToString());
                        xmlWriter.WriteElementString("PageId", SelectedPage.PageId.ToString());
                        xmlWriter.WriteElementString("IsHeaderVisible", SelectedPage.IsHeaderVisible.ToString());
                        xmlWriter.WriteElementString("IsFooterVisible", SelectedPage.IsFooterVisible.ToString());
                        xmlWriter.WriteElementString("IsHardPage", SelectedPage.IsHardPage.ToString());
                        xmlWriter.WriteElementString("PageColor", SelectedPage.PageColor.ToString());
                        // The page type string is written exactly as held, with no conversion.
                        xmlWriter.WriteElementString("Type", SelectedPage.PageType);

                        xmlWriter.WriteElementString("Header", SelectedPage.HeaderText);
                        xmlWriter.WriteElementString("Footer", SelectedPage.FooterText);

                        // RTF and plain text are written as element text. XmlWriter escapes
                        // characters such as < and & instead of nesting them as markup.
                        xmlWriter.WriteElementString("Rtf1", SelectedPage.Rtf1);
                        xmlWriter.WriteElementString("Rtf2", SelectedPage.Rtf2);
                        xmlWriter.WriteElementString("Rtf3", SelectedPage.Rtf3);

                        xmlWriter.WriteElementString("Text1", SelectedPage.Text1);
                        xmlWriter.WriteElementString("Text2", SelectedPage.Text2);
                        xmlWriter.WriteElementString("Text3", SelectedPage.Text3);

                        xmlWriter.WriteElementString("PdfPath", SelectedPage.PdfPath);

                        xmlWriter.WriteElementString("Youtube", SelectedPage.Youtube);
                        xmlWriter.WriteElementString("Video1", SelectedPage.Video1);


                        xmlWriter.WriteElementString("Image1", SelectedPage.Image1);
                        xmlWriter.WriteElementString("ImageText1", SelectedPage.ImageText1);
                        xmlWriter.WriteElementString("Image2", SelectedPage.Image2);
                        xmlWriter.WriteElementString("ImageText2", SelectedPage.ImageText2);
                        xmlWriter.WriteElementString("Image3", SelectedPage.Image3);
                        xmlWriter.WriteElementString("ImageText3", SelectedPage.ImageText3);
                        xmlWriter.WriteElementString("Image4", SelectedPage.Image4);
                        xmlWriter.WriteElementString("ImageText4", SelectedPage.ImageText4);
                        xmlWriter.WriteElementString("Image5", SelectedPage.Image5);
                        xmlWriter.WriteElementString("ImageText5", SelectedPage.ImageText5);
                        xmlWriter.WriteElementString("Image6", SelectedPage.Image6);
                        xmlWriter.WriteElementString("ImageText6", SelectedPage.ImageText6);
                        xmlWriter.WriteElementString("Image7", SelectedPage.Image7);
                        xmlWriter.WriteElementString("ImageText7", SelectedPage.ImageText7);
                        xmlWriter.WriteElementString("Image8", SelectedPage.Image8);
                        xmlWriter.WriteElementString("ImageText8", SelectedPage.ImageText8);
                        xmlWriter.WriteElementString("Image9", SelectedPage.Image9);
                        xmlWriter.WriteElementString("ImageText9", SelectedPage.ImageText9);

                        // Each control block stores its chosen action as the ActionId number
                        // rather than the action itself, so SelectedAction must be set on all
                        // three controls. WriteEndElement closes the block, so the next block
                        // becomes its sibling under Page.
                        xmlWriter.WriteStartElement("MMControl1");
                        xmlWriter.WriteElementString("Action", SelectedPage.MMControl1.SelectedAction.ActionId.ToString());
                        xmlWriter.WriteElementString("ImagePath", SelectedPage.MMControl1.ImagePath);
                        xmlWriter.WriteElementString("FileToPlay", SelectedPage.MMControl1.FileToPlayPath);
                        xmlWriter.WriteElementString("InfoText", SelectedPage.MMControl1.InfoText);
                        xmlWriter.WriteElementString("TaskText", SelectedPage.MMControl1.TaskText);
                        xmlWriter.WriteElementString("IsTaskVisible", SelectedPage.MMControl1.IsTaskVisible.ToString());
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("MMControl2");
                        xmlWriter.WriteElementString("Action", SelectedPage.MMControl2.SelectedAction.ActionId.ToString());
                        xmlWriter.WriteElementString("ImagePath", SelectedPage.MMControl2.ImagePath);
                        xmlWriter.WriteElementString("FileToPlay", SelectedPage.MMControl2.FileToPlayPath);
                        xmlWriter.WriteElementString("InfoText", SelectedPage.MMControl2.InfoText);
                        xmlWriter.WriteElementString("TaskText", SelectedPage.MMControl2.TaskText);
                        xmlWriter.WriteElementString("IsTaskVisible", SelectedPage.MMControl2.IsTaskVisible.ToString());
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("MMControl3");
                        xmlWriter.WriteElementString("Action", SelectedPage.MMControl3.SelectedAction.ActionId.ToString());
                        xmlWriter.WriteElementString("ImagePath", SelectedPage.MMControl3.ImagePath);
                        xmlWriter.WriteElementString("FileToPlay", SelectedPage.MMControl3.FileToPlayPath);
                        xmlWriter.WriteElementString("InfoText", SelectedPage.MMControl3.InfoText);
                        xmlWriter.WriteElementString("TaskText", SelectedPage.MMControl3.TaskText);
                        xmlWriter.WriteElementString("IsTaskVisible", SelectedPage.MMControl3.IsTaskVisible.ToString());
                        xmlWriter.WriteEndElement();

                        // The wrapper is written even for an empty list, which gives an empty
                        // TTFiles element.
                        xmlWriter.WriteStartElement("TTFiles");

                        foreach (var f in SelectedPage.TTFiles)
                        {
                            xmlWriter.WriteStartElement("TTFile");
                            xmlWriter.WriteElementString("IsInternetLink", f.IsInternetLink.ToString());
                            // OrderNo is written as a string, unlike Minute below, which is
                            // converted with ToString.
                            xmlWriter.WriteElementString("OrderNo", f.OrderNo);
                            xmlWriter.WriteElementString("Description", f.Description);
                            xmlWriter.WriteElementString("CopyrightNotes", f.CopyrightNotes);
                            xmlWriter.WriteElementString("FilePath", f.FilePath);
                            xmlWriter.WriteElementString("RelativeFilePath", f.RelativeFilePath);
                            xmlWriter.WriteElementString("Comment", f.Comment);
                            xmlWriter.WriteEndElement();
                        }
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("TTDetails");

                        foreach (var dt in SelectedPage.TTDetails)
                        {
                            xmlWriter.WriteStartElement("TTDetail");
                            xmlWriter.WriteElementString("Minute", dt.Minute.ToString());
                            xmlWriter.WriteElementString("Name", dt.Name);
                            xmlWriter.WriteElementString("Comment", dt.Comment);
                            xmlWriter.WriteEndElement();
                        }
                        xmlWriter.WriteEndElement();

                        // Closes the Page root element. Flush pushes buffered output, and leaving
                        // the using block disposes the writer, which also closes the file.
                        xmlWriter.WriteEndElement();

                        xmlWriter.Flush();
                    } //kraj else
                } //kraj using
            }
        } //kraj metode SavePageToDisk


        /// <summary>
        /// Komanda za otvaranje knjige sa diska
        /// </summary>
        public ICommand OpenBookFromDiskCommand
        {
            // The command is created on the first read and kept in the field, so every binding
            // gets the same instance.
            get { return _openBookFromDisk ?? (_openBookFromDisk = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(() => OpenBookFromDisk())); }
        }

        /// <summary>
        /// Without a loaded book it opens at once. With a book it prompts only when there are
        /// unsaved changes and the session is not a trial. Otherwise it opens directly and also
        /// clears each page's dirty flag.
        /// </summary>
        private void OpenBookFromDisk()
        {
            if (Book != null)
            {

                // In a trial session with changes, the prompt is skipped and the else branch below
                // opens the book, dropping the changes.
                if (IsDirty && !IsTrial)
                {
                    // Cancel, or closing the box, leaves the current book open and unchanged.
                    MessageBoxResult mbr = MessageBox.Show(Prevod.Message_SaveMBKX, Prevod.Upozorenje, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, MessageBoxResult.OK);
                    if (mbr != MessageBoxResult.Cancel)
                    {
                        if (mbr == MessageBoxResult.No)
                        {
                            // No discards the unsaved changes and opens without saving.
                            IsBusy = true;
                            OpenBook();
                            IsBusy = false;
                            IsDirty = false;
                        }
                        else if (mbr == MessageBoxResult.Yes)
                        {
                            // Yes asks where to save the current book, suggesting its name and the
                            // last lectures folder.
                            var bookSave = new SaveFileDialog();
                            bookSave.DefaultExt = ".mbk";
                            bookSave.Title = Prevod.SFD_MBK_Title;
                            bookSave.Filter = Prevod.SFD_MBK_Filter;
                            bookSave.FileName = Book.BookName;

                            if (Settings.Default.DefaultLecturesFolder != string.Empty && Settings.Default.DefaultLecturesFolder != null)
                            {
                                bookSave.InitialDirectory = Settings.Default.DefaultLecturesFolder;
                            }
                            // If this save dialog is cancelled, no book is opened and IsDirty
                            // stays set.
                            if ((bool)bookSave.ShowDialog())
                            {
                                Settings.Default.DefaultLecturesFolder = System.IO.Path.GetDirectoryName(bookSave.FileName);
                                Settings.Default.Save();
                                IsBusy = true;
                                try
                                {
                                    // Saving comes first. If CreateBookXml throws, OpenBook is not
                                    // reached, so the current book and its dirty flags stay as
                                    // they were.
                                    this.CreateBookXml(bookSave.FileName);
                                    IsBusy = true;
                                    OpenBook();
                                    IsBusy = false;
                                    IsDirty = false;

                                    // Clears IsPageDirty on each page of Book as it stands after
                                    // OpenBook.
                                    foreach (var pag in Book.Pages)
                                    {
                                        pag.IsPageDirty = false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure from saving or opening shows a localized error
                                    // window owned by the main window, then a second box with the
                                    // full exception text.
                                    IsBusy = false;
                                    ErrorWindow errormsg = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaSnimim);
                                    errormsg.Owner = Application.Current.MainWindow;
                                    errormsg.ShowDialog();
                                    MessageBox.Show(ex.ToString());
                                }
                                finally
                                {
                                    // Resets the busy flag on every exit from the try, including
                                    // after the error windows close.
                                    IsBusy = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached with a clean book or in a trial session. The page dirty flags are
                    // cleared after the load.
                    IsBusy = true;
                    OpenBook();
                    IsDirty = false;
                    IsBusy = false;
                    foreach (var pag in Book.Pages)
                    {
                        pag.IsPageDirty = false;
                    }
                }
                // Resets the busy flag after every branch, including Cancel and a cancelled save
                // dialog.
                IsBusy = false;
            }
            else
            {
                // With no book loaded there is nothing to save, so the book opens without any
                // prompt.
                IsBusy = true;
                OpenBook();
                IsBusy = false;
                IsDirty = false;
            }
        }
    }
}
