// Stand-in for the PowerPoint interop assembly (Microsoft.Office.Interop.PowerPoint), the COM
// interface of the PowerPoint host program. A plain stand-in for a machine without
// PowerPoint: Application can be created and its settings set, but opening or exporting a
// presentation throws a COMException ("class not registered"), as the real interop does
// when PowerPoint is not installed. No presentation is ever open.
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

        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            throw NotInstalled.Error();
        }
    }

    public class Presentation
    {
        internal Presentation()
        {
        }

        public void ExportAsFixedFormat(string Path, PpFixedFormatType FixedFormatType, PpFixedFormatIntent Intent,
            MsoTriState FrameSlides, PpPrintHandoutOrder HandoutOrder, PpPrintOutputType OutputType,
            MsoTriState PrintHiddenSlides, object PrintRange, PpPrintRangeType RangeType, string SlideShowName,
            bool IncludeDocProperties, bool KeepIRMSettings, bool DocStructureTags, bool BitmapMissingFonts,
            bool UseISO19005_1, object ExternalExporter)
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
        ppAlertsNone = 1,
        ppAlertsAll = 2
    }

    public enum PpFixedFormatType
    {
        ppFixedFormatTypeXPS = 1
    }

    public enum PpFixedFormatIntent
    {
        ppFixedFormatIntentScreen = 1
    }

    public enum PpPrintHandoutOrder
    {
        ppPrintHandoutVerticalFirst = 1
    }

    public enum PpPrintOutputType
    {
        ppPrintOutputSlides = 1
    }

    public enum PpPrintRangeType
    {
        ppPrintAll = 1
    }
}

namespace Microsoft.Office.Core
{
    // Stand-in for Office's tri-state flag (Microsoft.Office.Core.MsoTriState).
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}
