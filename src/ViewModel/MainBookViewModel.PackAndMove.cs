/*
 * Packs the current book into a password-protected zip archive and reorders its pages. Pack first
 * writes two temporary index files next to the target path. It then adds those files, the book's
 * Reserved1 file and the media files referenced by each page, its three multimedia controls and
 * its attachments, each stored under its bare file name. ProveriListu stops two different paths
 * with the same file name from both being packed. The temporary files are deleted whether saving
 * succeeds or fails. The move commands shift the selected page by one slot in Book.Pages, then
 * renumber pages and mark the book dirty; each command object is built once and cached in its
 * backing field.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Elrivik.View;
using Microsoft.Win32;
using System.Windows;
using Elrivik.PageTemplates;
using System.Windows.Input;
using Elrivik.Model;
using Ionic.Zip;

namespace Elrivik.ViewModel
{
    public partial class MainBookViewModel : ViewModelBase
    {
        #region Creating book MBK file.

        /// <summary>
        /// Creates book file.mbk using 
        /// zip compression. Returns false when the book file could not be written.
        /// </summary>
        public bool Pack(string putanja, string indexfile)
        {
           // Records the paths already handled, packed or not, so a path that recurs across pages
           // is considered only once. The collection is local, so each Pack call starts with it
           // empty.
           Collection<string> listaZaArhiviranje=new Collection<string>();
           // Both temporary files sit in the target's folder, so that folder must be writable.
           // Their names are fixed, so every Pack into the same folder writes and then deletes the
           // same two files.
           string tmp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(putanja), "temp.mbk");
           string tmphtml = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(putanja), "temphtml.mbk");
            try
            {
                // If writing either temporary file throws, the error is only shown and packing
                // still goes on.
                CreateBookXmlWithRelativePath(tmp);
                CreateBookXmlAsHTMLWithRelativePath(tmphtml);
            }
            catch (Exception exc)
            {
               MessageBox.Show(exc.ToString());
            }
            try
            {
               
                using (ZipFile zip = new ZipFile())
                {
                    // Set before any AddFile call, since DotNetZip applies the archive password to
                    // entries added after it is set.
                    zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                    zip.UseUnicodeAsNecessary = true;
                    // The list is still empty at this point, so the index entry is always added;
                    // the temporary file is stored in the archive as index.mbk.
                    if (!listaZaArhiviranje.Contains(indexfile))
                    {
                        listaZaArhiviranje.Add(indexfile);
                        // Add the binary data 
                        zip.AddFile(tmp).FileName = "index.mbk";
                    }
                    if (!listaZaArhiviranje.Contains(tmphtml))
                    {
                        listaZaArhiviranje.Add(tmphtml);
                        // Add the binary data 
                        zip.AddFile(tmphtml).FileName = "indexhtml.mbk";
                    }
                    // Reserved1 is recorded even when the file does not exist, so later pages
                    // cannot pack another file with the same path.
                    if (!listaZaArhiviranje.Contains(Book.Reserved1))
                    {
                        listaZaArhiviranje.Add(Book.Reserved1);
                        if (File.Exists(Book.Reserved1))
                        {
                            zip.AddFile(Book.Reserved1).FileName = System.IO.Path.GetFileName(Book.Reserved1);
                        }
                    }

                    // A candidate path is skipped when the exact path was already handled, or when
                    // ProveriListu finds another handled path with the same file name. Example:
                    // page 1 Image1 C:\a\pic.png is packed as pic.png. Page 2 Image1 D:\b\pic.png
                    // then matches by name, triggers the warning, and is neither packed nor
                    // recorded. A path that passes is recorded even if the file does not exist.
                    foreach (TemplateBookPage b in Book.Pages)
                    {
                        // Contains is tested first, so a path seen before is skipped silently
                        // without reaching the duplicate-name warning.
                        if (!listaZaArhiviranje.Contains(b.Image1) && !ProveriListu(listaZaArhiviranje, b.Image1))
                        {
                            listaZaArhiviranje.Add(b.Image1);
                            if (File.Exists(b.Image1))
                            {
                                zip.AddFile(b.Image1).FileName = System.IO.Path.GetFileName(b.Image1);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Image2) && !ProveriListu(listaZaArhiviranje, b.Image2))
                        {
                            listaZaArhiviranje.Add(b.Image2);
                            if (File.Exists(b.Image2))
                            {
                                zip.AddFile(b.Image2).FileName = System.IO.Path.GetFileName(b.Image2);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Image3) && !ProveriListu(listaZaArhiviranje, b.Image3))
                        {
                            listaZaArhiviranje.Add(b.Image3);
                            if (File.Exists(b.Image3))
                            {
                                zip.AddFile(b.Image3).FileName = System.IO.Path.GetFileName(b.Image3);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Image4) && !ProveriListu(listaZaArhiviranje, b.Image4))
                        {
                            listaZaArhiviranje.Add(b.Image4);
                            if (File.Exists(b.Image4))
                            {
                                zip.AddFile(b.Image4).FileName = System.IO.Path.GetFileName(b.Image4);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Image5) && !ProveriListu(listaZaArhiviranje, b.Image5))
                        {
                            listaZaArhiviranje.Add(b.Image5);
                            if (File.Exists(b.Image5))
                            {
                                zip.AddFile(b.Image5).FileName = System.IO.Path.GetFileName(b.Image5);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Image6) && !ProveriListu(listaZaArhiviranje, b.Image6))
                        {
                            listaZaArhiviranje.Add(b.Image6);
                            if (File.Exists(b.Image6))
                            {
                                zip.AddFile(b.Image6).FileName = System.IO.Path.GetFileName(b.Image6);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Image7) && !ProveriListu(listaZaArhiviranje, b.Image7))
                        {
                            listaZaArhiviranje.Add(b.Image7);
                            if (File.Exists(b.Image7))
                            {
                                zip.AddFile(b.Image7).FileName = System.IO.Path.GetFileName(b.Image7);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Image8) && !ProveriListu(listaZaArhiviranje, b.Image8))
                        {
                            listaZaArhiviranje.Add(b.Image8);
                            if (File.Exists(b.Image8))
                            {
                                zip.AddFile(b.Image8).FileName = System.IO.Path.GetFileName(b.Image8);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Image9) && !ProveriListu(listaZaArhiviranje, b.Image9))
                        {
                            listaZaArhiviranje.Add(b.Image9);
                            if (File.Exists(b.Image9))
                            {
                                zip.AddFile(b.Image9).FileName = System.IO.Path.GetFileName(b.Image9);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.Video1) && !ProveriListu(listaZaArhiviranje, b.Video1))
                        {
                            listaZaArhiviranje.Add(b.Video1);
                            if (File.Exists(b.Video1))
                            {
                                zip.AddFile(b.Video1).FileName = System.IO.Path.GetFileName(b.Video1);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.PdfPath) && !ProveriListu(listaZaArhiviranje, b.PdfPath))
                        {
                            listaZaArhiviranje.Add(b.PdfPath);
                            if (File.Exists(b.PdfPath))
                            {
                                zip.AddFile(b.PdfPath).FileName = System.IO.Path.GetFileName(b.PdfPath);
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.MMControl1.ImagePath) && !ProveriListu(listaZaArhiviranje, b.MMControl1.ImagePath))
                        {
                            listaZaArhiviranje.Add(b.MMControl1.ImagePath);
                            if (File.Exists(b.MMControl1.ImagePath))
                            {
                                zip.AddFile(b.MMControl1.ImagePath).FileName = System.IO.Path.GetFileName(b.MMControl1.ImagePath);
                            }
                        }
                        // Files to play are checked for existence before they are recorded. A
                        // file that is packed (ActionId other than 2) follows the ProveriListu rule
                        // above, so a name clash gives the warning and the file is not packed.
                        if (File.Exists(b.MMControl1.FileToPlayPath))
                        {
                            // With ActionId 2 the clash check is skipped and the path is only
                            // recorded, not packed. Because it is recorded, a later packed file
                            // with the same name still meets the warning.
                            if (!listaZaArhiviranje.Contains(b.MMControl1.FileToPlayPath) && (b.MMControl1.SelectedAction.ActionId == 2 || !ProveriListu(listaZaArhiviranje, b.MMControl1.FileToPlayPath)))
                            {
                                listaZaArhiviranje.Add(b.MMControl1.FileToPlayPath);
                                if (b.MMControl1.SelectedAction.ActionId!=2)
                                {
                                    zip.AddFile(b.MMControl1.FileToPlayPath).FileName = System.IO.Path.GetFileName(b.MMControl1.FileToPlayPath);
                                }
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.MMControl2.ImagePath) && !ProveriListu(listaZaArhiviranje, b.MMControl2.ImagePath))
                    {
                            listaZaArhiviranje.Add(b.MMControl2.ImagePath);
                            if (File.Exists(b.MMControl2.ImagePath))
                            {
                                zip.AddFile(b.MMControl2.ImagePath).FileName = System.IO.Path.GetFileName(b.MMControl2.ImagePath);
                            }
                        }
                        if (File.Exists(b.MMControl2.FileToPlayPath))
                        {
                            if (!listaZaArhiviranje.Contains(b.MMControl2.FileToPlayPath) && (b.MMControl2.SelectedAction.ActionId == 2 || !ProveriListu(listaZaArhiviranje, b.MMControl2.FileToPlayPath)))
                            {
                                listaZaArhiviranje.Add(b.MMControl2.FileToPlayPath);
                                if (b.MMControl2.SelectedAction.ActionId!=2)
                                {
                                    zip.AddFile(b.MMControl2.FileToPlayPath).FileName = System.IO.Path.GetFileName(b.MMControl2.FileToPlayPath);
                                }
                            }
                        }
                        if (!listaZaArhiviranje.Contains(b.MMControl3.ImagePath) && !ProveriListu(listaZaArhiviranje, b.MMControl3.ImagePath))
                        {
                            listaZaArhiviranje.Add(b.MMControl3.ImagePath);
                            if (File.Exists(b.MMControl3.ImagePath))
                            {
                                zip.AddFile(b.MMControl3.ImagePath).FileName = System.IO.Path.GetFileName(b.MMControl3.ImagePath);
                            }
                        }
                        if (File.Exists(b.MMControl3.FileToPlayPath))
                        {
                            if (!listaZaArhiviranje.Contains(b.MMControl3.FileToPlayPath) && (b.MMControl3.SelectedAction.ActionId == 2 || !ProveriListu(listaZaArhiviranje, b.MMControl3.FileToPlayPath)))
                            {
                                listaZaArhiviranje.Add(b.MMControl3.FileToPlayPath);
                                if (b.MMControl3.SelectedAction.ActionId!=2)
                                {
                                    zip.AddFile(b.MMControl3.FileToPlayPath).FileName = System.IO.Path.GetFileName(b.MMControl3.FileToPlayPath);
                                }
                            }
                        }

                        // Attachments follow the same rule: they must exist, a packed one with an
                        // already used file name is warned about and not packed, and internet
                        // links are recorded but not packed. The packed path is trimmed, but the
                        // untrimmed path is recorded.
                        foreach (TTFile ttf in b.TTFiles)
                        {
                            if (File.Exists(ttf.FilePath))
                            {
                                // For internet links the OR short-circuits, so ProveriListu never
                                // runs and no name-clash warning is shown for them.
                                if (!listaZaArhiviranje.Contains(ttf.FilePath) && (ttf.IsInternetLink || !ProveriListu(listaZaArhiviranje, ttf.FilePath)))
                                {
                                    if (!ttf.IsInternetLink)
                                    {
                                        zip.AddFile(ttf.FilePath.Trim()).FileName = System.IO.Path.GetFileName(ttf.FilePath.Trim());
                                    }
                                    listaZaArhiviranje.Add(ttf.FilePath);
                                }
                            }
                        }
                    }

                    // DotNetZip reads the added files when Save runs, so the temporary files must
                    // still exist here; the finally block deletes them only afterwards.
                    zip.Save(putanja);
                }
                // The finally block still runs before this value is returned. A failure to delete
                // the temporary files there shows a dialog but does not change the true result.
                return true;
            }
            catch (ArgumentException exc)
            {
               // Argument errors only show the exception text; execution then falls through to
               // return false.
               MessageBox.Show(exc.ToString());
            }
            catch (Exception exc)
            {
                // Any other failure shows the localized packing error dialog first, then the raw
                // exception text.
                ErrorWindow p = new ErrorWindow(Resources.Prevod.Greska, Resources.Prevod.Greska_NeMoguDaSpakujem);
                p.Owner = Application.Current.MainWindow;
                p.ShowDialog();
               MessageBox.Show(exc.ToString());
            }
            finally
            {
                // Runs on success and failure alike. File.Delete does not throw when a file is
                // absent, so this succeeds even if the temporary files were never written.
                try
                {
                    File.Delete(tmp);
                    File.Delete(tmphtml);
                    listaZaArhiviranje.Clear();
                }
                catch (Exception )
                {

                    ErrorWindow p = new ErrorWindow(Resources.Prevod.Greska, Resources.Prevod.Greska_NeMoguDaObrisemTempFajl);
                    p.Owner = Application.Current.MainWindow;
                    p.ShowDialog();
                }
            }
            // Reached only after one of the catch blocks above has handled an exception.
            return false;
        }

        /// <summary>
        /// Returns true when any recorded path has the same file name as putanja, compared
        /// case-sensitively, and shows one warning naming that file. The scan stops at the first
        /// match. It returns false otherwise, including for an empty list. Callers test exact paths
        /// first, so a match here means two different paths that would get the same archive entry
        /// name.
        /// </summary>
        private bool ProveriListu(Collection<string> lista, string putanja)
        {
            foreach (string p in lista)
            {
                if (Path.GetFileName(p) == Path.GetFileName(putanja))
                {
                    ErrorWindow upozorenje = new ErrorWindow(Resources.Prevod.Upozorenje, Resources.Prevod.Upozorenje_IsteDatoteke + System.IO.Path.GetFileName(putanja));
                    upozorenje.Owner = Application.Current.MainWindow;
                    upozorenje.ShowDialog();

                    return true;
                }
            }
            return false;
        }

        #endregion


        #region Command- MoveUp

        /// <summary>
        /// CanExecute checks Book first, so IndexOf is never called on a null book. A null or
        /// unlisted SelectedPage makes IndexOf return -1, which fails the &gt; 0 test, so the
        /// command is disabled both on the first page and with no selection.
        /// </summary>
        public ICommand MoveUpCommand
        {
            get
            {
                return _moveUpCommand ??
                       (_moveUpCommand = new RelayCommand(() => this.MoveUp(),
                                                     () => (Book != null) && Book.Pages.IndexOf(SelectedPage) > 0 && SelectedPage != null ));
            }
        }

        private void MoveUp()
        {
            try
            {
                if (SelectedPage != null)
                {
                    // The page at index 3 is removed and put back at index 2. movedPage keeps the page
                    // so it can be reinserted after RemoveAt.
                    int pageIndex = Book.Pages.IndexOf(SelectedPage);
                    TemplateBookPage movedPage = SelectedPage;
                    Book.Pages.RemoveAt(pageIndex);
                    Book.Pages.Insert(pageIndex - 1, movedPage);
                    // The page is read back from its new slot and selected again, so the selection
                    // follows the moved page.
                    SelectedPage = Book.Pages[pageIndex - 1];
                }
            }
            catch (Exception ex)
            {
                // The log file name is relative, so the log goes to the process's current working
                // directory. AppendText creates the file or adds to it, so entries accumulate
                // across runs.
                string errorLogFilename = "Error.log";
                using (StreamWriter errorLog = File.AppendText(errorLogFilename))
                {
                    errorLog.WriteLine("**************************************************");
                    errorLog.WriteLine(DateTime.Now.ToShortDateString() + ":" + "Moving page up");
                    errorLog.WriteLine(SelectedPage.PageName);
                    errorLog.WriteLine(SelectedPage.PageType);
                    errorLog.Write(ex.ToString());
                    errorLog.WriteLine("**************************************************");
                }
                MessageBox.Show("Look at Error.log file for error message", "Error");
            }
            // Renumber and IsDirty are set after the try, so they also run when the move failed or
            // nothing was selected.
            Renumber();
            IsDirty = true;
        }

        #endregion

        #region Command- MoveDown

        /// <summary>
        /// With no selection IndexOf returns -1, which passes the range test, so the SelectedPage
        /// check is what disables the command then. Requiring an index below Count - 1 keeps
        /// pageIndex + 1 a valid insert position after MoveDown removes the page.
        /// </summary>
        public ICommand MoveDownCommand
        {
            get
            {
                return _moveDownCommand ??
                       (_moveDownCommand = new RelayCommand(() => this.MoveDown(),
                                                     () => Book != null && Book.Pages.IndexOf(SelectedPage) < Book.Pages.Count - 1 && SelectedPage != null));
            }
        }

        private void MoveDown()
        {
            try
            {
                if (SelectedPage != null)
                {
                    // Example: pages [A,B,C,D] with B selected at index 1. RemoveAt leaves
                    // [A,C,D], and Insert at 2 gives [A,C,B,D], so B ends up after its former next
                    // neighbour.
                    int pageIndex = Book.Pages.IndexOf(SelectedPage);
                    TemplateBookPage movedPage = SelectedPage;
                    Book.Pages.RemoveAt(pageIndex);
                    Book.Pages.Insert(pageIndex + 1, movedPage);
                    SelectedPage = Book.Pages[pageIndex + 1];
                }
            }
            catch (Exception ex)
            {
                // Uses the same log layout as MoveUp, tagged with the downward move.
                string errorLogFilename = "Error.log";
                using (StreamWriter errorLog = File.AppendText(errorLogFilename))
                {
                    errorLog.WriteLine("**************************************************");
                    errorLog.WriteLine(DateTime.Now.ToShortDateString() + ":" + "Moving page down");
                    errorLog.WriteLine(SelectedPage.PageName);
                    errorLog.WriteLine(SelectedPage.PageType);
                    errorLog.Write(ex.ToString());
                    errorLog.WriteLine("**************************************************");
                }
                MessageBox.Show("Look at Error.log file for error message", "Error");
            }
            Renumber();
            IsDirty = true;
        }

        #endregion


        #region Command- CopyPage

        /// <summary>
        /// Runs CopyPage whenever a page is selected, without checking Book; the command object is
        /// cached like the move commands.
        /// </summary>
        public ICommand CopyPageCommand
        {
            get
            {
                return _copyPageCommand ??
                       (_copyPageCommand = new RelayCommand(() => this.CopyPage(),
                                          () => SelectedPage != null));
            }
        }


        #endregion

    }
}
