/*
 * Copies and deletes the selected page of the book and exposes the commands for deleting a page
 * and loading one from a template. CopyPage copies SelectedPage's fields into a new
 * TemplateBookPage and gives it fresh TTDetails and TTFiles rows. It then matches the source's
 * PageType string to one branch, which sets the type, prefixes the name and passes the page to
 * UbaciStranu. It finishes by calling Renumber and setting IsDirty. DeletePage runs through
 * DeletePageCommand: it asks for confirmation in a modal dialog, removes the page, moves the
 * selection to a neighbouring page and writes any exception to Error.log. Both operations work on
 * the Book, SelectedPage, Renumber and IsDirty members shared with the rest of MainBookViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Elrivik.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Elrivik.View;

namespace Elrivik.ViewModel
{
    public partial class MainBookViewModel : ViewModelBase
    {
     #region Copy page

        /// <summary>
        /// Precondition: SelectedPage, its TTDetails and TTFiles lists and its MMControl1 to
        /// MMControl3 are read without null checks, so a page must be selected and those members
        /// must exist. The whole copy is built before any branch looks at the type, so every page
        /// type gets the same set of copied fields.
        /// </summary>
        private void CopyPage()
        {
            // The copy starts as a fresh TemplateBookPage. Any property not assigned below keeps
            // whatever its constructor gives it, not the source page's value.
            Elrivik.PageTemplates.TemplateBookPage tbp = new Elrivik.PageTemplates.TemplateBookPage();

            // Layout fields are carried over by plain assignment: the page colour, the header and
            // footer text, and their visibility flags.
            tbp.PageColor = SelectedPage.PageColor;
            tbp.HeaderText = SelectedPage.HeaderText;
            tbp.FooterText = SelectedPage.FooterText;
            tbp.IsHeaderVisible = SelectedPage.IsHeaderVisible;
            tbp.IsFooterVisible = SelectedPage.IsFooterVisible;

            // The three rich-text slots and the three plain-text slots are copied pairwise, Rtf1
            // to Rtf1 and so on. Each slot therefore keeps its position in the template's layout.
            tbp.Rtf1 = SelectedPage.Rtf1;
            tbp.Rtf2 = SelectedPage.Rtf2;
            tbp.Rtf3 = SelectedPage.Rtf3;
            tbp.Text1 = SelectedPage.Text1;
            tbp.Text2 = SelectedPage.Text2;
            tbp.Text3 = SelectedPage.Text3;
            tbp.PdfPath = SelectedPage.PdfPath;
          
            // Images 1 to 9 are copied together with their captions. ImageTextN belongs to ImageN,
            // so keep the pairs in step if slots are added.
            tbp.Image1 = SelectedPage.Image1;
            tbp.ImageText1 = SelectedPage.ImageText1;

            tbp.Image2 = SelectedPage.Image2;
            tbp.ImageText2 = SelectedPage.ImageText2;

            tbp.Image3 = SelectedPage.Image3;
            tbp.ImageText3 = SelectedPage.ImageText3;
           
            tbp.Image4 = SelectedPage.Image4;
            tbp.ImageText4 = SelectedPage.ImageText4;

            tbp.Image5 = SelectedPage.Image5;
            tbp.ImageText5 = SelectedPage.ImageText5;

            tbp.Image6 = SelectedPage.Image6;
            tbp.ImageText6 = SelectedPage.ImageText6;

            tbp.Image7 = SelectedPage.Image7;
            tbp.ImageText7 = SelectedPage.ImageText7;

            tbp.Image8 = SelectedPage.Image8;
            tbp.ImageText8 = SelectedPage.ImageText8;
          
            tbp.Image9 = SelectedPage.Image9;
            tbp.ImageText9 = SelectedPage.ImageText9;

            // Media fields are copied by assignment only. Nothing in this method opens or copies
            // the files or links they refer to.
            tbp.Video1 = SelectedPage.Video1;
            tbp.Youtube = SelectedPage.Youtube;
            tbp.PdfPath = SelectedPage.PdfPath;

            #region MM

            // The three MM controls are filled field by field rather than replaced. The copy keeps
            // its own MMControl objects, and only the five listed values come from the source.
            tbp.MMControl1.FileToPlayPath = SelectedPage.MMControl1.FileToPlayPath;
            tbp.MMControl1.ImagePath = SelectedPage.MMControl1.ImagePath;
            tbp.MMControl1.InfoText = SelectedPage.MMControl1.InfoText;
            tbp.MMControl1.TaskText = SelectedPage.MMControl1.TaskText;
            tbp.MMControl1.SelectedAction = SelectedPage.MMControl1.SelectedAction;

            tbp.MMControl2.FileToPlayPath = SelectedPage.MMControl2.FileToPlayPath;
            tbp.MMControl2.ImagePath = SelectedPage.MMControl2.ImagePath;
            tbp.MMControl2.InfoText = SelectedPage.MMControl2.InfoText;
            tbp.MMControl2.TaskText = SelectedPage.MMControl2.TaskText;
            tbp.MMControl2.SelectedAction = SelectedPage.MMControl2.SelectedAction;

            tbp.MMControl3.FileToPlayPath = SelectedPage.MMControl3.FileToPlayPath;
            tbp.MMControl3.ImagePath = SelectedPage.MMControl3.ImagePath;
            tbp.MMControl3.InfoText = SelectedPage.MMControl3.InfoText;
            tbp.MMControl3.TaskText = SelectedPage.MMControl3.TaskText;
            tbp.MMControl3.SelectedAction = SelectedPage.MMControl3.SelectedAction;

            #endregion

            #region TTDetails

            // The copy gets its own collection and its own rows, so adding, removing or editing
            // rows on one page leaves the other page unchanged.
            tbp.TTDetails = new ObservableCollection<TTableDetail>();

            // Rows are visited in source order, so the copy keeps the same row order. An empty
            // source list gives an empty, non-null list on the copy.
            foreach (TTableDetail d in SelectedPage.TTDetails)
            {
                // Only the thirteen named properties are carried into the new row. Any other
                // TTableDetail property keeps its default in the copy, so a new property must be
                // listed here to survive copying.
                tbp.TTDetails.Add(new TTableDetail { Minute = d.Minute, Name = d.Name, Comment = d.Comment, ItemType = d.ItemType, WorkForm = d.WorkForm, TeachingMethod = d.TeachingMethod, TeachingAids = d.TeachingAids, Correlation = d.Correlation, GoalsObjectives = d.GoalsObjectives, StudentActivities = d.StudentActivities, TeacherActivities = d.TeacherActivities, Literature = d.Literature, Other = d.Other });
            }

            #endregion

            #region TTFiles

            // Same rule as TTDetails: a new list holding copies of the source's entries.
            tbp.TTFiles = new ObservableCollection<TTFile>();
            // Entries are copied in source order, and an empty source list gives an empty list.
            foreach (TTFile d in SelectedPage.TTFiles)
            {
                // Six properties are set on each new entry, OrderNo among them, so file entries
                // keep their order numbers. Properties not listed keep their defaults.
                tbp.TTFiles.Add(new TTFile { IsInternetLink = d.IsInternetLink, OrderNo = d.OrderNo, Description = d.Description, CopyrightNotes = d.CopyrightNotes, FilePath = d.FilePath, Comment = d.Comment });
            }
            #endregion

            #region Cover 1

            // Each of the following ifs compares SelectedPage.PageType with a different literal.
            // If the type matches none of them, no page is inserted, yet Renumber and IsDirty at
            // the end of the method still run.
            if (SelectedPage.PageType == "COVER1")
            {
                // The template control is created and bound to the copy. It stays local to this
                // branch, and only tbp is passed on.
                Elrivik.PageTemplates.UC_CoverPage_1 cover1;
                cover1 = new PageTemplates.UC_CoverPage_1();
                cover1.DataContext = tbp;


                tbp.PageType = "COVER1";

                // The copy's name is Resources.Prevod.Poruka_Copy followed by the source name.
                // Copying a page named "Intro" gives Poruka_Copy + "Intro", and copying that copy
                // adds the prefix a second time.
                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                // The type and name are set before UbaciStranu receives the page, so both are in
                // place when the page is inserted.
                UbaciStranu(tbp);
            }
            #endregion

            #region Cover 2
            // COVER2 follows the same steps as COVER1: bind a control, set the type, prefix the
            // name, insert the page.
            if (SelectedPage.PageType == "COVER2")
            {
                Elrivik.PageTemplates.UC_CoverPage_2 cover2;
                cover2 = new PageTemplates.UC_CoverPage_2();
                cover2.DataContext = tbp;

                tbp.PageType = "COVER2";

                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }
            #endregion

            #region Content

            // Only CONTENT1, CONTENT2, CONTENT3 and CONTENT6 are matched. Any other CONTENT string
            // falls through every branch and produces no copy.
            if (SelectedPage.PageType == "CONTENT1")
            {
                Elrivik.PageTemplates.UC_ContentPage_1 content1;
                content1 = new PageTemplates.UC_ContentPage_1();
                content1.DataContext = tbp;

                tbp.PageType = "CONTENT1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "CONTENT2")
            {
                Elrivik.PageTemplates.UC_ContentPage_2 content2;
                content2 = new PageTemplates.UC_ContentPage_2();
                tbp.PageType = "CONTENT2";
                content2.DataContext = tbp;

                
                tbp.PageName =Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "CONTENT3")
            {
                Elrivik.PageTemplates.UC_ContentPage_3 content3;
                content3 = new PageTemplates.UC_ContentPage_3();
                tbp.PageType = "CONTENT3" ;


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "CONTENT6")
            {
                Elrivik.PageTemplates.UC_ContentPage_6 cont;
                cont = new PageTemplates.UC_ContentPage_6();

                tbp.PageType = "CONTENT6";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }
            #endregion

            #region TTFile

            // TTFILE1 pages rely on the TTFiles list that was copied into the new page above.
            if (SelectedPage.PageType == "TTFILE1")
            {
                Elrivik.PageTemplates.UC_TTFile_1 tt;
                tt = new PageTemplates.UC_TTFile_1();

                tbp.PageType = "TTFILE1";

              
                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }
            #endregion

            #region Author

            // The AUTHOR1 branch only sets the type and name. All content for this page comes from
            // the field copies made above.
            if (SelectedPage.PageType == "AUTHOR1")
            {
                Elrivik.PageTemplates.UC_Author_1 au;
                au = new PageTemplates.UC_Author_1();

                tbp.PageType = "AUTHOR1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }
            #endregion

            #region Video

            // VIDEO1, VIDEO2 and VIDEO3 each have their own literal and control class. All three
            // receive the same Video1 value copied earlier.
            if (SelectedPage.PageType == "VIDEO1")
            {
                Elrivik.PageTemplates.UC_Video_1 v;
                v = new PageTemplates.UC_Video_1();

                tbp.PageType = "VIDEO1";
  

                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "VIDEO2")
            {
                Elrivik.PageTemplates.UC_Video_2 v;
                v = new PageTemplates.UC_Video_2();

                tbp.PageType = "VIDEO2";

                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "VIDEO3")
            {
                Elrivik.PageTemplates.UC_Video_3 v;
                v = new PageTemplates.UC_Video_3();

                tbp.PageType = "VIDEO3";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            #endregion

            #region Youtube

            // YOUTUBE1 to YOUTUBE3 follow the video branches. The Youtube field was already copied
            // above, so these branches only set the type and name.
            if (SelectedPage.PageType == "YOUTUBE1")
            {
                Elrivik.PageTemplates.UC_Youtube_1 v;
                v = new PageTemplates.UC_Youtube_1();

                tbp.PageType = "YOUTUBE1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "YOUTUBE2")
            {
                Elrivik.PageTemplates.UC_Youtube_2 v;
                v = new PageTemplates.UC_Youtube_2();

                tbp.PageType = "YOUTUBE2";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "YOUTUBE3")
            {
                Elrivik.PageTemplates.UC_Youtube_3 v;
                v = new PageTemplates.UC_Youtube_3();

                tbp.PageType = "YOUTUBE3";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            #endregion

            #region Details

            // The TTDetails and TTFiles copies made above go with every page type, not only
            // DETAIL1.
            if (SelectedPage.PageType == "DETAIL1")
            {
                Elrivik.PageTemplates.UC_Details1 det;
                det = new PageTemplates.UC_Details1();

                tbp.PageType = "DETAIL1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }
            #endregion

            #region MMPage


            // MM pages come in plain and "_M" forms. Each string is a separate literal with its
            // own control class, so a new variant needs its own branch. The MMControl1 to
            // MMControl3 values copied above go with all of them.
            if (SelectedPage.PageType == "MMPAGE1")
            {
                Elrivik.PageTemplates.UC_MMPage_1 det;
                det = new PageTemplates.UC_MMPage_1();

                tbp.PageType = "MMPAGE1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "MMPAGE1_M")
            {
                Elrivik.PageTemplates.UC_MMPage_1_M det;
                det = new PageTemplates.UC_MMPage_1_M();

                tbp.PageType = "MMPAGE1_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }



            if (SelectedPage.PageType == "MMPAGE2")
            {
                Elrivik.PageTemplates.UC_MMPage_2 det;
                det = new PageTemplates.UC_MMPage_2();

                tbp.PageType = "MMPAGE2";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "MMPAGE2_M")
            {
                Elrivik.PageTemplates.UC_MMPage_2_M det;
                det = new PageTemplates.UC_MMPage_2_M();

                tbp.PageType = "MMPAGE2_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE3")
            {
                Elrivik.PageTemplates.UC_MMPage_3 det;
                det = new PageTemplates.UC_MMPage_3();

                tbp.PageType = "MMPAGE3";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE3_M")
            {
                Elrivik.PageTemplates.UC_MMPage_3_M det;
                det = new PageTemplates.UC_MMPage_3_M();

                tbp.PageType = "MMPAGE3_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE4")
            {
                Elrivik.PageTemplates.UC_MMPage4 det;
                det = new PageTemplates.UC_MMPage4();

                tbp.PageType = "MMPAGE4";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE4_M")
            {
                Elrivik.PageTemplates.UC_MMPage4_M det;
                det = new PageTemplates.UC_MMPage4_M();

                tbp.PageType = "MMPAGE4_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "MMPAGE6")
            {
                Elrivik.PageTemplates.UC_MMPage_6 det;
                det = new PageTemplates.UC_MMPage_6();

                tbp.PageType = "MMPAGE6";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE6_M")
            {
                Elrivik.PageTemplates.UC_MMPage_6_M det;
                det = new PageTemplates.UC_MMPage_6_M();

                tbp.PageType = "MMPAGE6_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE7")
            {
                Elrivik.PageTemplates.UC_MMPage_7 det;
                det = new PageTemplates.UC_MMPage_7();

                tbp.PageType = "MMPAGE7";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE7_M")
            {
                Elrivik.PageTemplates.UC_MMPage_7_M det;
                det = new PageTemplates.UC_MMPage_7_M();

                tbp.PageType = "MMPAGE7_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE8")
            {
                Elrivik.PageTemplates.UC_MMPage_8 det;
                det = new PageTemplates.UC_MMPage_8();

                tbp.PageType = "MMPAGE8";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE8_M")
            {
                Elrivik.PageTemplates.UC_MMPage_8_M det;
                det = new PageTemplates.UC_MMPage_8_M();

                tbp.PageType = "MMPAGE8_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE9")
            {
                Elrivik.PageTemplates.UC_MMPage_9 det;
                det = new PageTemplates.UC_MMPage_9();

                tbp.PageType = "MMPAGE9";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "MMPAGE9_M")
            {
                Elrivik.PageTemplates.UC_MMPage_9_M det;
                det = new PageTemplates.UC_MMPage_9_M();

                tbp.PageType = "MMPAGE9_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            // Only the "_M" form of MMPAGE10 is matched here.
            if (SelectedPage.PageType == "MMPAGE10_M")
            {
                Elrivik.PageTemplates.UC_MMPage_10_M det;
                det = new PageTemplates.UC_MMPage_10_M();

                tbp.PageType = "MMPAGE10_M";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            #endregion

            #region pdf

            // The PDF1 branch relies on the PdfPath value that was assigned to the copy earlier.
            if (SelectedPage.PageType == "PDF1")
            {
                Elrivik.PageTemplates.UC_Pdf_1 det;
                det = new PageTemplates.UC_Pdf_1();

                tbp.PageType = "PDF1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }
            #endregion

            #region PPTPrve

            // The PPT1 branch only sets the type and name. Its content comes from the field copies
            // made above.
            if (SelectedPage.PageType == "PPT1")
            {
                Elrivik.PageTemplates.UC_PPT_1 det;
                det = new PageTemplates.UC_PPT_1();

                tbp.PageType = "PPT1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            #endregion

            #region Web

            // WEB1 to WEB6 each map to their own control class. Matching is on the exact string,
            // so the case of the stored PageType must agree.
            if (SelectedPage.PageType == "WEB1")
            {
                Elrivik.PageTemplates.UC_Web_1 det;
                det = new PageTemplates.UC_Web_1();

                tbp.PageType = "WEB1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "WEB2")
            {
                Elrivik.PageTemplates.UC_Web_2 det;
                det = new PageTemplates.UC_Web_2();

                tbp.PageType = "WEB2";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "WEB3")
            {
                Elrivik.PageTemplates.UC_Web_3 det;
                det = new PageTemplates.UC_Web_3();

                tbp.PageType = "WEB3";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }



            if (SelectedPage.PageType == "WEB4")
            {
                Elrivik.PageTemplates.UC_Web_4 det;
                det = new PageTemplates.UC_Web_4();

                tbp.PageType = "WEB4";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "WEB5")
            {
                Elrivik.PageTemplates.UC_Web_5 det;
                det = new PageTemplates.UC_Web_5();

                tbp.PageType = "WEB5";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "WEB6")
            {
                Elrivik.PageTemplates.UC_Web_6 det;
                det = new PageTemplates.UC_Web_6();

                tbp.PageType = "WEB6";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            #endregion

            #region PicturePages

            // The picture-page literals are compared exactly. PIC3_3 and PIC3_3_3, for example,
            // are distinct types with distinct controls.
            if (SelectedPage.PageType == "PIC1_1")
            {
                Elrivik.PageTemplates.UC_PicturePage1_1 det;
                det = new PageTemplates.UC_PicturePage1_1();

                tbp.PageType = "PIC1_1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "PIC1_2")
            {
                Elrivik.PageTemplates.UC_PicturePage1_2 det;
                det = new PageTemplates.UC_PicturePage1_2();

                tbp.PageType = "PIC1_2";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "PIC1_3")
            {
                Elrivik.PageTemplates.UC_PicturePage1_3 det;
                det = new PageTemplates.UC_PicturePage1_3();

                tbp.PageType = "PIC1_3";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "PIC2_1")
            {
                Elrivik.PageTemplates.UC_PicturePage2_1 det;
                det = new PageTemplates.UC_PicturePage2_1();

                tbp.PageType = "PIC2_1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }

            if (SelectedPage.PageType == "PIC2_2")
            {
                Elrivik.PageTemplates.UC_PicturePage2_2 det;
                det = new PageTemplates.UC_PicturePage2_2();

                tbp.PageType = "PIC2_2";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "PIC2_3")
            {
                Elrivik.PageTemplates.UC_PicturePage2_3 det;
                det = new PageTemplates.UC_PicturePage2_3();

                tbp.PageType = "PIC2_3";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "PIC3_1")
            {
                Elrivik.PageTemplates.UC_PicturePage3_1 det;
                det = new PageTemplates.UC_PicturePage3_1();

                tbp.PageType = "PIC3_1";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "PIC3_2")
            {
                Elrivik.PageTemplates.UC_PicturePage3_2 det;
                det = new PageTemplates.UC_PicturePage3_2();

                tbp.PageType = "PIC3_2";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "PIC3_3")
            {
                Elrivik.PageTemplates.UC_PicturePage3_3 det;
                det = new PageTemplates.UC_PicturePage3_3();

                tbp.PageType = "PIC3_3";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }


            if (SelectedPage.PageType == "PIC3_3_3")
            {
                Elrivik.PageTemplates.UC_PicturePage3_3_3 det;
                det = new PageTemplates.UC_PicturePage3_3_3();

                tbp.PageType = "PIC3_3_3";


                tbp.PageName = Resources.Prevod.Poruka_Copy + SelectedPage.PageName;
                UbaciStranu(tbp);
            }
            #endregion


            // Renumber is called once, after whichever branch inserted the copy, rather than
            // inside each branch.
            Renumber();
            // Marks the book as changed once the copy step has finished.
            IsDirty = true;
        }


    #endregion

     #region Delete page logic

        /// <summary>
        /// The command is created on first read and cached in _deletePageCommand, so every binding
        /// gets the same instance. It can run only while a Book is loaded and a page is selected.
        /// The MvvmLight CommandWpf RelayCommand re-queries this condition through WPF's
        /// CommandManager.
        /// </summary>
        public ICommand DeletePageCommand
        {
            get
            {
                // Lazy creation: the lambdas capture this view model, so the command always reads
                // the current Book and SelectedPage at the moment it runs.
                if (_deletePageCommand == null)
                    _deletePageCommand = new RelayCommand(
                        () => DeletePage(),
                        () => Book != null && SelectedPage != null);

                return _deletePageCommand;
            }
        }



        /// <summary>
        /// Order matters. The method asks for confirmation, records the page's index, removes the
        /// page, chooses a new selection from the remaining pages, and only then renumbers and
        /// marks the book as changed.
        /// </summary>
        private void DeletePage()
        {
            // An empty book returns before the dialog is built, so nothing is asked and nothing
            // changes.
            if (this.Book.Pages.Count == 0)
            {
                return;
            }

            // The dialog is given the two resource strings as constructor arguments.
            ConfirmDeleteWindow wnd = new ConfirmDeleteWindow(Resources.Prevod.Upozorenje, Resources.Prevod.Upozorenje_Brisanje);
            // The message is the dialog's Poruka text, a line break, and then the page name in
            // double quotes, for example Poruka + "\n\"Intro\"".
            wnd.txtPoruka.Text = wnd.Poruka + "\n\"" + this.SelectedPage.PageName + "\"";
            // Owning the dialog by the main window keeps it above that window while it is open.
            wnd.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the window closes and returns a nullable bool.
            bool? result = wnd.ShowDialog();

            // Only an explicit true goes ahead. False or null leaves the book untouched and also
            // skips Renumber and IsDirty.
            if (result.HasValue && result.Value)
            {
                try
                {
                    // These conditions are checked again before indexing into the list, inside the
                    // try, so a failure here is logged.
                    if (this.Book.Pages.Count > 0 && this.SelectedPage != null)
                    {

                        // The index must be read before Remove, because afterwards the page is no
                        // longer in the list. It is used below to choose the next selection.
                        int currentPageIndex = this.Book.Pages.IndexOf(this.SelectedPage);



                        // The Contains check means Remove is called only for a page that is
                        // actually in Pages.
                        if (Book.Pages.Contains(this.SelectedPage))
                        {
                            this.Book.Pages.Remove(this.SelectedPage);

                        }


                        // When the last page has just been removed, this block is skipped and
                        // SelectedPage is not reassigned here.
                        if (Book.Pages.Count > 0)
                        {
                            // The comparison uses the count after removal. With 5 pages, deleting
                            // index 4 leaves Count 4, and 4 >= 3 selects Pages[3], the new last
                            // page. Deleting index 1 leaves Count 4, and 1 < 3 goes to the else
                            // branch.
                            if (currentPageIndex >= (this.Book.Pages.Count - 1))
                            {
                                this.SelectedPage = this.Book.Pages[this.Book.Pages.Count - 1];
                            }
                            else
                            {
                                // After removal the old index holds the page that came after the
                                // deleted one. Deleting index 1 of 5 selects the page that was at
                                // index 2.
                                this.SelectedPage = this.Book.Pages[currentPageIndex];
                            }
                        }

                    }
                }
                catch (Exception ex)
                {

                    // A relative path, so the log is written to the process's current working
                    // directory.
                    string path = "Error.log";

                    // File.AppendText creates the file if it does not exist and otherwise adds to
                    // the end. The using block flushes and closes the file before the message box
                    // appears.
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        sw.WriteLine("**************************************************");
                        // ToShortDateString formats the date using the current culture, followed
                        // by a fixed label.
                        sw.WriteLine(DateTime.Now.ToShortDateString() + ":" + "Deleting page");
                        sw.WriteLine(this.SelectedPage.PageName);
                        sw.WriteLine(this.SelectedPage.PageType);
                        // The full exception text, including its stack trace, is written after the
                        // page's name and type.
                        sw.Write(ex.ToString());
                        sw.WriteLine("**************************************************");
                    }

                    // The user sees only a pointer to the log. Execution then continues to
                    // Renumber and IsDirty below.
                    MessageBox.Show("Look at Error.log file for error message", "Error");
                }
                // This runs after the try/catch, so it happens both on success and after a logged
                // failure, but only once the user has confirmed.
                Renumber();
                IsDirty = true;
            }

        }

        #endregion DeletePageCommandLogic

     #region LoadPage

        /// <summary>
        /// Exposed for bindings. The page-type string comes from the control's CommandParameter.
        /// </summary>
        public ICommand LoadPageFromTemplateCommand
        {
            get
            {
                // RelayCommand<string> passes the command parameter to LoadPageFromTemplate as x.
                // No can-execute predicate is given, so MvvmLight treats the command as always
                // executable, and the instance is cached after first use.
                if (_loadPageFromTemplateCommand == null)
                    _loadPageFromTemplateCommand = new RelayCommand<string>(x => LoadPageFromTemplate(x));

                return _loadPageFromTemplateCommand;
            }
        }

        #endregion
    }
}
