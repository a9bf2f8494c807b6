using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Printing;
using System.Windows.Xps.Packaging;
using MbmApi;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Windows.Xps.Serialization;



namespace Elrivik.MyControls
{
    public partial class PPTControl : UserControl
    {
        private _Application ppApp;

        /// <summary>
        /// The presentation to show (the page's Text1).
        /// </summary>
        public static readonly DependencyProperty FileNameProperty =
           DependencyProperty.Register("FileName",
           typeof(string),
           typeof(PPTControl));

        public string FileName { get { return (string)GetValue(FileNameProperty); } set { SetValue(FileNameProperty, value); } }


        private string newXPSDocumentName;

        // The XPS file now shown. The viewer reads its pages from it, so it stays open until the
        // next conversion replaces it.
        private XpsDocument xpsDocument;



        public PPTControl()
        {
            InitializeComponent();
            this.ppApp = new Microsoft.Office.Interop.PowerPoint.Application();
            // Alerts are switched off so PowerPoint shows no dialogs while it is driven from code.
            this.ppApp.DisplayAlerts = PpAlertLevel.ppAlertsNone;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, MessageReceived);
            this.Loaded += PPTControl_Loaded;
        }

        /// <summary>
        /// Showing the page does not fail when the presentation cannot be converted; a load through
        /// "UcitajPPT" reports the failure in TemplateBookPage.LoadPPT.
        /// </summary>
        private void PPTControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadPresentation(sender, e);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }
        }

        private void MessageReceived(string message)
        {
            if (message == "UcitajPPT")
            {
                LoadPresentation(this, null);
            }
        }


        /// <summary>
        /// Converts FileName to an XPS file in the temp folder and shows it. Without PowerPoint
        /// opening the presentation throws.
        /// </summary>
        private void LoadPresentation(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(FileName))
                return;

            newXPSDocumentName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + ".xps");
            ConvertPptxDocToXPSDoc(FileName, newXPSDocumentName);

            XpsDocument xpsDoc = new XpsDocument(newXPSDocumentName, FileAccess.Read);
            viewer.Document = xpsDoc.GetFixedDocumentSequence();
            if (xpsDocument != null)
                xpsDocument.Close();
            xpsDocument = xpsDoc;
        }

        private void ConvertPptxDocToXPSDoc(string ppDocName, string xpsDocName)
        {
            // The flags open the file read-write, titled and without a window. The returned
            // presentation is not kept.
            ppApp.Presentations.Open(ppDocName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);

            // Presentations is 1-based, so index Count is the last entry. That entry is taken as
            // the file just opened.
            Presentation ppPres = ppApp.Presentations[ppApp.Presentations.Count];

            try
            {
               


              
                {
                    // Every slide (ppPrintAll) is exported as XPS with screen intent.
                    ppPres.ExportAsFixedFormat(
                   xpsDocName,
                   PpFixedFormatType.ppFixedFormatTypeXPS,
                   PpFixedFormatIntent.ppFixedFormatIntentScreen,
                   MsoTriState.msoFalse,
                   PpPrintHandoutOrder.ppPrintHandoutVerticalFirst,
                   PpPrintOutputType.ppPrintOutputSlides,
                   MsoTriState.msoFalse,
                   null,
                   PpPrintRangeType.ppPrintAll,
                  "",
                  false,
                  true,
                  true,
                   true,
                   false,
                   System.Type.Missing);
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
                // Without the XPS file there is nothing to show, so the caller gets the failure.
                throw;
            }
            finally
            {
                // The presentation is closed whether or not the export threw.
                ppPres.Close();
            }
        }


    }
}
