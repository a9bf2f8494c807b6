using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Elrivik.Resources;
using Elrivik.View;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.RichTextBoxUI.Menus;
using Telerik.Windows.Documents.Model;

namespace Elrivik.Commands
{
    /// <summary>
    /// The context menu of a rich-text box: cut, copy and paste, and "go to page", which asks for a
    /// page number and inserts a link to that page. The link's URL is the go-to-page marker, a space
    /// and the number, so the HyperlinkClicked handlers find the number as its fourth word.
    /// </summary>
    public class CustomMenuBuilder : IContextMenuContentBuilder
    {
        private readonly RadRichTextBox radRichTextBox;

        public CustomMenuBuilder(RadRichTextBox radRichTextBox)
        {
            this.radRichTextBox = radRichTextBox;
        }

        public IEnumerable<Control> Construct()
        {
            MenuItem goToPage = new MenuItem { Header = Prevod.CustoMenu_IdiNaStranu2 + " ...", IsEnabled = !this.radRichTextBox.IsReadOnly };
            goToPage.Click += this.GoToPage_Click;

            return new Control[]
            {
                new MenuItem { Header = "Ausschneiden", Command = ApplicationCommands.Cut, CommandTarget = this.radRichTextBox },
                new MenuItem { Header = "Kopieren", Command = ApplicationCommands.Copy, CommandTarget = this.radRichTextBox },
                new MenuItem { Header = "Einfügen", Command = ApplicationCommands.Paste, CommandTarget = this.radRichTextBox },
                new Separator(),
                goToPage
            };
        }

        private void GoToPage_Click(object sender, RoutedEventArgs e)
        {
            GoToPageWindow window = new GoToPageWindow(Prevod.CustoMenu_IdiNaStranu2, string.Empty);
            window.Owner = Window.GetWindow(this.radRichTextBox);
            if (window.ShowDialog() == true && !string.IsNullOrEmpty(window.GoToPage))
            {
                string link = Prevod.CustoMenu_IdiNaStranu2 + " " + window.GoToPage;
                this.radRichTextBox.InsertHyperlink(new HyperlinkInfo { NavigateUri = link }, link);
            }
        }
    }
}
