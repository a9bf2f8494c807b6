using System.Windows;
using Elrivik.Helpers;
using Elrivik.PageTemplates;
using Elrivik.ViewModel;

namespace Elrivik.View
{
    /// <summary>
    /// Lists the pages of the book held by the given view model (number, name, type), with the
    /// book view's selected page selected.
    /// </summary>
    public partial class AnalyzeWindow : Window
    {
        public AnalyzeWindow(MainBookViewModel viewmodel)
        {
            InitializeComponent();

            AnalyzeViewModel model = new AnalyzeViewModel();
            AnalizedPage selected = null;
            model.BookModel = viewmodel.Book;
            if (viewmodel.Book != null)
            {
                foreach (TemplateBookPage page in viewmodel.Book.Pages)
                {
                    AnalizedPage analizedPage = new AnalizedPage();
                    analizedPage.PageNumber = page.PageNumber;
                    analizedPage.PageName = page.PageName;
                    analizedPage.PageType = page.PageType;
                    model.Pages.Add(analizedPage);
                    if (page == viewmodel.SelectedPage)
                        selected = analizedPage;
                }
            }
            DataContext = model;
            // Set after the list is bound, so the grid finds the row and selects it.
            model.SelectedPage = selected;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
