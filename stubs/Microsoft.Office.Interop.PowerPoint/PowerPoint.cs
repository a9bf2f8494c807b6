// Stand-in for the PowerPoint interop assembly (Microsoft.Office.Interop.PowerPoint), the COM
// interface of the PowerPoint host program, with what the program's PowerPoint page calls.
// Application can be created and its settings set, so a PowerPoint page can show; opening or
// exporting a presentation throws a COMException ("class not registered"). No presentation is
// ever open.
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface _Application
    {
        PpAlertLevel DisplayAlerts { get; set; }
        Presentations Presentations { get; }
    }

    public class Application : _Application
    {
        private readonly Presentations _presentations = new Presentations();

        public PpAlertLevel DisplayAlerts { get; set; }

        public Presentations Presentations
        {
            get { return _presentations; }
        }
    }

    public class Presentations
    {
        internal Presentations()
        {
        }

        public int Count
        {
            get { return 0; }
        }

        public Presentation this[object index]
        {
            get { throw NotInstalled.Error(); }
        }

        public Presentation Open(string fileName, MsoTriState readOnly, MsoTriState untitled, MsoTriState withWindow)
        {
            throw NotInstalled.Error();
        }
    }

    public class Presentation
    {
        internal Presentation()
        {
        }

        public void ExportAsFixedFormat(string path, PpFixedFormatType format, PpFixedFormatIntent intent,
            MsoTriState frameSlides, PpPrintHandoutOrder handoutOrder, PpPrintOutputType outputType,
            MsoTriState hiddenSlides, object range, PpPrintRangeType rangeType, string slideShowName,
            bool docProperties, bool irmSettings, bool structureTags, bool bitmapFonts,
            bool pdfA, object exporter)
        {
            throw NotInstalled.Error();
        }

        public void Close()
        {
        }
    }

    internal static class NotInstalled
    {
        // REGDB_E_CLASSNOTREG: what COM reports when PowerPoint is not installed.
        public static COMException Error()
        {
            return new COMException("PowerPoint ist nicht installiert (Klasse nicht registriert).", unchecked((int)0x80040154));
        }
    }

    public enum PpAlertLevel
    {
        ppAlertsNone
    }

    public enum PpFixedFormatType
    {
        ppFixedFormatTypeXPS
    }

    public enum PpFixedFormatIntent
    {
        ppFixedFormatIntentScreen
    }

    public enum PpPrintHandoutOrder
    {
        ppPrintHandoutVerticalFirst
    }

    public enum PpPrintOutputType
    {
        ppPrintOutputSlides
    }

    public enum PpPrintRangeType
    {
        ppPrintAll
    }
}

namespace Microsoft.Office.Core
{
    // Stand-in for Office's tri-state flag (Microsoft.Office.Core.MsoTriState).
    public enum MsoTriState
    {
        msoFalse
    }
}
