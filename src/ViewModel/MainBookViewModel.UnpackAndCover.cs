/*
 * Saves the open book as an indented UTF-8 XML file and handles the cover-image commands, book
 * renumbering, the title check and opening a packed book archive. When it writes the XML, most
 * book metadata goes through Kripto.Crypt first. Local media paths are rebased onto the XML file's
 * folder by file name, so the written book points at copies beside it. OpenFileFromEsbx extracts
 * an archive into a new folder under the local application data Temp folder and hands its
 * index.mbk file to OpenBookEsbx. The cover image is the path kept in Book.Reserved1, which the
 * load, delete and show commands set, clear and open.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Input;
using GalaSoft.MvvmLight.CommandWpf;
using System.ComponentModel;
using Elrivik.PageTemplates;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;
using MbmApi;
using Elrivik.Model;
using System.Xml;
using Elrivik.View;
using System.Reflection;
using System.Diagnostics;
using Ionic.Zip;
using DeployLX.Licensing.v4;
using Ionic.Zlib;
using Elrivik.Resources;
using Elrivik.Properties;

namespace Elrivik.ViewModel
{
    public partial class MainBookViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        #region Functions

        /// <summary>
        /// Writes the whole book, with its pages and their controls, files and timetable rows, to
        /// xmlfilename. Every rebased media path is built from the folder of that file, so the XML
        /// and its media are expected to sit side by side.
        /// </summary>
        private void CreateBookXmlWithUnpackFolderPath(string xmlfilename)
        {
            // The license is looked up only when the developer id is exactly empty; a null id
            // skips this block. DontShowForms asks for validation without showing any window. If
            // there is no license, NoLicenseException is swallowed and the developer fields are
            // written as they are.
            if (Book.DeveloperId == string.Empty)
            {
                try
                {
                    LicenseValidationRequestInfo info = new LicenseValidationRequestInfo();
                    info.DontShowForms = true;
                    SecureLicense license = SecureLicenseManager.Validate(this, null, info);
                    Book.DeveloperId = license.SerialNumber;
                    Book.DeveloperName = license.Username + ", " + license.Organization;
                }
                catch (NoLicenseException)
                {
                }
            }
            // The folder every UnpackedPath call below rebases onto.
            string folderpath = Path.GetDirectoryName(xmlfilename);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "    ";
            settings.CloseOutput = true;
            settings.Encoding = Encoding.UTF8;
            using (XmlWriter writer = XmlWriter.Create(xmlfilename, settings))
            {
                writer.WriteStartElement("Book");
                // Identity, user, password and flag fields are written through Kripto.Crypt.
                // Layout, colour, version, the Reserved slots and all page content are written as
                // plain text.
                writer.WriteElementString("BookName", Kripto.Crypt(Book.BookName));
                writer.WriteElementString("BookId", Kripto.Crypt(Book.BookId));
                // The creation stamp is set only when the book has none yet, using the current
                // culture's date format.
                if (string.IsNullOrEmpty(Book.Created))
                    Book.Created = DateTime.Now.ToString();
                writer.WriteElementString("BookCreated", Kripto.Crypt(Book.Created));
                writer.WriteElementString("BookDescription", Kripto.Crypt(Book.Description));
                writer.WriteElementString("BookEndUserId", Kripto.Crypt(Book.EndUserId));
                writer.WriteElementString("BookDeveloperId", Kripto.Crypt(Book.DeveloperId));
                // The version stamp is overwritten on every save with the running assembly's
                // version, so a book re-saved here always records this program's version.
                Book.Programversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                writer.WriteElementString("Programversion", Book.Programversion);
                writer.WriteElementString("DeveloperName", Kripto.Crypt(Book.DeveloperName));
                writer.WriteElementString("UserName", Kripto.Crypt(Book.UserName));
                writer.WriteElementString("UserMail", Kripto.Crypt(Book.UserMail));
                writer.WriteElementString("FreeToPlay", Kripto.Crypt(Book.FreeToPlay.ToString()));
                writer.WriteElementString("FreeToEdit", Kripto.Crypt(Book.FreeToEdit.ToString()));
                writer.WriteElementString("PlayPassword", Kripto.Crypt(Book.PlayPassword));
                writer.WriteElementString("EditPassword", Kripto.Crypt(Book.EditPassword));
                writer.WriteElementString("Layout", Book.Layout);
                writer.WriteElementString("AuthorName", Kripto.Crypt(Book.AuthorName));
                writer.WriteElementString("CoverPageColor", Book.CoverPageColor.ToString());
                // Reserved1 holds the cover image path, so it is rebased like the other media;
                // Reserved2 to Reserved7 are copied unchanged.
                writer.WriteElementString("Reserved1", UnpackedPath(folderpath, Book.Reserved1));
                writer.WriteElementString("Reserved2", Book.Reserved2);
                writer.WriteElementString("Reserved3", Book.Reserved3);
                writer.WriteElementString("Reserved4", Book.Reserved4);
                writer.WriteElementString("Reserved5", Book.Reserved5);
                writer.WriteElementString("Reserved6", Book.Reserved6);
                writer.WriteElementString("Reserved7", Book.Reserved7);

                writer.WriteStartElement("Pages");
                foreach (TemplateBookPage p in Book.Pages)
                {
                    writer.WriteStartElement("Page");
                    writer.WriteElementString("PageName", p.PageName.ToString());
                    writer.WriteElementString("PageId", p.PageId.ToString());
                    writer.WriteElementString("IsHeaderVisible", p.IsHeaderVisible.ToString());
                    writer.WriteElementString("IsFooterVisible", p.IsFooterVisible.ToString());
                    writer.WriteElementString("IsHardPage", p.IsHardPage.ToString());
                    writer.WriteElementString("PageColor", p.PageColor.ToString());
                    writer.WriteElementString("Type", p.PageType);
                    writer.WriteElementString("Header", p.HeaderText);
                    writer.WriteElementString("Footer", p.FooterText);
                    writer.WriteElementString("Rtf1", p.Rtf1);
                    writer.WriteElementString("Rtf2", p.Rtf2);
                    writer.WriteElementString("Rtf3", p.Rtf3);
                    writer.WriteElementString("Text1", p.Text1);
                    writer.WriteElementString("Text2", p.Text2);
                    writer.WriteElementString("Text3", p.Text3);

                    writer.WriteElementString("PdfPath", UnpackedPath(folderpath, p.PdfPath));
                    writer.WriteElementString("Youtube", p.Youtube);
                    writer.WriteElementString("Video1", UnpackedPath(folderpath, p.Video1));
                    writer.WriteElementString("Image1", UnpackedPath(folderpath, p.Image1));
                    writer.WriteElementString("ImageText1", p.ImageText1);
                    writer.WriteElementString("Image2", UnpackedPath(folderpath, p.Image2));
                    writer.WriteElementString("ImageText2", p.ImageText2);
                    // Image3 to Image9 and their captions are written only when Image3 is not
                    // null, so pages without those slots carry no such elements.
                    if (p.Image3 != null)
                    {
                        writer.WriteElementString("Image3", UnpackedPath(folderpath, p.Image3));
                        writer.WriteElementString("ImageText3", p.ImageText3);
                        writer.WriteElementString("Image4", UnpackedPath(folderpath, p.Image4));
                        writer.WriteElementString("ImageText4", p.ImageText4);
                        writer.WriteElementString("Image5", UnpackedPath(folderpath, p.Image5));
                        writer.WriteElementString("ImageText5", p.ImageText5);
                        writer.WriteElementString("Image6", UnpackedPath(folderpath, p.Image6));
                        writer.WriteElementString("ImageText6", p.ImageText6);
                        writer.WriteElementString("Image7", UnpackedPath(folderpath, p.Image7));
                        writer.WriteElementString("ImageText7", p.ImageText7);
                        writer.WriteElementString("Image8", UnpackedPath(folderpath, p.Image8));
                        writer.WriteElementString("ImageText8", p.ImageText8);
                        writer.WriteElementString("Image9", UnpackedPath(folderpath, p.Image9));
                        writer.WriteElementString("ImageText9", p.ImageText9);

                    }

                    writer.WriteStartElement("MMControl1");
                    // The action id decides below whether the file path is rebased or kept.
                    writer.WriteElementString("Action", p.MMControl1.SelectedAction.ActionId.ToString());
                    writer.WriteElementString("ImagePath", UnpackedPath(folderpath, p.MMControl1.ImagePath));
                    if (p.MMControl1.SelectedAction.ActionId == 2)
                    {
                        //   PlayAvMovieStandard - Ako je 2 nema kopiranja fajla u radni folder.
                        writer.WriteElementString("FileToPlay", p.MMControl1.FileToPlayPath);
                    }
                    else
                    {
                        // For every other action id the file to play is rebased; for example
                        // C:\media\clip.mp4 with folder D:\book becomes D:\book\clip.mp4.
                        writer.WriteElementString("FileToPlay", UnpackedPath(folderpath, p.MMControl1.FileToPlayPath));
                    }
                    writer.WriteElementString("InfoText", p.MMControl1.InfoText);
                    writer.WriteElementString("TaskText", p.MMControl1.TaskText);
                    writer.WriteElementString("IsTaskVisible", p.MMControl1.IsTaskVisible.ToString());

                    // Closes MMControl1; the next two controls follow the same layout and the same
                    // rule for action id 2.
                    writer.WriteEndElement();

                    writer.WriteStartElement("MMControl2");
                    writer.WriteElementString("Action", p.MMControl2.SelectedAction.ActionId.ToString());
                    writer.WriteElementString("ImagePath", UnpackedPath(folderpath, p.MMControl2.ImagePath));
                    if (p.MMControl2.SelectedAction.ActionId == 2)
                    {
                        writer.WriteElementString("FileToPlay", p.MMControl2.FileToPlayPath);
                    }
                    else
                    {
                        writer.WriteElementString("FileToPlay", UnpackedPath(folderpath, p.MMControl2.FileToPlayPath));
                    }
                    writer.WriteElementString("InfoText", p.MMControl2.InfoText);
                    writer.WriteElementString("TaskText", p.MMControl2.TaskText);
                    writer.WriteElementString("IsTaskVisible", p.MMControl2.IsTaskVisible.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("MMControl3");
                    writer.WriteElementString("Action", p.MMControl3.SelectedAction.ActionId.ToString());
                    writer.WriteElementString("ImagePath", UnpackedPath(folderpath, p.MMControl3.ImagePath));
                    if (p.MMControl3.SelectedAction.ActionId == 2)
                    {
                        writer.WriteElementString("FileToPlay", p.MMControl3.FileToPlayPath);
                    }
                    else
                    {
                        writer.WriteElementString("FileToPlay", UnpackedPath(folderpath, p.MMControl3.FileToPlayPath));
                    }
                    writer.WriteElementString("InfoText", p.MMControl3.InfoText);
                    writer.WriteElementString("TaskText", p.MMControl3.TaskText);
                    writer.WriteElementString("IsTaskVisible", p.MMControl3.IsTaskVisible.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("TTFiles");
                    foreach (TTFile tf in p.TTFiles)
                    {
                        writer.WriteStartElement("TTFile");
                        writer.WriteElementString("IsInternetLink", tf.IsInternetLink.ToString());
                        writer.WriteElementString("OrderNo", tf.OrderNo);
                        writer.WriteElementString("Description", tf.Description);
                        writer.WriteElementString("CopyrightNotes", tf.CopyrightNotes);
                        // An internet link is written as given, since it is not a file path to
                        // rebase.
                        if (tf.IsInternetLink)
                        {
                            writer.WriteElementString("FilePath", tf.FilePath);

                        }
                        else
                        {
                            writer.WriteElementString("FilePath", UnpackedPath(folderpath, tf.FilePath));
                        }
                        writer.WriteElementString("RelativeFilePath", tf.RelativeFilePath);
                        writer.WriteElementString("Comment", tf.Comment);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("TTDetails");
                    // Each timetable row keeps its minute, name and comment; nothing here is
                    // encrypted or rebased.
                    foreach (TTableDetail ttd in p.TTDetails)
                    {
                        writer.WriteStartElement("TTDetail");
                        writer.WriteElementString("Minute", ttd.Minute.ToString());
                        writer.WriteElementString("Name", ttd.Name);
                        writer.WriteElementString("Comment", ttd.Comment);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    // Closes the Page element opened for this page.
                    writer.WriteEndElement();

                }

                // Closes the Pages element.
                writer.WriteEndElement();
                writer.Flush();
            }
        }

        /// <summary>
        /// Rebases a media path onto the folder by its file name. An empty path stays empty, so an
        /// unused slot does not become the folder itself; null still makes Path.Combine throw.
        /// </summary>
        private static string UnpackedPath(string folderpath, string path)
        {
            return path == string.Empty ? path : Path.Combine(folderpath, Path.GetFileName(path));
        }
        #endregion


        #region Commands

        /// <summary>
        /// Gets the LoadCoverImageCommand.
        /// </summary>
        public ICommand LoadCoverImageCommand
        {
            // The command is created on first access and cached in its field, so every caller
            // binds to the same instance.
            get
            {
                if (_loadCoverImageCommand == null)
                {
                    _loadCoverImageCommand = new RelayCommand(
                        () => LoadCoverImage());
                }

                return _loadCoverImageCommand;
            }
        }

        /// <summary>
        /// Lets the user pick a cover image and stores its full path in Book.Reserved1. The path is
        /// rebased only later, when the book XML is written.
        /// </summary>
        private void LoadCoverImage()
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = Prevod.OFD_FilterSlike;
            // The last used image folder opens first, if one was saved.
            if (Settings.Default.DefaultImagesFolder != string.Empty && Settings.Default.DefaultImagesFolder != null)
            {
                of.InitialDirectory = Settings.Default.DefaultImagesFolder;
            }
            bool? back = of.ShowDialog();
            if (back == true)
            {
                // The picked file's folder is saved to the user settings at once, before it is
                // assigned, so it is remembered even if the assignment below fails.
                Settings.Default.DefaultImagesFolder = System.IO.Path.GetDirectoryName(of.FileName);
                Settings.Default.Save();

                try
                {
                    Book.Reserved1 = of.FileName;
                }
                catch (Exception)
                {
                    // Any exception while setting Reserved1 shows a message instead of leaving
                    // this method.
                    MessageBox.Show(Prevod.Message_NeMoguDaUcitamSliku);
                }
            }
        }

        /// <summary>
        /// Gets the DeleteCoverImageCommand.
        /// </summary>
        public ICommand DeleteCoverImageCommand
        {
            get
            {
                if (_deleteCoverImageCommand == null)
                {
                    _deleteCoverImageCommand = new RelayCommand(
                        () => DeleteCoverImage());
                }

                return _deleteCoverImageCommand;
            }
        }

        /// <summary>
        /// Clears the cover by setting Reserved1 to empty. UnpackedPath then leaves it empty, and
        /// CanShowCoverImage turns false.
        /// </summary>
        private void DeleteCoverImage()
        {
            try
            {
                Book.Reserved1 = string.Empty;
            }
            catch (Exception)
            {
                MessageBox.Show(Prevod.Message_NeMoguDaUcitamSliku);
            }
        }

        /// <summary>
        /// Gets the ShowCoverImageCommand.
        /// </summary>
        public ICommand ShowCoverImageCommand
        {
            get
            {
                if (_showCoverImageCommand == null)
                {
                    // Unlike the load and delete commands, this one has a can-execute check, so a
                    // bound control is enabled only when there is a cover to show.
                    _showCoverImageCommand = new RelayCommand(
                        () => ShowCoverImage(),
                        () => CanShowCoverImage());
                }

                return _showCoverImageCommand;
            }
        }

        /// <summary>
        /// True only when a book is loaded and Reserved1 is neither null nor empty. Any exception
        /// counts as false, so this check never throws to the binding.
        /// </summary>
        private bool CanShowCoverImage()
        {
            try
            {
                if (Book != null)
                {
                    if (Book.Reserved1 != string.Empty && Book.Reserved1 != null)
                        return true;
                    else return false;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        private void ShowCoverImage()
        {
            // Reads the cover path at call time, not when the command was built.
            string filename = Book.Reserved1;
            try
            {
                // Only the image types the cover dialog offers (Prevod.OFD_FilterSlike) are opened,
                // so a book cannot name a program or script here as its cover.
                if (filename != string.Empty && filename != null && new[] { ".jpg", ".jpeg", ".png", ".bmp", ".gif" }.Contains(Path.GetExtension(filename).ToLowerInvariant()))
                {
                    // Hands the file to the shell, which opens it in the default viewer for its
                    // type. A missing file or a failed start is swallowed by the empty catch.
                    Process.Start(filename);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Renumeruje listu stranica i resetuje property IsDirty u false.
        /// </summary>
        private void Renumber()
        {
            // Numbers run from 1 in list order; for three pages the first gets 1, the second 2,
            // the third 3.
            foreach (TemplateBookPage page in Book.Pages)
            {
                page.PageNumber = Book.Pages.IndexOf(page) + 1;
            }
            // Marks the book as not dirty right after the numbering.
            IsDirty = false;
        }



        /// <summary>
        /// Guards actions that need a book title. With a null or empty BookName it shows a modal
        /// info window owned by the main window and returns false; otherwise it returns true and
        /// shows nothing.
        /// </summary>
        private bool ProveraImenaKnjige()
        {
            if (Book.BookName == null || Book.BookName == string.Empty)
            {
                InfoWindow iw = new InfoWindow(Prevod.Info,
                    Prevod.Message_KnjigaMoraImatiNaslov);
                iw.Owner = App.Current.MainWindow;
                iw.ShowDialog();
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Extracts a packed book into a new temporary folder and opens it. That folder is also
        /// kept in odakleraspakuje and the index path in indexfilepath, so other members can reach
        /// the unpacked files later.
        /// </summary>
        private void OpenFileFromEsbx(string filename)
        {
            using (ZipFile zip = ZipFile.Read(filename))
            {
                // Entry names may be read as Unicode, so names outside the default code page come
                // through intact.
                zip.UseUnicodeAsNecessary = true;
                Collection<string> fajlovi = new Collection<string>();
                // The root is the Temp folder under the user's local application data, created
                // when it is missing.
                string toRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                toRoot = Path.Combine(toRoot, "Temp");
                bool exists = Directory.Exists(toRoot);
                if (!exists)
                {
                    Directory.CreateDirectory(toRoot);
                }
                // The folder name gets the current time as a file time, so each open unpacks into
                // a fresh folder and never over an earlier one.
                string folderName = @"MBMTemp_" + DateTime.Now.ToFileTime().ToString();
                odakleraspakuje = Path.Combine(toRoot, folderName);
                bool exists2 = Directory.Exists(Path.Combine(toRoot, folderName));
                if (!exists2)
                {
                    Directory.CreateDirectory(Path.Combine(toRoot, folderName));
                }
                // From here on folderName holds the full path of the new folder, not just its
                // name.
                folderName = Path.Combine(Path.Combine(new string[] { Path.Combine(toRoot, folderName) }));
                try
                {
                    foreach (ZipEntry entry in zip)
                    {
                        // The list of seen names means an entry name that occurs twice in the
                        // archive is extracted only at its first occurrence.
                        if (!fajlovi.Contains(entry.FileName))
                        {
                            fajlovi.Add(entry.FileName);
                            // An entry whose resolved path would fall outside the new folder is
                            // skipped, and the rest of the archive is still extracted.
                            if (!IsInsideFolder(folderName, entry.FileName))
                            {
                                continue;
                            }
                            // Each entry is extracted with a fixed password into the new folder.
                            entry.ExtractWithPassword(folderName, "ZIP_PASSWORD_PLACEHOLDER");
                        }
                    }
                    // The archive must contain index.mbk at its root; if it is missing,
                    // OpenBookEsbx fails inside this try.
                    indexfilepath = Path.Combine(folderName, "index.mbk");
                    OpenBookEsbx(indexfilepath, folderName);
                }
                catch (Exception ex)
                {
                    // A failed extract or open shows a translated message and then the full
                    // exception text in a second box.
                    MessageBox.Show(Prevod.Message_MBKX_NeMoguDaOtvorim, Prevod.Greska);
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    #region Licenca. Proveravanje da li je licenciran program.
                    // Runs whether or not the open succeeded. An existing license file clears the
                    // trial flag, and nothing here ever sets it back to true.
                    if (Kripto.LicenseFileExist())
                    {
                        IsTrial = false;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Decides whether an archive entry resolves to a path inside baseFolder. Both paths are
        /// made full, and a separator is added to the root so that a sibling folder whose name
        /// begins with the same characters does not match. For example, with base C:\T\X, the entry
        /// a/b.png gives C:\T\X\a\b.png and returns true, while ../y.png gives C:\T\y.png and
        /// returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string entryName)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(Path.Combine(baseFolder, entryName));
            // The prefix test ignores case, as Windows paths do.
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
