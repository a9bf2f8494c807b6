/*
 * Picks the WPF data template for each book page from the page's PageType text. Settable template
 * properties hold one template per page layout. SelectTemplate matches the type code exactly
 * against a fixed list of keys and returns the matching property. Unknown codes get
 * CoverPageTemplate, and items that are not a TemplateBookPage are passed to the base selector.
 */
using System.Windows.Controls;
using System.Windows;
using Elrivik.PageTemplates;

namespace Elrivik
{
    /// <summary>
    /// Each property is null until something assigns it. A listed key whose property was never set
    /// makes SelectTemplate return null, even though an exact case matched.
    /// </summary>
    public class PageTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Fallback for any TemplateBookPage whose PageType matches no case. No case label returns
        /// it directly, so it acts only as the default.
        /// </summary>
        public DataTemplate CoverPageTemplate { get; set; }
        public DataTemplate Cover1 { get; set; }
        public DataTemplate Cover2 { get; set; }

        public DataTemplate Content1 { get; set; }
        public DataTemplate Content2 { get; set; }
        public DataTemplate Content3 { get; set; }
        public DataTemplate Content6 { get; set; }

        public DataTemplate Ttfile1 { get; set; }
        public DataTemplate Author1 { get; set; }

        public DataTemplate Video1 { get; set; }
        public DataTemplate Video2 { get; set; }
        public DataTemplate Video3 { get; set; }

        public DataTemplate Youtube1 { get; set; }
        public DataTemplate Youtube2 { get; set; }
        public DataTemplate Youtube3 { get; set; }

        public DataTemplate Detail1 { get; set; }

        public DataTemplate Mmpage1 { get; set; }
        /// <summary>
        /// The _M variants are separate keys. "MMPAGE1_M" selects this template and never Mmpage1,
        /// because the switch compares whole strings.
        /// </summary>
        public DataTemplate Mmpage1_M { get; set; }
        public DataTemplate Mmpage2 { get; set; }
        public DataTemplate Mmpage2_M { get; set; }
        public DataTemplate Mmpage3 { get; set; }
        public DataTemplate Mmpage3_M { get; set; }
        public DataTemplate Mmpage4 { get; set; }
        public DataTemplate Mmpage4_M { get; set; }
        public DataTemplate Mmpage6 { get; set; }
        public DataTemplate Mmpage6_M { get; set; }
        public DataTemplate Mmpage7 { get; set; }
        public DataTemplate Mmpage7_M { get; set; }
        public DataTemplate Mmpage8 { get; set; }
        public DataTemplate Mmpage8_M { get; set; }
        public DataTemplate Mmpage9 { get; set; }
        public DataTemplate Mmpage9_M { get; set; }
        /// <summary>
        /// Only the _M form exists for page 10. A PageType of "MMPAGE10" matches no case and falls
        /// through to CoverPageTemplate.
        /// </summary>
        public DataTemplate Mmpage10_M { get; set; }

        public DataTemplate Pdf1 { get; set; }
        public DataTemplate Ppt1 { get; set; }

        public DataTemplate Web1 { get; set; }
        public DataTemplate Web2 { get; set; }
        public DataTemplate Web3 { get; set; }
        public DataTemplate Web4 { get; set; }
        public DataTemplate Web5 { get; set; }
        public DataTemplate Web6 { get; set; }

        /// <summary>
        /// The names follow the key text with underscores kept. For example, "PIC3_3_3" and
        /// "PIC3_3" are distinct keys that select different templates.
        /// </summary>
        public DataTemplate Pic1_1 { get; set; }
        public DataTemplate Pic1_2 { get; set; }
        public DataTemplate Pic1_3 { get; set; }
        public DataTemplate Pic2_1 { get; set; }
        public DataTemplate Pic2_2 { get; set; }
        public DataTemplate Pic2_3 { get; set; }
        public DataTemplate Pic3_1 { get; set; }
        public DataTemplate Pic3_2 { get; set; }
        public DataTemplate Pic3_3 { get; set; }
        public DataTemplate Pic3_3_3 { get; set; }

