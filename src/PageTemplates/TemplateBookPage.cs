using GalaSoft.MvvmLight.CommandWpf;
using Elrivik.Model;
using Elrivik.Properties;
using Elrivik.Resources;
using Elrivik.View;
using Elrivik.ViewModel;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GalaSoft.MvvmLight.Messaging;


namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Derives from FrameworkElement but does its change notification through its own
    /// PropertyChanged event rather than through dependency properties; all bindable state lives in
    /// the plain fields below.
    /// </summary>
    public class TemplateBookPage : FrameworkElement, INotifyPropertyChanged, IDisposable
    {
        private string _pageName;
        private string _pageType;
        /// <summary>
        /// A fresh Guid is generated for each constructed page; the PageId setter can replace it
        /// and raises PropertyChanged without marking the page dirty.
        /// </summary>
        private Guid _pageId;

        private string _headerText;
        private string _footerText;

        /// <summary>
        /// Nine path/caption pairs: each ImageN holds a full file path that LoadImage sets and
        /// DeleteImage empties, and ImageTextN holds the caption shown with it.
        /// </summary>
        private string _image1;
        private string _imagetext1;
        private string _image2;
        private string _imagetext2;
        private string _image3;
        private string _imagetext3;
        private string _image4;
        private string _imagetext4;
        private string _image5;
        private string _imagetext5;
        private string _image6;
        private string _imagetext6;
        private string _image7;
        private string _imagetext7;
        private string _image8;
        private string _imagetext8;
        private string _image9;
        private string _imagetext9;


        /// <summary>
        /// Rich-text strings are stored and returned unchanged; their setters notify but never mark
        /// the page dirty or message the book.
        /// </summary>
        private string _rtf1;
        private string _rtf2;
        private string _rtf3;

        /// <summary>
        /// Text1 is shared by three features: LoadPPT stores a presentation path in it, the Web2
        /// dialog in LoadYoutube edits it, and DeleteVideo("Web2") clears it. Text2 starts as "0";
        /// Text1 and Text3 start as null.
        /// </summary>
        private string _text1;
        private string _text2;
        private string _text3;

        /// <summary>
        /// _video1 holds the local media path that PlayVideoFullScreen plays, _youtube holds the
        /// link edited by the Youtube and Web dialogs, and _pdfPath is set by LoadPdf.
        /// </summary>
        private string _video1;
        private string _pdfPath;
        private string _youtube;
        /// <summary>
        /// Written directly by the constructor, so the initial colour raises no PropertyChanged.
        /// </summary>
        private Color pageColor;

        private int _pageNumber;

        /// <summary>
        /// Three MMControl objects addressed by the strings "MMControl1" to "MMControl3" in Play
        /// and Settings; the constructor creates them and Dispose sets them to null.
        /// </summary>
        MMControl mMControl1;
        MMControl mMControl2;
        MMControl mMControl3;

        /// <summary>
        /// Current selections of the two lists; the edit and delete commands of each list can
        /// execute only while the matching selection is non-null.
        /// </summary>
        private TTableDetail selectedDetail;
        private TTFile _selectedFile;
        private ObservableCollection<TTFile> ttFiles;
        private ObservableCollection<TTableDetail> tTDetails;

        /// <summary>
        /// Raises PropertyChanged on every set, but a colour change does not mark the page dirty.
        /// </summary>
        public Color PageColor
        {
            get { return pageColor; }
            set
            {
                pageColor = value;
                NotifyPropertyChanged("PageColor");
            }
        }
        /// <summary>
        /// Holds the link that the Youtube and Web dialogs edit; setting it neither marks the page
        /// dirty nor messages the book.
        /// </summary>
        public string Youtube
        {
            get { return _youtube; }
            set
            {
                _youtube = value;
                NotifyPropertyChanged("Youtube");
            }
        }
        public string PdfPath
        {
            get { return _pdfPath; }
            set
            {
                _pdfPath = value;
                NotifyPropertyChanged("PdfPath");
            }
        }
        private bool _isHardPage;
        private bool _IsPageDirty;
        private bool _isSelected;

        /// <summary>
        /// Notifies only on a real change, so assigning the current value again raises nothing and
        /// sends no message. Every change, to true or to false, sends "SetIsBookDirty"; the second
        /// type argument of Messenger.Send limits delivery to recipients of type MainBookViewModel.
        /// </summary>
        public bool IsPageDirty
        {
            get { return _IsPageDirty; }
            set
            {
                if (value != _IsPageDirty)
                {
                    _IsPageDirty = value;
                    NotifyPropertyChanged("IsPageDirty");
                    Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
                }
            }
        }
        /// <summary>
        /// Notifies on every set without any equality check and without marking the page dirty.
        /// </summary>
        public bool IsHardPage
        {
            get { return _isHardPage; }
            set
            {
                _isHardPage = value;
                NotifyPropertyChanged("IsHardPage");
            }
        }

        /// <summary>
        /// The equality guard suppresses repeated notifications; renumbering a page does not mark
        /// it dirty.
        /// </summary>
        public int PageNumber
        {
            get { return _pageNumber; }
            set
            {
                if (_pageNumber != value)
                {
                    _pageNumber = value;
                    this.NotifyPropertyChanged("PageNumber");
                }
            }
        }
        /// <summary>
        /// Selection state for the views only: it is guarded against redundant notifications and
        /// takes no part in dirty tracking.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged("IsSelected");
                }
            }


        }

        /// <summary>
        /// Replacing the control raises no PropertyChanged; Play and Settings always read the
        /// control currently stored in the field.
        /// </summary>
        public MMControl MMControl1
        {
            get { return mMControl1; }
            set
            {
                mMControl1 = value;
            }
        }

        public MMControl MMControl2
        {
            get { return mMControl2; }
            set
            {
                mMControl2 = value;
            }
        }

        public MMControl MMControl3
        {
            get { return mMControl3; }
            set
            {
                mMControl3 = value;
            }
        }
        /// <summary>
        /// Replacing the collection notifies but, unlike TTFiles, does not mark the page dirty;
        /// DetailAdd and DetailDelete change the existing collection and never pass through this
        /// setter.
        /// </summary>
        public ObservableCollection<TTableDetail> TTDetails
        {
            get { return tTDetails; }
            set
            {
                tTDetails = value;
                NotifyPropertyChanged("TTDetails");
            }
        }
        /// <summary>
        /// The inequality check skips any assignment equal to the current value, which includes the
        /// same instance that DetailEdit writes back after OK, so that write raises nothing.
        /// </summary>
        public TTableDetail SelectedDetail
        {
            get { return selectedDetail; }
            set
            {
                if (selectedDetail != value)
                {
                    selectedDetail = value;
                    NotifyPropertyChanged("SelectedDetail");
                }
            }
        }

        /// <summary>
        /// Marks the page dirty even when the name is unchanged; the constructor writes _pageName
        /// directly, so the default name neither dirties the page nor notifies.
        /// </summary>
        public string PageName
        {
            get { return _pageName; }
            set
            {
                _pageName = value;
                IsPageDirty = true;
                NotifyPropertyChanged("PageName");
            }
        }
        /// <summary>
        /// Always marks the page dirty, which is why a newly constructed page ends up dirty once
        /// the constructor sets "BLANK".
        /// </summary>
        public string PageType
        {
            get { return _pageType; }
            set
            {
                _pageType = value;
                IsPageDirty = true;
                NotifyPropertyChanged("PageType");
            }
        }
        /// <summary>
        /// No equality check and no dirty marking; only PropertyChanged is raised.
        /// </summary>
        public Guid PageId
        {
            get { return _pageId; }
            set
            {
                _pageId = value;
                NotifyPropertyChanged("PageId");
            }
        }

        /// <summary>
        /// Both flags start true, and their setters mark the page dirty on every assignment,
        /// including one that repeats the current value.
        /// </summary>
        private bool _isHeaderVisible = true;
        private bool _isFooterVisible = true;
        public bool IsHeaderVisible
        {
            get { return _isHeaderVisible; }
            set
            {
                _isHeaderVisible = value;
                IsPageDirty = true;
                NotifyPropertyChanged("IsHeaderVisible");
            }
        }
        public bool IsFooterVisible
        {
            get { return _isFooterVisible; }
            set
            {
                _isFooterVisible = value;
                IsPageDirty = true;
                NotifyPropertyChanged("IsFooterVisible");
            }
        }

        /// <summary>
        /// Has no equality guard, so TTFileEdit assigning the same item back after OK still raises
        /// PropertyChanged for SelectedFile.
        /// </summary>
        public TTFile SelectedFile
        {
            get { return _selectedFile; }
            set
            {
                _selectedFile = value;
                NotifyPropertyChanged("SelectedFile");
            }
        }

        /// <summary>
        /// Only replacing the whole collection marks the page dirty; TTFileAdd and TTFileDelete
        /// change the existing collection through Add and RemoveAt and never reach this setter.
        /// </summary>
        public ObservableCollection<TTFile> TTFiles
        {
            get { return ttFiles; }
            set
            {
                ttFiles = value;
                IsPageDirty = true;
                NotifyPropertyChanged("TTFiles");
            }
        }

        /// <summary>
        /// Builds a blank page with a new Guid, empty media slots, three new MMControl objects and
        /// two empty lists. The properties set through setters raise PropertyChanged while no
        /// handler is attached yet. Because the setters of PageType, Video1, Image1 and every
        /// ImageText mark the page dirty, the page leaves the constructor with IsPageDirty true.
        /// The image, caption and video setters also send "SetIsBookDirty" messages during
        /// construction.
        /// </summary>
        public TemplateBookPage()
        {
            IsPageDirty = false;

            _pageId = Guid.NewGuid();
            _pageName = "New Blank Book Page";
            // This is the first setter that marks the page dirty: IsPageDirty flips from false to
            // true here, which sends one "SetIsBookDirty" message.
            PageType = "BLANK";

            Text2 = "0";

            // The media slots start as empty strings rather than null; CanShowImage and the
            // CanExecute of PlayVideoFullScreenCommand treat empty and null alike as "nothing
            // loaded".
            Video1 = string.Empty;

            Image1 = string.Empty;
            ImageText1 = string.Empty;
            Image2 = string.Empty;
            ImageText2 = string.Empty;
            Image3 = string.Empty;
            ImageText3 = string.Empty;
            Image4 = string.Empty;
            ImageText4 = string.Empty;
            Image5 = string.Empty;
            ImageText5 = string.Empty;
            Image6 = string.Empty;
            ImageText6 = string.Empty;
            Image7 = string.Empty;
            ImageText7 = string.Empty;
            Image8 = string.Empty;
            ImageText8 = string.Empty;
            Image9 = string.Empty;
            ImageText9 = string.Empty;
            Youtube = string.Empty;
            PdfPath = string.Empty;

            // The fixed ARGB string is parsed once by ColorConverter and written to the field,
            // bypassing the PageColor setter.
            pageColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");

            // Each slot gets its own MMControl, so Play and Settings find an object for every slot
            // after construction.
            MMControl1 = new MMControl();
            MMControl2 = new MMControl();
            MMControl3 = new MMControl();

            // The collections are assigned to their fields, which skips the dirty-marking TTFiles
            // setter and the TTDetails notification.
            ttFiles = new ObservableCollection<TTFile>();
            tTDetails = new ObservableCollection<TTableDetail>();
            if (ttFiles.Count() > 0)
                _selectedFile = ttFiles[0];

        }

        public string Rtf1
        {
            get { return _rtf1; }
            set
            {
                _rtf1 = value;
                this.NotifyPropertyChanged("Rtf1");
            }
        }
        public string Rtf2
        {
            get { return _rtf2; }
            set
            {
                _rtf2 = value;
                this.NotifyPropertyChanged("Rtf2");
            }
        }
        public string Rtf3
        {
            get { return _rtf3; }
            set
            {
                _rtf3 = value;
                this.NotifyPropertyChanged("Rtf3");
            }
        }
        /// <summary>
        /// An unchanged value returns early; a change notifies but does not mark the page dirty.
        /// FooterText follows the same rule.
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set
            {
                if (value == _headerText)
                    return;

                _headerText = value;
                this.NotifyPropertyChanged("HeaderText");
            }
        }
        public string FooterText
        {
            get { return _footerText; }
            set
            {
                if (value == _footerText)
                    return;

                _footerText = value;
                this.NotifyPropertyChanged("FooterText");
            }
        }
        /// <summary>
        /// Sets IsPageDirty and also sends "SetIsBookDirty" itself, so a change made while the page
        /// is clean delivers the message twice: once from IsPageDirty and once from this line.
        /// </summary>
        public string Image1
        {
            get { return _image1; }
            set
            {
                _image1 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("Image1");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
        }
        /// <summary>
        /// Image2 to Image9 notify and send "SetIsBookDirty" but, unlike Image1, do not set
        /// IsPageDirty.
        /// </summary>
        public string Image2
        {
            get { return _image2; }
            set
            {
                _image2 = value;
                this.NotifyPropertyChanged("Image2");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string Image3
        {
            get { return _image3; }
            set
            {
                _image3 = value;
                this.NotifyPropertyChanged("Image3");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string Image4
        {
            get { return _image4; }
            set
            {
                _image4 = value;
                this.NotifyPropertyChanged("Image4");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string Image5
        {
            get { return _image5; }
            set
            {
                _image5 = value;
                this.NotifyPropertyChanged("Image5");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string Image6
        {
            get { return _image6; }
            set
            {
                _image6 = value;
                this.NotifyPropertyChanged("Image6");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string Image7
        {
            get { return _image7; }
            set
            {
                _image7 = value;
                this.NotifyPropertyChanged("Image7");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string Image8
        {
            get { return _image8; }
            set
            {
                _image8 = value;
                this.NotifyPropertyChanged("Image8");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string Image9
        {
            get { return _image9; }
            set
            {
                _image9 = value;
                this.NotifyPropertyChanged("Image9");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        /// <summary>
        /// Every caption setter marks the page dirty and messages the book, whether or not the text
        /// actually changed.
        /// </summary>
        public string ImageText1
        {
            get { return _imagetext1; }
            set
            {
                _imagetext1 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText1");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
        }
        public string ImageText2
        {
            get { return _imagetext2; }
            set
            {
                _imagetext2 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText2");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
        }
        public string ImageText3
        {
            get { return _imagetext3; }
            set
            {
                _imagetext3 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText3");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string ImageText4
        {
            get { return _imagetext4; }
            set
            {
                _imagetext4 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText4");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string ImageText5
        {
            get { return _imagetext5; }
            set
            {
                _imagetext5 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText5");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string ImageText6
        {
            get { return _imagetext6; }
            set
            {
                _imagetext6 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText6");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string ImageText7
        {
            get { return _imagetext7; }
            set
            {
                _imagetext7 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText7");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string ImageText8
        {
            get { return _imagetext8; }
            set
            {
                _imagetext8 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText8");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        public string ImageText9
        {
            get { return _imagetext9; }
            set
            {
                _imagetext9 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("ImageText9");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");

            }
        }
        /// <summary>
        /// Sends "SetIsBookDirty" without touching IsPageDirty; the Text2 and Text3 setters do
        /// neither and only notify.
        /// </summary>
        public string Text1
        {
            get { return _text1; }
            set
            {
                _text1 = value;
                NotifyPropertyChanged("Text1");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
        }
        public string Text2
        {
            get { return _text2; }
            set
            {
                _text2 = value;
                NotifyPropertyChanged("Text2");
            }
        }
        public string Text3
        {
            get { return _text3; }
            set
            {
                _text3 = value;
                NotifyPropertyChanged("Text3");
            }
        }

        /// <summary>
        /// Marks the page dirty and messages the book; PlayVideoFullScreenCommand can execute only
        /// while this value is neither null nor empty.
        /// </summary>
        public string Video1
        {
            get { return _video1; }
            set
            {
                _video1 = value;
                IsPageDirty = true;
                NotifyPropertyChanged("Video1");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
        }

        private ICommand _playCommand;
        /// <summary>
        /// Created on first read and then cached, so every binding shares one command; the command
        /// parameter names the MMControl slot to act on.
        /// </summary>
        public ICommand PlayCommand
        {
            get
            {
                if (_playCommand == null)
                {
                    _playCommand = new RelayCommand<string>(Play);
                }
                return _playCommand;
            }
        }
        /// <summary>
        /// Dispatches on the SelectedAction.ActionId of the named control: ids 2 and 3 pass
        /// FileToPlayPath to Process.Start, ids 4 and 5 open a modal AudioVideoPlayer bound to the
        /// control, and id 1 opens a modal InfoTextWindow showing it. Any other id, or a name
        /// outside "MMControl1" to "MMControl3", does nothing. For example, Play("MMControl2") with
        /// ActionId 5 shows the player with its Video1.Source set to MMControl2.FileToPlayPath.
        /// </summary>
        private void Play(string kontrola)
        {
            if (kontrola == "MMControl1")
            {
                int id = MMControl1.SelectedAction.ActionId;

                if (id == 2 || id == 3)
                {
                    try
                    {
                        // A null FileToPlayPath throws here, and the catch turns that into the
                        // file-not-found error window, as it does for a failed Process.Start.
                        String dokument = MMControl1.FileToPlayPath.ToString();
                        Process.Start(dokument);
                    }
                    catch (Exception)
                    {
                        ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                        error.Owner = App.Current.MainWindow;
                        error.ShowDialog();
                    }
                }
                if (id == 4 || id == 5)
                {
                    try
                    {
                        // The player is bound to the control itself, so whatever the player window
                        // binds to is read from this MMControl.
                        MMControl mm = MMControl1;
                        AudioVideoPlayer player = new AudioVideoPlayer();
                        player.ResizeMode = ResizeMode.CanResize;
                        // Appends the file name to the window's existing title; a path ending in
                        // clip.mp4 adds " - clip.mp4".
                        player.Title += " - " + Path.GetFileName(mm.FileToPlayPath);
                        player.DataContext = mm;
                        player.Owner = App.Current.MainWindow;
                        // The Uri constructor needs an absolute path or URI; a relative, empty or
                        // null FileToPlayPath throws before the window is shown, and the catch
                        // reports it.
                        player.Video1.Source = new Uri(mm.FileToPlayPath);
                        player.ShowDialog();
                    }
                    catch (Exception)
                    {
                        ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                        error.Owner = App.Current.MainWindow;
                        error.ShowDialog();
                    }
                }

                // This branch has no try block, so an exception raised while building or showing
                // the info window reaches the command caller.
                if (id == 1)
                {
                    InfoTextWindow view = new InfoTextWindow();
                    view.DataContext = MMControl1;
                    view.Owner = App.Current.MainWindow;
                    view.ShowDialog();
                }
            }

            if (kontrola == "MMControl2")
            {
                // Same three branches as for MMControl1, applied to MMControl2.
                int id = MMControl2.SelectedAction.ActionId;

                if (id == 2 || id == 3)
                {
                    try
                    {
                        String dokument = MMControl2.FileToPlayPath.ToString();
                        Process.Start(dokument);
                    }
                    catch (Exception)
                    {
                        ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                        error.Owner = App.Current.MainWindow;
                        error.ShowDialog();
                    }
                }
                if (id == 4 || id == 5)
                {
                    try
                    {
                        MMControl mm = MMControl2;
                        AudioVideoPlayer player = new AudioVideoPlayer();
                        player.ResizeMode = ResizeMode.CanResize;
                        player.Title += " - " + Path.GetFileName(mm.FileToPlayPath);
                        player.DataContext = mm;
                        player.Owner = App.Current.MainWindow;
                        player.Video1.Source = new Uri(mm.FileToPlayPath);
                        player.ShowDialog();
                    }
                    catch (Exception)
                    {
                        ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                        error.Owner = App.Current.MainWindow;
                        error.ShowDialog();
                    }
                }

                if (id == 1)
                {
                    InfoTextWindow view = new InfoTextWindow();
                    view.DataContext = MMControl2;
                    view.Owner = App.Current.MainWindow;
                    view.ShowDialog();
                }
            }
            if (kontrola == "MMControl3")
            {
                // Same three branches again, applied to MMControl3.
                int id = MMControl3.SelectedAction.ActionId;

                if (id == 2 || id == 3)
                {
                    try
                    {
                        String dokument = MMControl3.FileToPlayPath.ToString();

                        Process.Start(dokument);
                    }
                    catch (Exception)
                    {
                        ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                        error.Owner = App.Current.MainWindow;
                        error.ShowDialog();
                    }
                }
                if (id == 4 || id == 5)
                {
                    try
                    {
                        MMControl mm = MMControl3;
                        AudioVideoPlayer player = new AudioVideoPlayer();
                        player.ResizeMode = ResizeMode.CanResize;
                        player.Title += " - " + Path.GetFileName(mm.FileToPlayPath);
                        player.DataContext = mm;
                        player.Owner = App.Current.MainWindow;
                        player.Video1.Source = new Uri(mm.FileToPlayPath);
                        player.ShowDialog();
                    }
                    catch (Exception)
                    {
                        ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                        error.Owner = App.Current.MainWindow;
                        error.ShowDialog();
                    }
                }
                if (id == 1)
                {
                    InfoTextWindow view = new InfoTextWindow();
                    view.DataContext = MMControl3;
                    view.Owner = App.Current.MainWindow;
                    view.ShowDialog();
                }
            }
        }

        private ICommand _settingsCommand;
        /// <summary>
        /// Cached on first read like the other commands; the parameter names the MMControl slot
        /// whose settings are edited.
        /// </summary>
        public ICommand SettingsCommand
        {
            get
            {
                if (_settingsCommand == null)
                {
                    _settingsCommand = new RelayCommand<string>(Settings);
                }
                return _settingsCommand;
            }
        }

        /// <summary>
        /// Opens a modal SettingsWindow bound to the named control, which edits it in place.
        /// SelectedAction, ImagePath, FileToPlayPath and InfoText are copied first, and unless
        /// ShowDialog returns true, all four are written back, so only confirming the window keeps
        /// the edits. A name other than "MMControl1" to "MMControl3" opens nothing.
        /// </summary>
        private void Settings(string kontrola)
        {
            if (kontrola == "MMControl1")
            {
                SettingsWindow view = new SettingsWindow();
                view.DataContext = MMControl1;
                view.Owner = App.Current.MainWindow;
                // The old SelectedAction is captured before the combo index is set, so if that
                // assignment writes back to the control, cancelling still restores the earlier
                // action.
                ActionType oldSelectedAction = MMControl1.SelectedAction;
                string oldImagePath = MMControl1.ImagePath;
                string oldFilePath = MMControl1.FileToPlayPath;
                // ActionId is used directly as the index into comboAction, so an action's id must
                // equal its position in that combo box.
                view.comboAction.SelectedIndex = MMControl1.SelectedAction.ActionId;
                string oldInfoText = MMControl1.InfoText;

                // ShowDialog returns bool?; the test != true sends both false and null into the
                // restore path.
                if (view.ShowDialog() != true)
                {
                    MMControl1.SelectedAction = oldSelectedAction;
                    MMControl1.ImagePath = oldImagePath;
                    MMControl1.FileToPlayPath = oldFilePath;
                    MMControl1.InfoText = oldInfoText;
                }

            }
            //2. dugme za prikaz, promenu, koriscenje materijala
            if (kontrola == "MMControl2")
            {
                // Same snapshot, show and restore sequence as for MMControl1, applied to
                // MMControl2.
                SettingsWindow view = new SettingsWindow();
                view.DataContext = MMControl2;
                view.Owner = App.Current.MainWindow;
                ActionType oldSelectedAction = MMControl2.SelectedAction;
                string oldImagePath = MMControl2.ImagePath;
                string oldFilePath = MMControl2.FileToPlayPath;
                view.comboAction.SelectedIndex = MMControl2.SelectedAction.ActionId;
                string oldInfoText = MMControl2.InfoText;


                if (view.ShowDialog() != true)
                {
                    MMControl2.SelectedAction = oldSelectedAction;
                    MMControl2.ImagePath = oldImagePath;
                    MMControl2.FileToPlayPath = oldFilePath;
                    MMControl2.InfoText = oldInfoText;
                }
            }
            //3. dugme za prikaz, promenu, koriscenje materijala
            if (kontrola == "MMControl3")
            {
                // Same snapshot, show and restore sequence, applied to MMControl3.
                SettingsWindow view = new SettingsWindow();
                view.DataContext = MMControl3;
                view.Owner = App.Current.MainWindow;
                ActionType oldSelectedAction = MMControl3.SelectedAction;
                string oldImagePath = MMControl3.ImagePath;
                string oldFilePath = MMControl3.FileToPlayPath;
                view.comboAction.SelectedIndex = MMControl3.SelectedAction.ActionId;
                string oldInfoText = MMControl3.InfoText;

                if (view.ShowDialog() != true)
                {
                    MMControl3.SelectedAction = oldSelectedAction;
                    MMControl3.ImagePath = oldImagePath;
                    MMControl3.FileToPlayPath = oldFilePath;
                    MMControl3.InfoText = oldInfoText;
                }
            }
        }

        private ICommand _deleteVideoCommand;
        /// <summary>
        /// Cached on first read; the parameter chooses which link field is cleared along with
        /// Video1.
        /// </summary>
        public ICommand DeleteVideoCommand
        {
            get
            {
                if (_deleteVideoCommand == null)
                {
                    _deleteVideoCommand = new RelayCommand<string>(DeleteVideo);
                }
                return _deleteVideoCommand;
            }
        }

        /// <summary>
        /// Clears Video1 for every argument; "Web" also clears Youtube and "Web2" also clears
        /// Text1. For example, DeleteVideo("Web") leaves Youtube and Video1 empty and Text1
        /// untouched. Clearing Video1 goes through its setter, so each call marks the page dirty
        /// and messages the book.
        /// </summary>
        private void DeleteVideo(string obj)
        {
            if (obj == "Web")
            {
                Youtube = string.Empty;
            }
            if (obj == "Web2")
            {
                Text1 = string.Empty;
            }
            Video1 = string.Empty;
        }

        private ICommand _loadPdfCommand;
        /// <summary>
        /// A parameterless RelayCommand, unlike the slot-based commands around it, because there is
        /// only one PDF slot.
        /// </summary>
        public ICommand LoadPdfCommand
        {
            get
            {
                if (_loadPdfCommand == null)
                {
                    _loadPdfCommand = new RelayCommand(LoadPdf);
                }
                return _loadPdfCommand;
            }
        }

        private ICommand _loadPPTCommand;
        public ICommand LoadPPTCommand
        {
            get
            {
                if (_loadPPTCommand == null)
                {
                    _loadPPTCommand = new RelayCommand<String>(LoadPPT);
                }
                return _loadPPTCommand;
            }
        }
        private ICommand _loadImageCommand;
        /// <summary>
        /// Cached on first read; the string parameter names the image slot, "Image1" to "Image9",
        /// that receives the chosen file.
        /// </summary>
        public ICommand LoadImageCommand
        {
            get
            {
                if (_loadImageCommand == null)
                {
                    _loadImageCommand = new RelayCommand<String>(LoadImage);
                }
                return _loadImageCommand;
            }
        }

        private ICommand _deleteImageCommand;
        public ICommand DeleteImageCommand
        {
            get
            {
                if (_deleteImageCommand == null)
                {
                    _deleteImageCommand = new RelayCommand<string>(DeleteImage);
                }
                return _deleteImageCommand;
            }
        }

        /// <summary>
        /// Writes an empty string, not null, into the named slot, which makes CanShowImage return
        /// false for it afterwards. Names other than "Image1" to "Image9" change nothing.
        /// </summary>
        private void DeleteImage(String image)
        {
            try
            {
                if (image == "Image1")
                {
                    Image1 = string.Empty;
                }
                if (image == "Image2")
                {
                    Image2 = string.Empty;
                }
                if (image == "Image3")
                {
                    Image3 = string.Empty;
                }
                if (image == "Image4")
                {
                    Image4 = string.Empty;
                }
                if (image == "Image5")
                {
                    Image5 = string.Empty;
                }
                if (image == "Image6")
                {
                    Image6 = string.Empty;
                }
                if (image == "Image7")
                {
                    Image7 = string.Empty;
                }
                if (image == "Image8")
                {
                    Image8 = string.Empty;
                }
                if (image == "Image9")
                {
                    Image9 = string.Empty;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Prevod.Greska_NeMoguDaObrisemFajl);
            }
        }

        /// <summary>
        /// Shows an image picker that starts in the last used images folder, and on OK stores the
        /// chosen full path in the named slot. The folder is saved to the settings before the slot
        /// name is matched, so an unrecognised name still updates the remembered folder. Cancelling
        /// leaves the settings and all slots unchanged.
        /// </summary>
        private void LoadImage(String image)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Prevod.OFD_FilterSlike;

            // InitialDirectory is set only when the stored folder is non-empty; otherwise the
            // dialog picks its own starting folder.
            if (Properties.Settings.Default.DefaultImagesFolder != string.Empty && Properties.Settings.Default.DefaultImagesFolder != null)
                ofd.InitialDirectory = Properties.Settings.Default.DefaultImagesFolder;

            bool? result = ofd.ShowDialog();
            if (result == true && result != null)
            {
                // For a chosen file D:\Media\photo.jpg, GetDirectoryName gives D:\Media, which is
                // saved at once and becomes the next starting folder for this picker.
                Properties.Settings.Default.DefaultImagesFolder = System.IO.Path.GetDirectoryName(ofd.FileName);
                Properties.Settings.Default.Save();

                try
                {
                    if (image == "Image1")
                    {
                        Image1 = ofd.FileName;
                    }
                    if (image == "Image2")
                    {
                        Image2 = ofd.FileName;
                    }
                    if (image == "Image3")
                    {
                        Image3 = ofd.FileName;
                    }
                    if (image == "Image4")
                    {
                        Image4 = ofd.FileName;
                    }
                    if (image == "Image5")
                    {
                        Image5 = ofd.FileName;
                    }
                    if (image == "Image6")
                    {
                        Image6 = ofd.FileName;
                    }
                    if (image == "Image7")
                    {
                        Image7 = ofd.FileName;
                    }
                    if (image == "Image8")
                    {
                        Image8 = ofd.FileName;
                    }
                    if (image == "Image9")
                    {
                        Image9 = ofd.FileName;
                    }

                }
                catch (Exception)
                {
                    MessageBox.Show(Prevod.Greska_NeMoguDaUcitamSliku);
                }
            }
        }

        private ICommand _showImageCommand;

        /// <summary>
        /// CanShowImage receives the same string parameter as ShowImage, so each bound button is
        /// enabled only while its own slot holds a path.
        /// </summary>
        public ICommand ShowImageCommand
        {
            get
            {
                if (_showImageCommand == null)
                {
                    _showImageCommand = new RelayCommand<string>(ShowImage, CanShowImage);
                }
                return _showImageCommand;
            }
        }

        /// <summary>
        /// Returns true only for a name from "Image1" to "Image9" whose slot is neither null nor
        /// empty; any other name, including null, returns false. For example, after
        /// DeleteImage("Image4") sets Image4 to "", a button passing "Image4" becomes disabled.
        /// </summary>
        private bool CanShowImage(string image)
        {
            if (image == "Image1")
            {
                string image1path = Image1;
                if (image1path == string.Empty || image1path == null)
                    return false;
                else
                    return true;
            }
            if (image == "Image2")
            {
                string image2path = Image2;
                if (image2path == string.Empty || image2path == null)
                    return false;
                else
                    return true;
            }
            if (image == "Image3")
            {
                string image3path = Image3;
                if (image3path == string.Empty || image3path == null)
                    return false;
                else
                    return true;            
            }

            if (image == "Image4")
            {
                string image4path = Image4;
                if (image4path == string.Empty || image4path == null)
                    return false;
                else
                    return true;
            }        
            if (image == "Image5")
            {
                string image5path = Image5;
                if (image5path == string.Empty || image5path == null)
                    return false;
                else
                    return true;
            }
            if (image == "Image6")
            {
                string image6path = Image6;
                if (image6path == string.Empty || image6path == null)
                    return false;
                else
                    return true;
            }
            if (image == "Image7")
            {
                string image7path = Image7;
                if (image7path == string.Empty || image7path == null)
                    return false;
                else
                    return true;
            }
            if (image == "Image8")
            {
                string image8path = Image8;
                if (image8path == string.Empty || image8path == null)
                    return false;
                else
                    return true;
            }
            if (image == "Image9")
            {
                string image9path = Image9;
                if (image9path == string.Empty || image9path == null)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Passes the named slot's path to Process.Start when the slot is neither empty nor null;
        /// unknown names and empty slots do nothing. Any exception from starting the process shows
        /// a message box instead of propagating.
        /// </summary>
        private void ShowImage(string image)
        {
            try
            {
                if (image == "Image1")
                {
                    String image1path = Image1;
                    if (image1path != string.Empty && image1path != null)
                        Process.Start(image1path);
                }
                if (image == "Image2")
                {
                    String image2path = Image2;
                    if (image2path != string.Empty && image2path != null)
                        Process.Start(image2path);
                }
                if (image == "Image3")
                {
                    String image3path = Image3;
                    if (image3path != string.Empty && image3path != null)
                        Process.Start(image3path);
                }
                if (image == "Image4")
                {
                    String image4path = Image4;
                    if (image4path != string.Empty && image4path != null)
                        Process.Start(image4path);
                }
                if (image == "Image5")
                {
                    String image5path = Image5;
                    if (image5path != string.Empty && image5path != null)
                        Process.Start(image5path);
                }
                if (image == "Image6")
                {
                    String image6path = Image6;
                    if (image6path != string.Empty && image6path != null)
                        Process.Start(image6path);
                }
                if (image == "Image7")
                {
                    String image7path = Image7;
                    if (image7path != string.Empty && image7path != null)
                        Process.Start(image7path);
                }
                if (image == "Image8")
                {
                    String image8path = Image8;
                    if (image8path != string.Empty && image8path != null)
                        Process.Start(image8path);
                }
                if (image == "Image9")
                {
                    String image9path = Image9;
                    if (image9path != string.Empty && image9path != null)
                        Process.Start(image9path);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Can't open image file");
            }
        }

        private ICommand _loadVideoCommand;
        /// <summary>
        /// Cached on first read; the parameter must be "Video1" for the chosen file to be stored.
        /// </summary>
        public ICommand LoadVideoCommand
        {
            get
            {
                if (_loadVideoCommand == null)
                {
                    _loadVideoCommand = new RelayCommand<String>(LoadVideo);
                }
                return _loadVideoCommand;
            }
        }
        /// <summary>
        /// Same picker pattern as LoadImage, using the multimedia folder setting and the video
        /// filter. Only "Video1" is recognised; any other name still updates the remembered folder
        /// but stores no path.
        /// </summary>
        private void LoadVideo(String video)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Prevod.OFD_FilterVideo;

            if (Properties.Settings.Default.DefaultMultimediaFolder != string.Empty && Properties.Settings.Default.DefaultMultimediaFolder != null)
                ofd.InitialDirectory = Properties.Settings.Default.DefaultMultimediaFolder;

            bool? result = ofd.ShowDialog();
            if (result == true && result != null)
            {
                Properties.Settings.Default.DefaultMultimediaFolder = System.IO.Path.GetDirectoryName(ofd.FileName);
                Properties.Settings.Default.Save();

                try
                {
                    if (video == "Video1")
                    {
                        Video1 = ofd.FileName;
                    }                 

                }
                catch (Exception)
                {
                    MessageBox.Show(Prevod.Greska_NeMoguDaOtvorimFajl);
                }
            }
        }

        private ICommand _loadYoutubeCommand;
        /// <summary>
        /// Cached on first read; the parameter, "Youtube", "Web" or "Web2", selects the dialog that
        /// LoadYoutube opens.
        /// </summary>
        public ICommand LoadYoutubeCommand
        {
            get
            {
                if (_loadYoutubeCommand == null)
                {
                    _loadYoutubeCommand = new RelayCommand<String>(LoadYoutube);
                }
                return _loadYoutubeCommand;
            }
        }
        /// <summary>
        /// All three dialogs (YoutubeWindow, WebWindow, WebWindow2) are bound to this page, so
        /// typing writes straight into Youtube or Text1.
        /// The old values are saved first and put back on cancel: "Youtube" and "Web" both restore
        /// Youtube, while "Web2" restores Text1.
        /// </summary>
        private void LoadYoutube(String option)
        {
            // Both old values are captured before any dialog opens, whatever the option, so each
            // branch can restore the field its dialog edits.
            try
            {
                String oldLink = Youtube;
                String oldName = Text1;

                if (option == "Youtube")
                {
                    YoutubeWindow link = new YoutubeWindow(Prevod.Youtube_Naslov, Prevod.Youtube_Poruka);
                    link.DataContext = this;
                    link.Owner = App.Current.MainWindow;
                    bool? result = link.ShowDialog();

                    if (result == true && result != null)
                    {
                        // Sent without a target type, so every recipient registered for string
                        // messages on Messenger.Default receives it; by this point Youtube already
                        // holds the new link.
                        Messenger.Default.Send<String>("UcitajYoutube");
                    }
                    else
                    {
                        Youtube = oldLink;
                    }
                }
                if (option == "Web")
                {
                    WebWindow link = new WebWindow(Prevod.Web_Naslov, Prevod.Web_Poruka);
                    link.DataContext = this;
                    link.Owner = App.Current.MainWindow;
                    bool? result = link.ShowDialog();

                    if (result == true && result != null)
                    {
                        // Broadcast the same way as "UcitajYoutube", after the Web dialog has
                        // written its link into Youtube.
                        Messenger.Default.Send<String>("UcitajWeb");
                    }
                    else
                    {
                        Youtube = oldLink;
                    }
                }
                if (option == "Web2")
                {
                    WebWindow2 link = new WebWindow2(Prevod.Web_Naslov, Prevod.Web_Poruka);
                    link.DataContext = this;
                    link.Owner = App.Current.MainWindow;
                    bool? result = link.ShowDialog();

                    if (result == true && result != null)
                    {
                        // Receivers of "UcitajWeb2" find the new value in Text1, the field the
                        // WebWindow2 dialog edits.
                        Messenger.Default.Send<String>("UcitajWeb2");
                    }
                    else
                    {
                        Text1 = oldName;
                    }
                }
            }
            catch (Exception)
            {
                // The catch covers building and showing any of the three dialogs; on failure the
                // fields keep whatever the dialog wrote before the exception.
                MessageBox.Show(Prevod.Greska_NeMoguDaPronadjemFajl, Prevod.Greska);
            }
        }

        private ICommand _playVideoFullScreenCommand;
        /// <summary>
        /// CanExecute requires a non-empty Video1, so the constructor's empty default keeps the
        /// command disabled until LoadVideo stores a path.
        /// </summary>
        public ICommand PlayVideoFullScreenCommand
        {
            get
            {
                if (_playVideoFullScreenCommand == null)
                {
                    _playVideoFullScreenCommand = new RelayCommand(
                        () => PlayVideoFullScreen(),
                        () => (Video1 != string.Empty && Video1 != null));
                }
                return _playVideoFullScreenCommand;
            }
        }
        /// <summary>
        /// Unlike Play, this calls Show, so the player window is modeless and the method returns at
        /// once; its DataContext is this page rather than an MMControl. A failure shows the full
        /// exception text, for example the UriFormatException raised for a relative Video1 path.
        /// </summary>
        private void PlayVideoFullScreen()
        {
            try
            {
                AudioVideoPlayer player = new AudioVideoPlayer();
                player.Title += " - " + Path.GetFileName(Video1);
                player.DataContext = this;
                player.Owner = App.Current.MainWindow;
                player.Video1.Source = new Uri(Video1);
                player.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private ICommand _tTFileAddCommand;
        /// <summary>
        /// Always executable; adding a file needs no selection.
        /// </summary>
        public ICommand TTFileAddCommand
        {
            get
            {
                if (_tTFileAddCommand == null)
                {
                    _tTFileAddCommand = new RelayCommand(
                        () => TTFileAdd(),
                        () => true);
                }
                return _tTFileAddCommand;
            }
        }
        /// <summary>
        /// The dialog edits a new TTFile, which is appended to TTFiles only when the dialog returns
        /// true, so cancelling simply discards the object. Adding goes through the collection, not
        /// the TTFiles setter, so IsPageDirty is not set here.
        /// </summary>
        private void TTFileAdd()
        {
            try
            {
                TTFile tTFile = new TTFile();
                TTFileWindow view = new TTFileWindow(Prevod.TTFile_Naslov_New, Prevod.TTFile_Poruka_New);
                view.DataContext = tTFile;
                view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                view.Owner = App.Current.MainWindow;

                if (view.ShowDialog() == true)
                {
                    TTFiles.Add(tTFile);
                }
            }
            catch (Exception)
            {
                ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                error.Owner = App.Current.MainWindow;
                error.ShowDialog();
            }
        }

        private ICommand _tTFileEditCommand;
        /// <summary>
        /// Enabled only while SelectedFile is non-null, because TTFileEdit reads its fields
        /// straight away.
        /// </summary>
        public ICommand TTFileEditCommand
        {
            get
            {
                if (_tTFileEditCommand == null)
                {
                    _tTFileEditCommand = new RelayCommand(
                        () => TTFileEdit(),
                        () => SelectedFile != null);
                }
                return _tTFileEditCommand;
            }
        }

        /// <summary>
        /// The dialog is bound to the selected item itself, so edits are live. Six fields are
        /// copied before the window opens and written back unless the dialog returns true. On OK
        /// the same object is assigned to SelectedFile again, which only raises its
        /// PropertyChanged.
        /// </summary>
        private void TTFileEdit()
        {
            try
            {
                string oldOrderNo = SelectedFile.OrderNo;
                string oldDescription = SelectedFile.Description;
                string oldCopyrightNote = SelectedFile.CopyrightNotes;
                string oldFilePath = SelectedFile.FilePath;
                bool oldIsInternetLink = SelectedFile.IsInternetLink;
                string oldComment = SelectedFile.Comment;

                TTFile tTFile = SelectedFile;
                TTFileWindow view = new TTFileWindow(Prevod.TTFile_Naslov_Edit, Prevod.TTFile_Poruka_Edit);
                view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                view.DataContext = tTFile;
                view.Owner = App.Current.MainWindow;
                if (view.ShowDialog() == true)
                {
                    SelectedFile = tTFile;
                }
                else
                {
                    SelectedFile.OrderNo = oldOrderNo;
                    SelectedFile.Description = oldDescription;
                    SelectedFile.CopyrightNotes = oldCopyrightNote;
                    SelectedFile.FilePath = oldFilePath;
                    SelectedFile.IsInternetLink = oldIsInternetLink;
                    SelectedFile.Comment = oldComment;
                }
            }
            catch (Exception)
            {
                ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                error.Owner = App.Current.MainWindow;
                error.ShowDialog();
            }
        }

        private ICommand _tTFileDeleteCommand;
        /// <summary>
        /// Enabled only while SelectedFile is non-null; the item is expected to be an element of
        /// TTFiles.
        /// </summary>
        public ICommand TTFileDeleteCommand
        {
            get
            {
                if (_tTFileDeleteCommand == null)
                {
                    _tTFileDeleteCommand = new RelayCommand(
                        () => TTFileDelete(),
                        () => SelectedFile != null);
                }
                return _tTFileDeleteCommand;
            }
        }

        /// <summary>
        /// Removes the selected item only after the confirmation window returns true. The index
        /// comes from IndexOf, so SelectedFile must be in TTFiles at that moment. SelectedFile is
        /// not reset here.
        /// </summary>
        private void TTFileDelete()
        {
            ConfirmDeleteWindow view = new ConfirmDeleteWindow();
            view.Owner = App.Current.MainWindow;
            if (view.ShowDialog() == true)
            {
                TTFiles.RemoveAt(TTFiles.IndexOf(SelectedFile));
            }
        }


        private ICommand _detailAddCommand;

        /// <summary>
        /// Always executable; adding a detail needs no selection.
        /// </summary>
        public ICommand DetailAddCommand
        {
            get
            {
                if (_detailAddCommand == null)
                {
                    _detailAddCommand = new RelayCommand(
                        () => DetailAdd(),
                        () => true);
                }
                return _detailAddCommand;
            }
        }

        /// <summary>
        /// Same pattern as TTFileAdd: a new TTableDetail is edited in the dialog and appended to
        /// TTDetails only on OK.
        /// </summary>
        private void DetailAdd()
        {
            try
            {
                TTableDetail tTableDetail = new TTableDetail();
                DetailWindow view = new DetailWindow(Prevod.Details_Naslov_New, Prevod.Details_Poruka_New);
                view.DataContext = tTableDetail;
                view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                view.Owner = App.Current.MainWindow;
                if (view.ShowDialog() == true)
                {
                    TTDetails.Add(tTableDetail);
                }

            }
            catch (Exception)
            {
                ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                error.Owner = App.Current.MainWindow;
                error.ShowDialog();
            }
        }

        private ICommand _detailEditCommand;
        public ICommand DetailEditCommand
        {
            get
            {
                if (_detailEditCommand == null)
                {
                    _detailEditCommand = new RelayCommand(
                        () => DetailEdit(),
                        () => SelectedDetail != null);
                }
                return _detailEditCommand;
            }
        }

        /// <summary>
        /// Binds the dialog to the selected detail and edits it in place; Minute, Name and Comment
        /// are copied first and restored unless the dialog returns true.
        /// </summary>
        private void DetailEdit()
        {
            try
            {
                int oldMinute = SelectedDetail.Minute;
                string oldName = SelectedDetail.Name;
                string oldComment = SelectedDetail.Comment;

                TTableDetail tTableDetail = SelectedDetail;
                DetailWindow view = new DetailWindow(Prevod.Details_Naslov_Edit, Prevod.Details_Poruka_Edit);
                view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                view.DataContext = tTableDetail;
                view.Owner = App.Current.MainWindow;
                if (view.ShowDialog() == true)
                {
                    SelectedDetail = tTableDetail;
                }
                else
                {
                    SelectedDetail.Minute = oldMinute;
                    SelectedDetail.Name = oldName;
                    SelectedDetail.Comment = oldComment;
                }
            }
            catch (Exception)
            {
                ErrorWindow error = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                error.Owner = App.Current.MainWindow;
                error.ShowDialog();
            }
        }

        private ICommand _detailDeleteCommand;
        public ICommand DetailDeleteCommand
        {
            get
            {
                if (_detailDeleteCommand == null)
                {
                    _detailDeleteCommand = new RelayCommand(
                        () => DetailDelete(),
                        () => SelectedDetail != null);
                }
                return _detailDeleteCommand;
            }
        }

        /// <summary>
        /// Confirms first, then removes SelectedDetail at the index IndexOf finds, so the selection
        /// must still be an element of TTDetails.
        /// </summary>
        private void DetailDelete()
        {
            ConfirmDeleteWindow view = new ConfirmDeleteWindow();
            view.Owner = App.Current.MainWindow;
            if (view.ShowDialog() == true)
            {
                TTDetails.RemoveAt(TTDetails.IndexOf(SelectedDetail));
            }
        }

        /// <summary>
        /// Picker for a single PDF that starts in the last used PDF folder; GetValueOrDefault turns
        /// a null dialog result into false, so only OK proceeds.
        /// </summary>
        private void LoadPdf()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Prevod.OFD_PDF_Filter;

            if (Properties.Settings.Default.DefaultPdfFolder != string.Empty && Properties.Settings.Default.DefaultPdfFolder != null)
                ofd.InitialDirectory = Properties.Settings.Default.DefaultPdfFolder;

            if (ofd.ShowDialog().GetValueOrDefault() == true)
            {

                // The folder is stored before PdfPath is set, and the PdfPath setter neither marks
                // the page dirty nor messages the book.
                Properties.Settings.Default.DefaultPdfFolder = System.IO.Path.GetDirectoryName(ofd.FileName);
                Properties.Settings.Default.Save();
                try
                {
                    PdfPath = ofd.FileName;
                }
                catch (Exception)
                {
                    MessageBox.Show(Prevod.Greska_NeMoguDaOtvorimFajl, Prevod.Greska);
                }
            }

        }

        /// <summary>
        /// Uses a fixed filter for .pptx and .ppt files and neither reads nor saves a default
        /// folder. On OK the full path goes into Text1, which sends "SetIsBookDirty", and then
        /// "UcitajPPT" is broadcast to every string-message recipient, so receivers read the
        /// updated Text1.
        /// </summary>
        private void LoadPPT(String ppt)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PPT-Dateien (*.pptx)|*.pptx;*.ppt";

            if (ofd.ShowDialog().GetValueOrDefault() == true)
            {

                try
                {
                    Text1 = ofd.FileName;
                    Messenger.Default.Send<string>("UcitajPPT");
                }

                catch (Exception)
                {
                    MessageBox.Show("Can't load PPT file");
                }
            }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; the name passed in must match
        /// the property name exactly for WPF bindings to refresh.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        /// <summary>
        /// Empties both lists, then drops the references to them, to the three MMControl objects
        /// and to both selections. Clear raises a reset on each ObservableCollection before its
        /// property is set to null, so bound views empty first. The setters are used, so each step
        /// notifies, and setting TTFiles to null also marks the page dirty. A second call would
        /// reach TTFiles.Clear with TTFiles already null, so Dispose must run only once.
        /// </summary>
        public void Dispose()
        {
            TTFiles.Clear();
            TTFiles = null;

            TTDetails.Clear();
            TTDetails = null;
            MMControl1 = null;
            MMControl2 = null;
            MMControl3 = null;
            SelectedDetail = null;
            SelectedFile = null;
        }
    }

}
