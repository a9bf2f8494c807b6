/*
 * Turns a template key chosen elsewhere into a new page in the book. LoadPageFromTemplate compares
 * the key against a fixed set of string literals and, for the one that matches, builds a
 * TemplateBookPage. It gives the page the book's default color, the key as its PageType and a
 * display name, and optionally the view model's current header and footer text, then hands it to
 * UbaciStranu. After all the comparisons it calls Renumber and sets IsDirty, so callers need no
 * follow-up step of their own. PageType keeps the exact key, while several keys share one display
 * name.
 */
using System.ComponentModel;
using System.Windows;
using Elrivik;
using System.Windows.Media.Effects;
using System.Net.NetworkInformation;
using Elrivik.PageTemplates;
using System.Printing;
using System.Windows.Interop;
using Awesomium.Core;
using GalaSoft.MvvmLight;

namespace Elrivik.ViewModel
{
	public partial class MainBookViewModel : ViewModelBase
	{
		#region Methods
		/// <summary>
		/// Each branch is a separate if rather than an else-if. All keys are distinct literals and
		/// string == compares by value, so at most one branch runs per call. An unknown, empty or
		/// null key matches nothing, because == with null gives false and throws nothing. In that
		/// case no page is inserted, yet Renumber and IsDirty still run at the end. Comparison is
		/// case sensitive, so "cover1" adds nothing. Example: "VIDEO2" fails the nine tests before
		/// it, runs its own block, then passes through every later test without effect.
		/// </summary>
		private void LoadPageFromTemplate(string template)
		{
			// This first cover block shows the pattern every later block repeats: build the
			// control and the page model, then set color, type and name, copy header and footer if
			// enabled, and insert.
			if (template == "COVER1")
			{
				UC_CoverPage_1 uPage = new UC_CoverPage_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				// Book.DefaultPageColor is read at call time, so each new page takes whatever
				// default is set at the moment it is created.
				page.PageColor = Book.DefaultPageColor;
				// Here the control's DataContext is the new page model, so bindings in the control
				// read that page's properties; PageType and the name are assigned afterwards, on
				// the same object.
				uPage.DataContext = page;
				// The key is stored verbatim as PageType; it is the only field set here that tells
				// apart pages whose display names are identical.
				page.PageType = "COVER1";
				// The display name is looked up in the Prevod resource class on each call, not
				// cached.
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_COVER1_ToolTip;
				// Header and footer are copied only when the matching Use...ForNewPage flag is set
				// at the moment of insertion; otherwise the page keeps whatever values
				// TemplateBookPage starts with. The two flags are checked independently, so a page
				// can get a header without a footer.
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				// Insertion comes last, after every property is assigned, so UbaciStranu receives
				// a fully prepared page.
				UbaciStranu (page);
			}
			// Same steps as COVER1, with the second cover control and its own resource name.
			if (template == "COVER2")
			{
				UC_CoverPage_2 uPage = new UC_CoverPage_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				// Same color rule as the first block: the current book default at the time of the
				// call.
				page.PageColor = Book.DefaultPageColor;
				uPage.DataContext = page;
				page.PageType = "COVER2";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_COVER2_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Content blocks set PageType before DataContext, the reverse of the cover blocks;
			// both assignments target the same object, so the final state of the page is the same.
			if (template == "CONTENT1")
			{
				UC_ContentPage_1 uPage = new UC_ContentPage_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "CONTENT1";
				uPage.DataContext = page;
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_CONTENT1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Second content key, built exactly like CONTENT1 apart from the control class and the
			// resource name.
			if (template == "CONTENT2")
			{
				UC_ContentPage_2 uPage = new UC_ContentPage_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "CONTENT2";
				uPage.DataContext = page;
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_CONTENT2_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// CONTENT3 and CONTENT6 are the remaining content keys. There is no CONTENT4 or
			// CONTENT5 branch, so those strings fall through as unknown keys.
			if (template == "CONTENT3")
			{
				UC_ContentPage_3 uPage = new UC_ContentPage_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "CONTENT3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_CONTENT3_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Skips straight from CONTENT3 to CONTENT6 in both the key and the control class name.
			if (template == "CONTENT6")
			{
				UC_ContentPage_6 uPage = new UC_ContentPage_6 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "CONTENT6";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_CONTENT6_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// TTFILE1 follows the same pattern, with its own tooltip resource as the page name.
			if (template == "TTFILE1")
			{
				UC_TTFile_1 uPage = new UC_TTFile_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "TTFILE1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_TTFILE1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// AUTHOR1 likewise takes a dedicated control class and resource name.
			if (template == "AUTHOR1")
			{
				UC_Author_1 uPage = new UC_Author_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "AUTHOR1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_AUTHOR1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// VIDEO1 to VIDEO3 each use a separate control class and a separate name resource; no
			// video key shares a name with another.
			if (template == "VIDEO1")
			{
				UC_Video_1 uPage = new UC_Video_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "VIDEO1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_VIDEO1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Second video key, differing from VIDEO1 only in control class, PageType and
			// resource.
			if (template == "VIDEO2")
			{
				UC_Video_2 uPage = new UC_Video_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "VIDEO2";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_VIDEO2_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Last video key; after this block the YOUTUBE keys repeat the same three-way split.
			if (template == "VIDEO3")
			{
				UC_Video_3 uPage = new UC_Video_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "VIDEO3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_VIDEO3_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// YOUTUBE1 to YOUTUBE3 mirror the video blocks one for one, each with its own control
			// and resource.
			if (template == "YOUTUBE1")
			{
				UC_Youtube_1 uPage = new UC_Youtube_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "YOUTUBE1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_YOUTUBE1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "YOUTUBE2")
			{
				UC_Youtube_2 uPage = new UC_Youtube_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "YOUTUBE2";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_YOUTUBE2_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Last of the YOUTUBE keys.
			if (template == "YOUTUBE3")
			{
				UC_Youtube_3 uPage = new UC_Youtube_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "YOUTUBE3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_YOUTUBE3_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// The control class here is UC_Details1, without the underscore most numbered classes
			// use, so key and class name do not follow a single naming rule; check the class name
			// per block when adding keys.
			if (template == "DETAIL1")
			{
				UC_Details1 uPage = new UC_Details1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "DETAIL1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_DETAIL1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// The MMPAGE keys come in pairs, a plain key and an _M key, each with its own control
			// class. MMPAGE1, 6 and 8 and their _M forms all take the MMPAGE1_6_8 resource, so six
			// different page types show one name and only PageType separates them.
			if (template == "MMPAGE1")
			{
				UC_MMPage_1 uPage = new UC_MMPage_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE1_6_8_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Same name as MMPAGE1; only PageType and the control class differ.
			if (template == "MMPAGE1_M")
			{
				UC_MMPage_1_M uPage = new UC_MMPage_1_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE1_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE1_6_8_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// MMPAGE2, 7 and 9 and their _M forms share the MMPAGE2_7_9 resource.
			if (template == "MMPAGE2")
			{
				UC_MMPage_2 uPage = new UC_MMPage_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE2";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE2_7_9_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Same name as MMPAGE2; PageType carries the _M suffix.
			if (template == "MMPAGE2_M")
			{
				UC_MMPage_2_M uPage = new UC_MMPage_2_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE2_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE2_7_9_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// MMPAGE3, MMPAGE3_M and MMPAGE10_M share the MMPAGE3_10 resource; there is no plain
			// MMPAGE10 key.
			if (template == "MMPAGE3")
			{
				UC_MMPage_3 uPage = new UC_MMPage_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE3_10_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Same name as MMPAGE3, with its own _M control class.
			if (template == "MMPAGE3_M")
			{
				UC_MMPage_3_M uPage = new UC_MMPage_3_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE3_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE3_10_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// The control class is UC_MMPage4, without the underscore before the number that the
			// other MMPAGE classes have.
			if (template == "MMPAGE4")
			{
				UC_MMPage4 uPage = new UC_MMPage4 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE4";
				// The name here is a fixed literal rather than a Prevod entry, while MMPAGE4_M
				// below uses the MMPAGE4 resource, so the two pages of this pair can show
				// different names.
				page.PageName = "Multimediaseite - Link mit Text";
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Only member of the MMPAGE4 pair whose name comes from the resource class.
			if (template == "MMPAGE4_M")
			{
				UC_MMPage4_M uPage = new UC_MMPage4_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE4_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE4_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Takes the same resource as MMPAGE1 and MMPAGE8.
			if (template == "MMPAGE6")
			{
				UC_MMPage_6 uPage = new UC_MMPage_6 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE6";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE1_6_8_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Same name again; the _M suffix lives only in PageType and the control class.
			if (template == "MMPAGE6_M")
			{
				UC_MMPage_6_M uPage = new UC_MMPage_6_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE6_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE1_6_8_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Takes the same resource as MMPAGE2 and MMPAGE9.
			if (template == "MMPAGE7")
			{
				UC_MMPage_7 uPage = new UC_MMPage_7 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE7";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE2_7_9_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "MMPAGE7_M")
			{
				UC_MMPage_7_M uPage = new UC_MMPage_7_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE7_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE2_7_9_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Third plain key for the MMPAGE1_6_8 name.
			if (template == "MMPAGE8")
			{
				UC_MMPage_8 uPage = new UC_MMPage_8 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE8";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE1_6_8_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "MMPAGE8_M")
			{
				UC_MMPage_8_M uPage = new UC_MMPage_8_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE8_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE1_6_8_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Third plain key for the MMPAGE2_7_9 name.
			if (template == "MMPAGE9")
			{
				UC_MMPage_9 uPage = new UC_MMPage_9 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE9";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE2_7_9_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "MMPAGE9_M")
			{
				UC_MMPage_9_M uPage = new UC_MMPage_9_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE9_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE2_7_9_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Only the _M form exists for this number; it reuses the MMPAGE3 name.
			if (template == "MMPAGE10_M")
			{
				UC_MMPage_10_M uPage = new UC_MMPage_10_M ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "MMPAGE10_M";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_MMPAGE3_10_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// PDF1 builds no control at all; the page model alone is configured and inserted, with
			// the same color, header and footer handling as every other key.
			if (template == "PDF1")
			{
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PDF1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PDF1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// PPT1 has no resource name; its name is the fixed literal assigned below.
			if (template == "PPT1")
			{
				UC_PPT_1 uPage = new UC_PPT_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PPT1";
				page.PageName = "PPT Page 1";
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// WEB1 and WEB2 share the WEB1_2 resource name.
			if (template == "WEB1")
			{
				UC_Web_1 uPage = new UC_Web_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "WEB1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_WEB1_2_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "WEB2")
			{
				UC_Web_2 uPage = new UC_Web_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "WEB2";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_WEB1_2_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// WEB3, WEB4 and WEB6 share the WEB3_4_6 resource, while WEB5 between them has a
			// resource of its own.
			if (template == "WEB3")
			{
				UC_Web_3 uPage = new UC_Web_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "WEB3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_WEB3_4_6_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "WEB4")
			{
				UC_Web_4 uPage = new UC_Web_4 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "WEB4";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_WEB3_4_6_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// The only web key with a name of its own.
			if (template == "WEB5")
			{
				UC_Web_5 uPage = new UC_Web_5 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "WEB5";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_WEB5_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Last web key, back on the shared WEB3_4_6 name.
			if (template == "WEB6")
			{
				UC_Web_6 uPage = new UC_Web_6 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "WEB6";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_WEB3_4_6_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// PIC keys are two or three numbers joined by underscores and match the control class
			// suffixes one for one; each has its own resource name except PIC3_2.
			if (template == "PIC1_1")
			{
				UC_PicturePage1_1 uPage = new UC_PicturePage1_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC1_1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC1_1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Same as PIC1_1 apart from the second number in the key, the class and the resource.
			if (template == "PIC1_2")
			{
				UC_PicturePage1_2 uPage = new UC_PicturePage1_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC1_2";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC1_2_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "PIC1_3")
			{
				UC_PicturePage1_3 uPage = new UC_PicturePage1_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC1_3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC1_3_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// The PIC2 keys repeat the PIC1 pattern with their own classes and resources.
			if (template == "PIC2_1")
			{
				UC_PicturePage2_1 uPage = new UC_PicturePage2_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC2_1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC2_1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "PIC2_2")
			{
				UC_PicturePage2_2 uPage = new UC_PicturePage2_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC2_2";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC2_2_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "PIC2_3")
			{
				UC_PicturePage2_3 uPage = new UC_PicturePage2_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC2_3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC2_3_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// The PIC3 keys follow; one of them, PIC3_2, breaks from the resource lookup.
			if (template == "PIC3_1")
			{
				UC_PicturePage3_1 uPage = new UC_PicturePage3_1 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC3_1";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC3_1_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "PIC3_2")
			{
				UC_PicturePage3_2 uPage = new UC_PicturePage3_2 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC3_2";
				// A fixed string literal is used as the name instead of a Prevod entry.
				page.PageName = "Bilder - 3/2";
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			if (template == "PIC3_3")
			{
				UC_PicturePage3_3 uPage = new UC_PicturePage3_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC3_3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC3_3_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// PIC3_3_3 is the last key tested; any key that gets past it has matched nothing.
			if (template == "PIC3_3_3")
			{
				UC_PicturePage3_3_3 uPage = new UC_PicturePage3_3_3 ();
				TemplateBookPage page = new TemplateBookPage ();
				page.PageColor = Book.DefaultPageColor;
				page.PageType = "PIC3_3_3";
				page.PageName = Elrivik.Resources.Prevod.BookTab1_Templates_PIC3_3_3_ToolTip;
				if (this.UseHeaderForNewPage) { page.HeaderText = this.HeaderText; }
				if (this.UseFooterForNewPage) { page.FooterText = this.FooterText; }
				UbaciStranu (page);
			}
			// Runs once per call, after all tests, whether or not any key matched.
			Renumber ();
			// Set last and unconditionally, so even an unknown key marks the view model as
			// changed.
			IsDirty = true;
		}
		#endregion
	}
}