        /// <summary>
        /// WPF calls this for each item it presents. The result depends only on the item's
        /// PageType; the container is used only when the call goes to the base selector.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The as-cast yields null both for a null item and for an object of any other type, so
            // both cases go to the base call at the end.
            TemplateBookPage pageElement = item as TemplateBookPage;

            if (pageElement != null)
            {
                // C# string switches compare by ordinal and are case-sensitive, so "cover1" is not
                // "COVER1". A null PageType matches no label and takes the default branch.
                switch (pageElement.PageType)
                {
                    case "COVER1":
                        return Cover1;
                    case "COVER2":
                        return Cover2;

                    case "CONTENT1":
                        return Content1;
                    case "CONTENT2":
                        return Content2;
                    case "CONTENT3":
                        return Content3;
                    case "CONTENT6":
                        return Content6;

                    case "TTFILE1":
                        return Ttfile1;
                    case "AUTHOR1":
                        return Author1;

                    case "VIDEO1":
                        return Video1;
                    case "VIDEO2":
                        return Video2;
                    case "VIDEO3":
                        return Video3;

                    case "YOUTUBE1":
                        return Youtube1;
                    case "YOUTUBE2":
                        return Youtube2;
                    case "YOUTUBE3":
                        return Youtube3;

                    case "DETAIL1":
                        return Detail1;

                    case "MMPAGE1":
                        return Mmpage1;
                    case "MMPAGE1_M":
                        return Mmpage1_M;
                    case "MMPAGE2":
                        return Mmpage2;
                    case "MMPAGE2_M":
                        return Mmpage2_M;
                    case "MMPAGE3":
                        return Mmpage3;
                    case "MMPAGE3_M":
                        return Mmpage3_M;
                    case "MMPAGE4":
                        return Mmpage4;
                    case "MMPAGE4_M":
                        return Mmpage4_M;
                    case "MMPAGE6":
                        return Mmpage6;
                    case "MMPAGE6_M":
                        return Mmpage6_M;
                    case "MMPAGE7":
                        return Mmpage7;
                    case "MMPAGE7_M":
                        return Mmpage7_M;
                    case "MMPAGE8":
                        return Mmpage8;
                    case "MMPAGE8_M":
                        return Mmpage8_M;
                    case "MMPAGE9":
                        return Mmpage9;
                    case "MMPAGE9_M":
                        return Mmpage9_M;
                    case "MMPAGE10_M":
                        return Mmpage10_M;

                    case "PDF1":
                        return Pdf1;
                    case "PPT1":
                        return Ppt1;

                    case "WEB1":
                        return Web1;
                    case "WEB2":
                        return Web2;
                    case "WEB3":
                        return Web3;
                    case "WEB4":
                        return Web4;
                    case "WEB5":
                        return Web5;
                    case "WEB6":
                        return Web6;

                    case "PIC1_1":
                        return Pic1_1;
                    case "PIC1_2":
                        return Pic1_2;
                    case "PIC1_3":
                        return Pic1_3;
                    case "PIC2_1":
                        return Pic2_1;
                    case "PIC2_2":
                        return Pic2_2;
                    case "PIC2_3":
                        return Pic2_3;
                    case "PIC3_1":
                        return Pic3_1;
                    case "PIC3_2":
                        return Pic3_2;
                    case "PIC3_3":
                        return Pic3_3;
                    case "PIC3_3_3":
                        return Pic3_3_3;

                    // Every unmatched type code, including an empty string or a key with different
                    // casing, lands here instead of returning null.
                    default:
                        return CoverPageTemplate;
                }
            }

            // Reached only for non-TemplateBookPage items. The base DataTemplateSelector returns
            // null, which leaves the template choice to WPF's normal lookup.
            return base.SelectTemplate(item, container);
        }
    }
}
