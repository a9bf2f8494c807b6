/*
 * Decides whether a book file may be opened and in which mode. Zastita reads the book header from
 * one of two places: the index.mbk entry inside a password-protected .mbkx zip, or a plain XML
 * file. Below version 2500 the fields are read as plain text; from 2500 on they go through
 * MbmApi.Kripto.Decrypt. It rejects books whose saved program version is not on an accepted list,
 * compares the developer and end-user ids with MyId, and hands the play/edit flags and play
 * password to ProveraLozinke. ProveraLozinke may ask for a password and, on success, sends
 * SetModePlayer to MainViewModel and sets MozeEditor.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using Elrivik.PageTemplates;
using Elrivik.View;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Ionic.Zip;
using System.Collections.ObjectModel;
using MbmApi;
using DeployLX.Licensing.v4;


namespace Elrivik.ViewModel
{
    public partial class MainBookViewModel : ViewModelBase
    {


        #region ValidateBook
        /// <summary>
        /// Returns true when the book may be opened, setting Jestedeveloper and MozeEditor on the
        /// way, and false after showing a message otherwise. The defaults below stay in force for
        /// any field not read before a load or parse failure: free to play, free to edit, empty ids
        /// and empty passwords.
        /// </summary>
        private bool Zastita(string FileName)
        {
            LicenseHelper lic = new LicenseHelper();
            string bookdeveloperid = string.Empty;
            string bookenduserid = string.Empty;
            bool bookfreetoplay = true;
            bool bookfreetoedit = true;
            string bookplaypass = string.Empty;
            string bookeditpass = string.Empty;
            string programversion = string.Empty;

            // Only the extension picks the format, and it is lowercased first, so ".MBKX" also
            // takes the zip path.
            string extension = Path.GetExtension(FileName);

            if (extension.ToLowerInvariant() == ".mbkx")
            {
                // Entry names in the archive are read as UTF-8.
                using (ZipFile zip = ZipFile.Read(FileName, new ReadOptions { Encoding = Encoding.UTF8 }))
                {
                    using (MemoryStream memory = new MemoryStream())
                    {
                        // Only the first entry named exactly index.mbk is extracted. If there is
                        // none, the stream stays empty and XDocument.Load throws into the catch
                        // below.
                        foreach (ZipEntry file in zip)
                        {
                            if (file.FileName == "index.mbk")
                            {
                                file.ExtractWithPassword(memory, "ZIP_PASSWORD_PLACEHOLDER");
                                break;
                            }
                        }

                        // Extraction leaves the stream positioned at its end, so it must be
                        // rewound or the XML load would find nothing to read.
                        memory.Position = 0;

                        try
                        {
                            XDocument xdoc = XDocument.Load(memory);
                            int version = 0;
                            // The version decides how the other fields are stored. BookVersion
                            // turns unparsable text into 0, so such books take the plain-text
                            // branch. A missing Programversion element throws and lands in the
                            // catch.
                            version = BookVersion(xdoc.Root.Element("Programversion").Value);
                            if (version < 2500)
                            {
                                bookdeveloperid = xdoc.Root.Element("BookDeveloperId").Value;
                                bookenduserid = xdoc.Root.Element("BookEndUserId").Value;
                                if (xdoc.Root.Element("Programversion").Value != null)
                                {
                                    programversion = xdoc.Root.Element("Programversion").Value.ToString();
                                    // Only the exact text "True" counts; "true" or any other value
                                    // gives false.
                                    bookfreetoplay = xdoc.Root.Element("FreeToPlay").Value.Equals("True");
                                    bookfreetoedit = xdoc.Root.Element("FreeToEdit").Value.Equals("True");
                                    bookplaypass = xdoc.Root.Element("PlayPassword").Value;
                                    bookeditpass = xdoc.Root.Element("EditPassword").Value;
                                }
                            }
                            else
                            {
                                // From version 2500 on, the developer id, both flags and both
                                // passwords are stored encrypted, while BookEndUserId and
                                // Programversion stay plain text.
                                bookdeveloperid = MbmApi.Kripto.Decrypt(xdoc.Root.Element("BookDeveloperId").Value);
                                bookenduserid = xdoc.Root.Element("BookEndUserId").Value;
                                if (xdoc.Root.Element("Programversion").Value != null)
                                {
                                    programversion = xdoc.Root.Element("Programversion").Value.ToString();
                                    bookfreetoplay = MbmApi.Kripto.Decrypt(xdoc.Root.Element("FreeToPlay").Value).Equals("True");
                                    bookfreetoedit = MbmApi.Kripto.Decrypt(xdoc.Root.Element("FreeToEdit").Value).Equals("True");
                                    bookplaypass = MbmApi.Kripto.Decrypt(xdoc.Root.Element("PlayPassword").Value);
                                    bookeditpass = MbmApi.Kripto.Decrypt(xdoc.Root.Element("EditPassword").Value);
                                }

                            }

                        }
                        catch (Exception exception)
                        {
                            // Any failure while reading, decrypting or looking up an element ends
                            // here. After the messages, the method carries on with whatever fields
                            // were read before the failure.
                            MessageBox.Show("Dokument kann nicht geöffnet werden");
                            MessageBox.Show(exception.ToString());
                        }
                    }
                }
            }
            else
            {
                try
                {
                    // Same header layout and version split as the zip branch, but loaded straight
                    // from the file on disk.
                    XDocument xdoc = XDocument.Load(FileName);
                    int version = 0;
                    version = BookVersion(xdoc.Root.Element("Programversion").Value);
                    if (version < 2500)
                    {
                        bookdeveloperid = xdoc.Root.Element("BookDeveloperId").Value;
                        bookenduserid = xdoc.Root.Element("BookEndUserId").Value;
                        if (xdoc.Root.Element("Programversion").Value != null)
                        {
                            programversion = xdoc.Root.Element("Programversion").Value.ToString();
                            bookfreetoplay = xdoc.Root.Element("FreeToPlay").Value.Equals("True");
                            bookfreetoedit = xdoc.Root.Element("FreeToEdit").Value.Equals("True");
                            bookplaypass = xdoc.Root.Element("PlayPassword").Value;
                            bookeditpass = xdoc.Root.Element("EditPassword").Value;
                        }
                    }
                    else
                    {
                        bookdeveloperid = MbmApi.Kripto.Decrypt(xdoc.Root.Element("BookDeveloperId").Value);
                        bookenduserid = xdoc.Root.Element("BookEndUserId").Value;
                        if (xdoc.Root.Element("Programversion").Value != null)
                        {
                            programversion = xdoc.Root.Element("Programversion").Value.ToString();
                            bookfreetoplay = MbmApi.Kripto.Decrypt(xdoc.Root.Element("FreeToPlay").Value).Equals("True");
                            bookfreetoedit = MbmApi.Kripto.Decrypt(xdoc.Root.Element("FreeToEdit").Value).Equals("True");
                            bookplaypass = MbmApi.Kripto.Decrypt(xdoc.Root.Element("PlayPassword").Value);
                            bookeditpass = MbmApi.Kripto.Decrypt(xdoc.Root.Element("EditPassword").Value);
                        }

                    }



                }
                catch (Exception exception)
                {
                    MessageBox.Show(Resources.Prevod.Message_MBKX_NeMoguDaOtvorim);
                    MessageBox.Show(exception.ToString());
                }
            }
            if (programversion != string.Empty &&
              programversion != "1.0.2.34" &&
              programversion != "1.0.2.35" &&
              programversion != "1.0.2.36" &&
              programversion != "1.0.2.37" &&
              programversion != "1.0.2.38" &&
              programversion != "1.0.2.39" &&
              programversion != "1.0.2.40" &&
              programversion != "1.0.2.41" &&
              programversion != "1.0.2.42" &&
              !programversion.StartsWith("2.4") &&
              !programversion.StartsWith("2.5") &&
              !programversion.StartsWith("2.6"))
            {
                MessageBox.Show(Resources.Prevod.Message_TrebaNovaVerzija);
                return false;
            }

            // A developer match is checked before the end-user id. It marks the user as developer
            // but still goes through the password rules.
            if (bookdeveloperid == this.MyId)
            {
                Jestedeveloper = true;
                return ProveraLozinke(bookfreetoedit, bookeditpass, bookfreetoplay, bookplaypass);
            }
            Jestedeveloper = false;

            // An empty end-user id leaves the book open to anyone; otherwise only a matching MyId
            // gets through, and every other user gets the protected-data warning.
            if (bookenduserid == string.Empty || bookenduserid == null || bookenduserid == this.MyId)
            {
                return ProveraLozinke(bookfreetoedit, bookeditpass, bookfreetoplay, bookplaypass);

            }

            MessageBox.Show(Resources.Prevod.Message_PodaciSuZasticeni, Resources.Prevod.Upozorenje);
            return false;


        }

        /// <summary>
        /// Any exception from Globals.BookVersion becomes 0, which Zastita treats as a below-2500,
        /// plain-text book.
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


        /// <summary>
        /// Maps the two flags to an outcome. Free to edit returns true with MozeEditor true. Edit
        /// locked but play free returns true with MozeEditor false. Both locked asks for the play
        /// password. Each success first sends SetModePlayer to MainViewModel, which sets its
        /// IsEditorMode to false.
        /// </summary>
        private bool ProveraLozinke(bool bookfreetoedit, string bookeditpass, bool bookfreetoplay, string bookplaypass)
        {
            if (bookfreetoedit == false && bookfreetoplay == true)
            {
                Messenger.Default.Send<string, MainViewModel>("SetModePlayer");
                MozeEditor = false;
                return true;

            }
            if (bookfreetoedit == false && bookfreetoplay == false)
            {
                //ZatraziLozinku za play
                PaswordWindow passwordwindow = new PaswordWindow(Resources.Prevod.Password_LozinkaZaPlay);
                // Setting the owner keeps the modal dialog tied to and centred over the main
                // window.
                passwordwindow.Owner = Application.Current.MainWindow;
                // ShowDialog gives true only when the dialog was confirmed; closing it any other
                // way leads to false here.
                bool? ShowDialogResult = passwordwindow.ShowDialog();
                if (ShowDialogResult == true)
                {
                    // Both sides are trimmed, so leading and trailing spaces are ignored, but the
                    // comparison is case-sensitive.
                    if (passwordwindow.Password.Trim() == bookplaypass.Trim())
                    {
                        Messenger.Default.Send<string, MainViewModel>("SetModePlayer");
                        MozeEditor = false;
                        return true;
                    }
                    else
                    {
                        // A wrong password shows one message and fails; there is no second
                        // attempt.
                        MessageBox.Show(Resources.Prevod.Message_LozinkaNijedobra);
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            if (bookfreetoedit == true)
            {
                Messenger.Default.Send<string, MainViewModel>("SetModePlayer");
                MozeEditor = true;
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// The DataObjectMethod attribute marks this as the Select method for data-source tooling;
        /// it returns the Pages collection of the loaded Book.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public ObservableCollection<TemplateBookPage> GetBookPages()
        {
            return Book.Pages;
        }

    }

}
