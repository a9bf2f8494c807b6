/*
 * Lets the user pick a book file, reads the header fields of its index XML into a BookFileHeader,
 * and shows the main ones and the file's size in the dialog's boxes. A .mbkx file is opened as a
 * zip archive and its index.mbk entry is extracted into memory. Any other file is loaded as XML
 * straight from disk. Both paths use the same reader settings and the same version rule: from
 * version 2500 most values are passed through Kripto.Decrypt. The dialog also keeps a chosen image
 * path and remembers the last folders used for books and images in the application settings.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using MbmApi;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Xml.Linq;
using DeployLX.Licensing.v4;
using Ionic.Zip;
using Microsoft.Win32;
using Elrivik.ViewModel;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for BookMyBookWindow.xaml
    /// </summary>
    public partial class BookMyBookWindow : Window
    {
        /// <summary>
        /// Replaced by a new header each time a file is picked and read. Before any pick it is
        /// null.
        /// </summary>
        private BookFileHeader _book;
        private bool _isBusy;
        public bool IsBusy { get { return _isBusy; } set { _isBusy = value; } }
        public BookFileHeader Book { get { return _book; } set { _book = value; } }

        /// <summary>
        /// The fields read from the chosen file. Unlike a BookViewModel it sends nothing to the
        /// open book, so choosing a file leaves that book's unsaved state as it was.
        /// </summary>
        public class BookFileHeader
        {
            // Not null, so the fields below it are read, as they were into a new BookViewModel.
            public string Programversion { get; set; } = string.Empty;
            public string BookName { get; set; }
            public string BookId { get; set; }
            public string Description { get; set; }
            public string Created { get; set; }
            public string DeveloperId { get; set; }
            public string EndUserId { get; set; }
            public string AuthorName { get; set; }
            public string DeveloperName { get; set; }
            public string UserName { get; set; }
            public string UserMail { get; set; }
            public bool FreeToPlay { get; set; }
            public bool FreeToEdit { get; set; }
            public string PlayPassword { get; set; }
            public string EditPassword { get; set; }
            public string Reserved1 { get; set; }
            public string Reserved2 { get; set; }
            public string Reserved3 { get; set; }
            public string Reserved4 { get; set; }
            public string Reserved5 { get; set; }
            public string Reserved6 { get; set; }
            public string Reserved7 { get; set; }
        }

        #region PropPoruka
        private string _poruka;
        public string Poruka
        {
            get { return _poruka; }
            set { _poruka = value; }
        }

        private string _naslov;
        public string Naslov
        {
            get { return _naslov; }
            set { _naslov = value; }
        }
        #endregion

        public BookMyBookWindow()
        {
            InitializeComponent();
            this.Loaded += BookMyBookWindow_Loaded;
        }

        /// <summary>
        /// Puts only the title on a label. The message is kept in Poruka, but this class shows it
        /// nowhere.
        /// </summary>
        public BookMyBookWindow(string naslov,string poruka)
        {
            InitializeComponent();
            _poruka = poruka;
            _naslov = naslov;
            lblNaslov.Content = Naslov;
        }

        void BookMyBookWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false closes a dialog shown with ShowDialog and reports a
            // cancel to the caller.
            DialogResult = false;
        }

        /// <summary>
        /// OK closes the dialog without checking anything. The boxes are bound to the caller's
        /// MyBook, which so already holds what was typed or read from the chosen file.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;            
        }

        private void btnChooseFile_Click(object sender, RoutedEventArgs e)
        {
            //MESSAGEBOX ZA IZBOR FAJLA
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = Elrivik.Resources.Prevod.OFD_Filter_All;

            // The folder remembered from the last pick becomes the starting folder only when one
            // is saved. An empty or null setting leaves the dialog's own default.
            if (Properties.Settings.Default.DefaultPackAndGoFolder != string.Empty &&
                Properties.Settings.Default.DefaultPackAndGoFolder != null)
            {
                openDialog.InitialDirectory = Properties.Settings.Default.DefaultPackAndGoFolder;
            }

            // ShowDialog gives null or false when the user cancels, and only true goes on to read
            // the file.
            bool? result = openDialog.ShowDialog();

            if (result == true)
            {
                // The folder is saved as soon as a file is chosen, before it is read, so even a
                // file that fails to open sets where the next pick starts.
                Properties.Settings.Default.DefaultPackAndGoFolder = System.IO.Path.GetDirectoryName(openDialog.FileName);
                Properties.Settings.Default.Save();


                try
                {
                    // The path is shown before reading, so it stays in the box even when reading
                    // fails.
                    txtFiletoImport.Text = openDialog.FileName;

                    string fileName;
                    fileName = openDialog.FileName;
                    // Set before the read and cleared only after the outer try and catch finish.
                    // The whole read runs inside this click handler on the UI thread.
                    IsBusy = true;

                    // A file with no extension gives an empty string here and so goes to the plain
                    // XML branch.
                    String ext = System.IO.Path.GetExtension(fileName).ToLowerInvariant();



                    // The match ignores case. Any other extension is read as a plain index XML
                    // file.
                    if (ext == ".mbkx") //UZMI INFO IZ OTVORENIH
                    {
                        //STREAMOVI
                        using (ZipFile zipFile = ZipFile.Read(fileName, new ReadOptions { Encoding = Encoding.UTF8 }))
                        {
                            // The index entry is extracted into this in-memory buffer, and nothing
                            // is written to disk.
                            using (var stream1 = new MemoryStream())
                            {
                                // Looks for the entry named exactly index.mbk, using ordinal,
                                // case-sensitive equality, and stops at the first match. If the
                                // archive has no such entry, the buffer stays empty and loading
                                // the XML below throws, which the inner catch reports.
                                foreach (ZipEntry e2 in zipFile)
                                {
                                    if (e2.FileName == "index.mbk")
                                    {
                                        // Extraction with the fixed password runs outside the
                                        // inner try. A wrong password or a damaged entry is
                                        // therefore caught by the outer catch and shown in an
                                        // ErrorWindow, not in the two message boxes.
                                        e2.ExtractWithPassword(stream1, "ZIP_PASSWORD_PLACEHOLDER");
                                        break;
                                    }
                                }
                                // Extraction leaves the position at the end of the written data.
                                // Without rewinding, the reader would see no content.
                                stream1.Position = 0;

                                //CITAM PODATKE
                                try
                                {
                                    // A fresh header for each read, so nothing from an earlier
                                    // file stays in it. If reading throws partway, Book keeps
                                    // whatever fields were filled before the failure.
                                    Book = new BookFileHeader();
                                    // The reader settings come from CreateSafeXmlSettings, and
                                    // LoadXmlSafe disposes the reader after loading.
                                    var indexStream = LoadXmlSafe(XmlReader.Create(stream1, CreateSafeXmlSettings()));

                                    int version = 0;
                                    // A missing Programversion element makes Value throw on null,
                                    // which the inner catch reports. BookVersion turns any value
                                    // it cannot parse into 0.
                                    version = BookVersion(indexStream.Root.Element("Programversion").Value);

                                    // Below 2500, including 0 for an unreadable version, the
                                    // values are taken as plain text. From 2500 up they are
                                    // decrypted. For example, a result of 2499 takes this branch
                                    // and 2500 takes the other.
                                    if (version < 2500)
                                    {
                                        // Each element read here is required: if one is absent,
                                        // Element returns null and Value throws. AuthorName is
                                        // never read in this branch, so it stays null.
                                        Book.BookName = indexStream.Root.Element("BookName").Value;
                                        Book.BookId = indexStream.Root.Element("BookId").Value;
                                        Book.Description = indexStream.Root.Element("BookDescription").Value;
                                        Book.Created = indexStream.Root.Element("BookCreated").Value;
                                        Book.DeveloperId = indexStream.Root.Element("BookDeveloperId").Value;
                                        Book.EndUserId = indexStream.Root.Element("BookEndUserId").Value;


                                        if (Book.Programversion != null)
                                        {

                                            Book.Programversion = indexStream.Root.Element("Programversion").Value;
                                            Book.DeveloperName = indexStream.Root.Element("DeveloperName").Value;
                                            Book.UserName = indexStream.Root.Element("UserName").Value;
                                            Book.UserMail = indexStream.Root.Element("UserMail").Value;
                                            // The flag is true only for the exact text True.
                                            // string.Equals is ordinal, so true or TRUE gives
                                            // false.
                                            Book.FreeToPlay = (indexStream.Root.Element("FreeToPlay").Value.Equals("True"));
                                            Book.FreeToEdit = (indexStream.Root.Element("FreeToEdit").Value.Equals("True"));
                                            Book.PlayPassword = indexStream.Root.Element("PlayPassword").Value;
                                            Book.EditPassword = indexStream.Root.Element("EditPassword").Value;
                                            Book.Reserved1 = indexStream.Root.Element("Reserved1").Value;
                                            Book.Reserved2 = indexStream.Root.Element("Reserved2").Value;
                                            Book.Reserved3 = indexStream.Root.Element("Reserved3").Value;
                                            Book.Reserved4 = indexStream.Root.Element("Reserved4").Value;
                                            Book.Reserved5 = indexStream.Root.Element("Reserved5").Value;
                                            Book.Reserved6 = indexStream.Root.Element("Reserved6").Value;
                                            Book.Reserved7 = indexStream.Root.Element("Reserved7").Value;
                                        }
                                    }
                                    else
                                    {
                                        // Each value goes through Kripto.Decrypt. An exception
                                        // from it, or a missing element, ends the read in the
                                        // inner catch.
                                        Book.BookName = Kripto.Decrypt(indexStream.Root.Element("BookName").Value);
                                        Book.BookId = Kripto.Decrypt(indexStream.Root.Element("BookId").Value);
                                        Book.Description = Kripto.Decrypt(indexStream.Root.Element("BookDescription").Value);
                                        Book.Created = Kripto.Decrypt(indexStream.Root.Element("BookCreated").Value);
                                        Book.DeveloperId = Kripto.Decrypt(indexStream.Root.Element("BookDeveloperId").Value);
                                        Book.EndUserId = Kripto.Decrypt(indexStream.Root.Element("BookEndUserId").Value);

                                        // AuthorName is read only when the element is present.
                                        // Otherwise the header keeps null for it.
                                        if (indexStream.Root.Element("AuthorName") != null)
                                        {
                                            Book.AuthorName = Kripto.Decrypt(indexStream.Root.Element("AuthorName").Value);
                                        }

                                        if (Book.Programversion != null)
                                        {

                                            // Programversion is stored as it stands, not
                                            // decrypted, just as the version was read above.
                                            Book.Programversion = indexStream.Root.Element("Programversion").Value;
                                            Book.DeveloperName = Kripto.Decrypt(indexStream.Root.Element("DeveloperName").Value);
                                            Book.UserName = Kripto.Decrypt(indexStream.Root.Element("UserName").Value);
                                            Book.UserMail = Kripto.Decrypt(indexStream.Root.Element("UserMail").Value);
                                            // The decrypted text must equal True exactly for the
                                            // flag to be set.
                                            Book.FreeToPlay = (Kripto.Decrypt(indexStream.Root.Element("FreeToPlay").Value).Equals("True"));
                                            Book.FreeToEdit = (Kripto.Decrypt(indexStream.Root.Element("FreeToEdit").Value).Equals("True"));
                                            Book.PlayPassword = Kripto.Decrypt(indexStream.Root.Element("PlayPassword").Value);
                                            Book.EditPassword = Kripto.Decrypt(indexStream.Root.Element("EditPassword").Value);
                                            // The seven Reserved values are copied without
                                            // decryption, even in this branch.
                                            Book.Reserved1 = indexStream.Root.Element("Reserved1").Value;
                                            Book.Reserved2 = indexStream.Root.Element("Reserved2").Value;
                                            Book.Reserved3 = indexStream.Root.Element("Reserved3").Value;
                                            Book.Reserved4 = indexStream.Root.Element("Reserved4").Value;
                                            Book.Reserved5 = indexStream.Root.Element("Reserved5").Value;
                                            Book.Reserved6 = indexStream.Root.Element("Reserved6").Value;
                                            Book.Reserved7 = indexStream.Root.Element("Reserved7").Value;
                                        }
                                    }

                                    // Only the id, name, description, created date and the two
                                    // flags are shown. The other header fields stay only in Book.
                                    tbkId.Text = Book.BookId;
                                    txtBookName.Text = Book.BookName;
                                    txtBookDescription.Text = Book.Description;
                                    // Any image path picked earlier is cleared on every successful
                                    // read.
                                    tbkImagePath.Text = string.Empty;
                                    // The zipped branch ticks IsPacked and the plain-file branch
                                    // unticks it.
                                    chkIsPacked.IsChecked = true;
                                    chkfreetoEdit.IsChecked = Book.FreeToEdit;
                                    chkFreeToPlay.IsChecked = Book.FreeToPlay;
                                    tbkCreated.Text = Book.Created;


                                    // Divides by 1024 until the value is below 1024 or the unit
                                    // reaches GB. For 5,000,000 bytes the value is 4882.8 after
                                    // one step (KB) and 4.768 after two (MB), so it shows as 4.77
                                    // MB. Because of the cap, 5 TB shows as 5120 GB, and 1023
                                    // bytes shows as 1023 B.
                                    string[] sizes = { "B", "KB", "MB", "GB" };
                                    // The size is that of the chosen file on disk, so for a .mbkx
                                    // it is the archive's size, not the extracted index's.
                                    FileInfo fileInfo = new FileInfo(openDialog.FileName);
                                    double len = fileInfo.Length;
                                    int order = 0;
                                    while (len >= 1024 && order + 1 < sizes.Length)
                                    {
                                        order++;
                                        len = len / 1024;
                                    }

                                    // Adjust the format string to your preferences. For example "{0:0.#}{1}" would
                                    // show a single decimal place, and no space.
                                    tbkFilesize.Text = String.Format("{0:0.##} {1}", len, sizes[order]);
                                }
                                catch (Exception exp)
                                {

                                    // First the translated message, then the full exception text
                                    // with its stack trace, as two separate boxes.
                                    MessageBox.Show(Elrivik.Resources.Prevod.Greska_NeMoguDaOtvorimFajl);
                                    MessageBox.Show(exp.ToString());
                                }

                            }
                        }

                    }
                    else
                    {
                        try
                        {
                            // Same field mapping as the archive branch, but the XML is read
                            // straight from the chosen file.
                            Book = new BookFileHeader();
                            // The reader opens the file itself. LoadXmlSafe disposes the reader,
                            // which closes the file once loading ends or fails.
                            var indexStream = LoadXmlSafe(XmlReader.Create(fileName, CreateSafeXmlSettings()));
                            int version = 0;
                            version = BookVersion(indexStream.Root.Element("Programversion").Value);

                            if (version < 2500)
                            {
                                Book.BookName = indexStream.Root.Element("BookName").Value;
                                Book.BookId = indexStream.Root.Element("BookId").Value;
                                Book.Description = indexStream.Root.Element("BookDescription").Value;
                                Book.Created = indexStream.Root.Element("BookCreated").Value;
                                Book.DeveloperId = indexStream.Root.Element("BookDeveloperId").Value;
                                Book.EndUserId = indexStream.Root.Element("BookEndUserId").Value;


                                if (Book.Programversion != null)
                                {

                                    Book.Programversion = indexStream.Root.Element("Programversion").Value;
                                    Book.DeveloperName = indexStream.Root.Element("DeveloperName").Value;
                                    Book.UserName = indexStream.Root.Element("UserName").Value;
                                    Book.UserMail = indexStream.Root.Element("UserMail").Value;
                                    Book.FreeToPlay = (indexStream.Root.Element("FreeToPlay").Value.Equals("True"));
                                    Book.FreeToEdit = (indexStream.Root.Element("FreeToEdit").Value.Equals("True"));
                                    Book.PlayPassword = indexStream.Root.Element("PlayPassword").Value;
                                    Book.EditPassword = indexStream.Root.Element("EditPassword").Value;
                                    Book.Reserved1 = indexStream.Root.Element("Reserved1").Value;
                                    Book.Reserved2 = indexStream.Root.Element("Reserved2").Value;
                                    Book.Reserved3 = indexStream.Root.Element("Reserved3").Value;
                                    Book.Reserved4 = indexStream.Root.Element("Reserved4").Value;
                                    Book.Reserved5 = indexStream.Root.Element("Reserved5").Value;
                                    Book.Reserved6 = indexStream.Root.Element("Reserved6").Value;
                                    Book.Reserved7 = indexStream.Root.Element("Reserved7").Value;
                                }
                            
                            }
                            else
                            {
                                // The same decryption rule as in the archive branch applies here,
                                // with AuthorName again optional.
                                Book.BookName = Kripto.Decrypt(indexStream.Root.Element("BookName").Value);
                                Book.BookId = Kripto.Decrypt(indexStream.Root.Element("BookId").Value);
                                Book.Description = Kripto.Decrypt(indexStream.Root.Element("BookDescription").Value);
                                Book.Created = Kripto.Decrypt(indexStream.Root.Element("BookCreated").Value);
                                Book.DeveloperId = Kripto.Decrypt(indexStream.Root.Element("BookDeveloperId").Value);
                                Book.EndUserId = Kripto.Decrypt(indexStream.Root.Element("BookEndUserId").Value);

                                if (indexStream.Root.Element("AuthorName") != null)
                                {
                                    Book.AuthorName = Kripto.Decrypt(indexStream.Root.Element("AuthorName").Value);
                                }

                                if (Book.Programversion != null) 
                                {

                                    Book.Programversion = indexStream.Root.Element("Programversion").Value;
                                    Book.DeveloperName = Kripto.Decrypt(indexStream.Root.Element("DeveloperName").Value);
                                    Book.UserName = Kripto.Decrypt(indexStream.Root.Element("UserName").Value);
                                    Book.UserMail = Kripto.Decrypt(indexStream.Root.Element("UserMail").Value);
                                    Book.FreeToPlay = (Kripto.Decrypt(indexStream.Root.Element("FreeToPlay").Value).Equals("True"));
                                    Book.FreeToEdit = (Kripto.Decrypt(indexStream.Root.Element("FreeToEdit").Value).Equals("True"));
                                    Book.PlayPassword = Kripto.Decrypt(indexStream.Root.Element("PlayPassword").Value);
                                    Book.EditPassword = Kripto.Decrypt(indexStream.Root.Element("EditPassword").Value);
                                    Book.Reserved1 = indexStream.Root.Element("Reserved1").Value;
                                    Book.Reserved2 = indexStream.Root.Element("Reserved2").Value;
                                    Book.Reserved3 = indexStream.Root.Element("Reserved3").Value;
                                    Book.Reserved4 = indexStream.Root.Element("Reserved4").Value;
                                    Book.Reserved5 = indexStream.Root.Element("Reserved5").Value;
                                    Book.Reserved6 = indexStream.Root.Element("Reserved6").Value;
                                    Book.Reserved7 = indexStream.Root.Element("Reserved7").Value;
                                }
                            }

                            
                            tbkId.Text = Book.BookId;
                            txtBookName.Text = Book.BookName;
                            txtBookDescription.Text = Book.Description;
                            tbkImagePath.Text = string.Empty;
                            chkIsPacked.IsChecked = false;
                            chkfreetoEdit.IsChecked = Book.FreeToEdit;
                            chkFreeToPlay.IsChecked = Book.FreeToPlay;
                            tbkCreated.Text = Book.Created;

                            // Same size formatting as the archive branch, applied to the XML file
                            // itself.
                            string[] sizes = { "B", "KB", "MB", "GB" };
                            FileInfo fileInfo = new FileInfo(openDialog.FileName);
                            double len = fileInfo.Length;
                            int order = 0;
                            while (len >= 1024 && order + 1 < sizes.Length)
                            {
                                order++;
                                len = len / 1024;
                            }

                            // Adjust the format string to your preferences. For example "{0:0.#}{1}" would
                            // show a single decimal place, and no space.
                            tbkFilesize.Text = String.Format("{0:0.##} {1}", len, sizes[order]);
                        }
                        catch (Exception exp)
                        {

                            MessageBox.Show(Elrivik.Resources.Prevod.Greska_NeMoguDaOtvorimFajl);
                            MessageBox.Show(exp.ToString());
                        }
                    }
                }

                catch (Exception)
                {
                    // Reached only for failures outside the inner tries, such as a .mbkx that is
                    // not a readable zip archive or an entry that fails to extract.
                    ErrorWindow errorWindow = new ErrorWindow(Elrivik.Resources.Prevod.Greska, Elrivik.Resources.Prevod.Greska_NeMoguDaOtvorimFajl);
                    errorWindow.Owner = Application.Current.MainWindow;
                    errorWindow.ShowDialog();
                }
                // No worker runs the import, so the window is marked free again here.
                IsBusy = false;

            }
            

           
        }

        /// <summary>
        /// A DOCTYPE in the document makes the reader throw an XmlException instead of processing
        /// it. With no resolver, the reader fetches no external resources. The exception lands in
        /// the caller's catch.
        /// </summary>
        private static XmlReaderSettings CreateSafeXmlSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return settings;
        }

        /// <summary>
        /// Takes ownership of the reader and disposes it after loading, also when loading throws.
        /// Callers therefore pass a newly created reader and do not use it afterwards.
        /// </summary>
        private static XDocument LoadXmlSafe(XmlReader reader)
        {
            using (reader)
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Clears IsBusy when a background run completes.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsBusy = false;
        }

        /// <summary>
        /// Formats the size of the file whose path is passed as the argument, with the same loop
        /// and format as the chooser. For example, 2048 bytes gives 2 KB.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] sizes = { "B", "KB", "MB", "GB" };
            FileInfo fileInfo = new FileInfo(e.Argument.ToString());
            double len = fileInfo.Length;
            int order = 0;
            while (len >= 1024 && order + 1 < sizes.Length)
            {
                order++;
                len = len / 1024;
            }

            // Adjust the format string to your preferences. For example "{0:0.#}{1}" would
            // show a single decimal place, and no space.
            string result = String.Format("{0:0.##} {1}", len, sizes[order]);
        }

        private void btnChooseImage1_Copy_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Only records the chosen path in the box. The image itself is not opened here, so the
        /// catch covers only the assignment.
        /// </summary>
        private void btnChooseImage_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = Elrivik.Resources.Prevod.OFD_FilterSlike;
            if (Properties.Settings.Default.DefaultImagesFolder != string.Empty &&
                Properties.Settings.Default.DefaultImagesFolder != null)
            {
                openDialog.InitialDirectory = Properties.Settings.Default.DefaultImagesFolder;
            }
            //proveri da li je izabrao fajl
            bool? result = openDialog.ShowDialog();

            if (result == true)
            {

                //sacuvaj putanju od slika
                Properties.Settings.Default.DefaultImagesFolder = System.IO.Path.GetDirectoryName(openDialog.FileName);
                // The image folder is saved before the path is shown, so the next image pick
                // starts there.
                Properties.Settings.Default.Save();
                try
                {
                    tbkImagePath.Text = openDialog.FileName;
                }
                #region CATCH
                catch (Exception)
                {

                    ErrorWindow errorWindow = new ErrorWindow(Elrivik.Resources.Prevod.Greska, Elrivik.Resources.Prevod.Greska_NeMoguDaUcitamSliku);
                    errorWindow.Owner = Application.Current.MainWindow;
                    errorWindow.ShowDialog();

                }
                #endregion
            }
        }

        /// <summary>
        /// Clears the image path shown in the box.
        /// </summary>
        private void btnRemoveImage_Click(object sender, RoutedEventArgs e)
        {
            tbkImagePath.Text = string.Empty;

        }


        /// <summary>
        /// Wraps Globals.BookVersion and maps any exception it throws to 0. An unparsable version
        /// string is therefore treated as older than 2500 and read without decryption.
        /// </summary>
        private int BookVersion(string version)
        {
            try
            {
                return Elrivik.Model.Globals.BookVersion(version);
            }
            catch (Exception)
            {
                return 0;
            }

        }
    }
}
