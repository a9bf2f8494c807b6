using System.Windows;
using System.Windows.Controls;
using Elrivik.View;
using Elrivik.ViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace Elrivik
{
    /// <summary>
    /// Holds the program's views and shows one at a time. The book view (with its own
    /// MainBookViewModel) is built by InitializeComponent, so it exists before MainWindow hands
    /// over a book path; the other views are created on first use and kept.
    /// </summary>
    public partial class MainGridControl : UserControl
    {
        private LibraryView libraryView;
        private StackPanel startView;
        private OnlineLectures onlineView;

        public MainGridControl()
        {
            InitializeComponent();
            // Receives the broadcast strings and those sent with MainGridControl as target type.
            Messenger.Default.Register<string>(this, MessageReceived);
        }

        private void MessageReceived(string message)
        {
            MainBookViewModel viewmodel = bookView.DataContext as MainBookViewModel;
            if (message == "GoToBook")
            {
                ShowBook();
            }
            else if (message == "GoToAddEdit")
            {
                ShowBook();
                viewmodel.NewBookCommand.Execute(null);
            }
            else if (message == "GoToAddEdit_edit")
            {
                ShowBook();
                viewmodel.SetModeEditorCommand.Execute(null);
                // As the book view's own button does, the book itself is shown.
                bookView.tabmain.SelectedIndex = 1;
            }
            else if (message == "GoToPlayer")
            {
                ShowBook();
                viewmodel.SetModePlayerCommand.Execute(null);
                bookView.tabmain.SelectedIndex = 1;
            }
            else if (message == "GoToMyLectures")
            {
                if (libraryView == null)
                    libraryView = new LibraryView();
                ShowOther(libraryView);
            }
            else if (message == "GoToHome")
            {
                if (startView == null)
                {
                    startView = new StackPanel();
                    startView.Children.Add(new HomeView());
                    startView.Children.Add(new AboutView());
                }
                ShowOther(startView);
            }
            else if (message == "GoToOnline")
            {
                if (onlineView == null)
                    onlineView = new OnlineLectures();
                ShowOther(onlineView);
            }
        }

        private void ShowBook()
        {
            // The book view stays in the tree (only hidden), so it keeps its state between views.
            otherView.Visibility = Visibility.Collapsed;
            otherView.Content = null;
            bookView.Visibility = Visibility.Visible;
        }

        private void ShowOther(UIElement view)
        {
            // Full screen hides the top bar and only the book view can leave it, so leaving the
            // book view leaves full screen too.
            Messenger.Default.Send<string, MainViewModel>("UgasiFullScreen");
            bookView.Visibility = Visibility.Collapsed;
            otherView.Content = view;
            otherView.Visibility = Visibility.Visible;
        }
    }
}
