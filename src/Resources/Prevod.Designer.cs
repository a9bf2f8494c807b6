//------------------------------------------------------------------------------
// Strongly typed access to the German UI strings of the resource file beside it.
// Written in the style of the StronglyTypedResourceBuilder output, but the class and its
// properties are public, because XAML reads them through x:Static.
// The resources are embedded under the name "Elrivik.Resources.Prevod".
//------------------------------------------------------------------------------

namespace Elrivik.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Prevod {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Prevod() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elrivik.Resources.Prevod", typeof(Prevod).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://example.com/download/.
        /// </summary>
        public static string About_TraziNovuVerziju_Site {
            get {
                return ResourceManager.GetString("About_TraziNovuVerziju_Site", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktion.
        /// </summary>
        public static string Action_Action {
            get {
                return ResourceManager.GetString("Action_Action", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mit externem Programm öffnen.
        /// </summary>
        public static string ActionType_ExternalPlayer {
            get {
                return ResourceManager.GetString("ActionType_ExternalPlayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Infofenster anzeigen.
        /// </summary>
        public static string ActionType_InfoBox {
            get {
                return ResourceManager.GetString("ActionType_InfoBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio abspielen (interner Player).
        /// </summary>
        public static string ActionType_InternalPlayerAudio {
            get {
                return ResourceManager.GetString("ActionType_InternalPlayerAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video abspielen (interner Player).
        /// </summary>
        public static string ActionType_InternalPlayerVideo {
            get {
                return ResourceManager.GetString("ActionType_InternalPlayerVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Aktion.
        /// </summary>
        public static string ActionType_None {
            get {
                return ResourceManager.GetString("ActionType_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internetadresse öffnen.
        /// </summary>
        public static string ActionType_OpenWebAddrese {
            get {
                return ResourceManager.GetString("ActionType_OpenWebAddrese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bibliothek.
        /// </summary>
        public static string Bibliothek_Biblioteka {
            get {
                return ResourceManager.GetString("Bibliothek_Biblioteka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bibliothek bearbeiten.
        /// </summary>
        public static string BookLib_Naslov_Edit {
            get {
                return ResourceManager.GetString("BookLib_Naslov_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue Bibliothek.
        /// </summary>
        public static string BookLib_Naslov_New {
            get {
                return ResourceManager.GetString("BookLib_Naslov_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ändern Sie Name und Beschreibung der Bibliothek..
        /// </summary>
        public static string Booklib_Poruka_Edit {
            get {
                return ResourceManager.GetString("Booklib_Poruka_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geben Sie Name und Beschreibung der neuen Bibliothek ein..
        /// </summary>
        public static string Booklib_Poruka_New {
            get {
                return ResourceManager.GetString("Booklib_Poruka_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte geben Sie einen Namen ein..
        /// </summary>
        public static string BookLib_Upozorenje_NemaIme {
            get {
                return ResourceManager.GetString("BookLib_Upozorenje_NemaIme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elrivik.
        /// </summary>
        public static string BookMainWindow_Title {
            get {
                return ResourceManager.GetString("BookMainWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buch in der Bibliothek bearbeiten.
        /// </summary>
        public static string BookMyBook_Naslov_Edit {
            get {
                return ResourceManager.GetString("BookMyBook_Naslov_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buch zur Bibliothek hinzufügen.
        /// </summary>
        public static string BookMyBook_Naslov_New {
            get {
                return ResourceManager.GetString("BookMyBook_Naslov_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ändern Sie die Angaben zum Buch..
        /// </summary>
        public static string BookMyBook_Poruka_Edit {
            get {
                return ResourceManager.GetString("BookMyBook_Poruka_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wählen Sie die Buchdatei (.mbk oder .mbkx) und ergänzen Sie die Angaben..
        /// </summary>
        public static string BookMyBook_Poruka_New {
            get {
                return ResourceManager.GetString("BookMyBook_Poruka_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register bearbeiten.
        /// </summary>
        public static string BookReg_Naslov_Edit {
            get {
                return ResourceManager.GetString("BookReg_Naslov_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neues Register.
        /// </summary>
        public static string BookReg_Naslov_New {
            get {
                return ResourceManager.GetString("BookReg_Naslov_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ändern Sie Name und Beschreibung des Registers..
        /// </summary>
        public static string BookReg_Poruka_Edit {
            get {
                return ResourceManager.GetString("BookReg_Poruka_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geben Sie Name und Beschreibung des neuen Registers ein..
        /// </summary>
        public static string BookReg_Poruka_New {
            get {
                return ResourceManager.GetString("BookReg_Poruka_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Autor.
        /// </summary>
        public static string BookTab1_Templates_AUTHOR1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_AUTHOR1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inhalt - nur Text.
        /// </summary>
        public static string BookTab1_Templates_CONTENT1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_CONTENT1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inhalt - Bild oben, Text unten.
        /// </summary>
        public static string BookTab1_Templates_CONTENT2_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_CONTENT2_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inhalt - Text oben, Bild unten.
        /// </summary>
        public static string BookTab1_Templates_CONTENT3_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_CONTENT3_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inhalt - zwei Bilder mit Text.
        /// </summary>
        public static string BookTab1_Templates_CONTENT6_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_CONTENT6_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Titelseite - Bild und Text.
        /// </summary>
        public static string BookTab1_Templates_COVER1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_COVER1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Titelseite - nur Bild.
        /// </summary>
        public static string BookTab1_Templates_COVER2_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_COVER2_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unterrichtsablauf.
        /// </summary>
        public static string BookTab1_Templates_DETAIL1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_DETAIL1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multimediaseite - drei Links.
        /// </summary>
        public static string BookTab1_Templates_MMPAGE1_6_8_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_MMPAGE1_6_8_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multimediaseite - zwei Links.
        /// </summary>
        public static string BookTab1_Templates_MMPAGE2_7_9_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_MMPAGE2_7_9_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multimediaseite - ein Link.
        /// </summary>
        public static string BookTab1_Templates_MMPAGE3_10_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_MMPAGE3_10_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multimediaseite - Link mit Text.
        /// </summary>
        public static string BookTab1_Templates_MMPAGE4_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_MMPAGE4_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF-Dokument.
        /// </summary>
        public static string BookTab1_Templates_PDF1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PDF1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 1/1.
        /// </summary>
        public static string BookTab1_Templates_PIC1_1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC1_1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 1/2.
        /// </summary>
        public static string BookTab1_Templates_PIC1_2_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC1_2_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 1/3.
        /// </summary>
        public static string BookTab1_Templates_PIC1_3_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC1_3_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 2/1.
        /// </summary>
        public static string BookTab1_Templates_PIC2_1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC2_1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 2/2.
        /// </summary>
        public static string BookTab1_Templates_PIC2_2_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC2_2_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 2/3.
        /// </summary>
        public static string BookTab1_Templates_PIC2_3_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC2_3_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 3/1.
        /// </summary>
        public static string BookTab1_Templates_PIC3_1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC3_1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 3/3/3.
        /// </summary>
        public static string BookTab1_Templates_PIC3_3_3_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC3_3_3_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder - 3/3.
        /// </summary>
        public static string BookTab1_Templates_PIC3_3_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_PIC3_3_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materialien - Dateiliste.
        /// </summary>
        public static string BookTab1_Templates_TTFILE1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_TTFILE1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video - Text und Video.
        /// </summary>
        public static string BookTab1_Templates_VIDEO1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_VIDEO1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video - Bild, Text und Video.
        /// </summary>
        public static string BookTab1_Templates_VIDEO2_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_VIDEO2_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video - Video und Text.
        /// </summary>
        public static string BookTab1_Templates_VIDEO3_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_VIDEO3_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Webseite - Text und Link.
        /// </summary>
        public static string BookTab1_Templates_WEB1_2_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_WEB1_2_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Webseite - Link im externen Browser.
        /// </summary>
        public static string BookTab1_Templates_WEB3_4_6_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_WEB3_4_6_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Webseite - nur Link.
        /// </summary>
        public static string BookTab1_Templates_WEB5_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_WEB5_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YouTube - Text und Video.
        /// </summary>
        public static string BookTab1_Templates_YOUTUBE1_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_YOUTUBE1_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YouTube - Bild, Text und Video.
        /// </summary>
        public static string BookTab1_Templates_YOUTUBE2_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_YOUTUBE2_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YouTube - Video und Text.
        /// </summary>
        public static string BookTab1_Templates_YOUTUBE3_ToolTip {
            get {
                return ResourceManager.GetString("BookTab1_Templates_YOUTUBE3_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gehe zu Seite.
        /// </summary>
        public static string CustoMenu_IdiNaStranu2 {
            get {
                return ResourceManager.GetString("CustoMenu_IdiNaStranu2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lizenz deaktivieren.
        /// </summary>
        public static string Deaktivacija_Naslov {
            get {
                return ResourceManager.GetString("Deaktivacija_Naslov", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Möchten Sie die Lizenz auf diesem Computer wirklich deaktivieren?.
        /// </summary>
        public static string Deaktivacija_Poruka1 {
            get {
                return ResourceManager.GetString("Deaktivacija_Poruka1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Danach läuft das Programm nur noch als Testversion..
        /// </summary>
        public static string Deaktivacija_Poruka2 {
            get {
                return ResourceManager.GetString("Deaktivacija_Poruka2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Lizenz wurde deaktiviert..
        /// </summary>
        public static string Deaktivacija_Poruka3 {
            get {
                return ResourceManager.GetString("Deaktivacija_Poruka3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ablaufschritt bearbeiten.
        /// </summary>
        public static string Details_Naslov_Edit {
            get {
                return ResourceManager.GetString("Details_Naslov_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neuer Ablaufschritt.
        /// </summary>
        public static string Details_Naslov_New {
            get {
                return ResourceManager.GetString("Details_Naslov_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ändern Sie die Angaben zu diesem Schritt des Unterrichtsablaufs..
        /// </summary>
        public static string Details_Poruka_Edit {
            get {
                return ResourceManager.GetString("Details_Poruka_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geben Sie Minute, Name und Kommentar des neuen Schritts ein..
        /// </summary>
        public static string Details_Poruka_New {
            get {
                return ResourceManager.GetString("Details_Poruka_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler.
        /// </summary>
        public static string Greska {
            get {
                return ResourceManager.GetString("Greska", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei kann nicht entfernt werden..
        /// </summary>
        public static string Greska_NeMoguDaObrisemFajl {
            get {
                return ResourceManager.GetString("Greska_NeMoguDaObrisemFajl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die temporären Dateien können nicht gelöscht werden..
        /// </summary>
        public static string Greska_NeMoguDaObrisemTempFajl {
            get {
                return ResourceManager.GetString("Greska_NeMoguDaObrisemTempFajl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei kann nicht geöffnet werden..
        /// </summary>
        public static string Greska_NeMoguDaOtvorimFajl {
            get {
                return ResourceManager.GetString("Greska_NeMoguDaOtvorimFajl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei wurde nicht gefunden..
        /// </summary>
        public static string Greska_NeMoguDaPronadjemFajl {
            get {
                return ResourceManager.GetString("Greska_NeMoguDaPronadjemFajl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Daten können nicht gespeichert werden..
        /// </summary>
        public static string Greska_NeMoguDaSnimim {
            get {
                return ResourceManager.GetString("Greska_NeMoguDaSnimim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Buch kann nicht gepackt werden..
        /// </summary>
        public static string Greska_NeMoguDaSpakujem {
            get {
                return ResourceManager.GetString("Greska_NeMoguDaSpakujem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Bild kann nicht geladen werden..
        /// </summary>
        public static string Greska_NeMoguDaUcitamSliku {
            get {
                return ResourceManager.GetString("Greska_NeMoguDaUcitamSliku", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Laden der Daten..
        /// </summary>
        public static string Greska_Ucitavanje_podataka {
            get {
                return ResourceManager.GetString("Greska_Ucitavanje_podataka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hilfe.pdf.
        /// </summary>
        public static string HelpWindow_PdfPath {
            get {
                return ResourceManager.GetString("HelpWindow_PdfPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte wählen Sie eine vorhandene Bilddatei aus..
        /// </summary>
        public static string ImageView_Upozorenje {
            get {
                return ResourceManager.GetString("ImageView_Upozorenje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es gibt nicht gespeicherte Änderungen. Möchten Sie das Programm trotzdem beenden?.
        /// </summary>
        public static string MBMMainMenuAppClosingMessage {
            get {
                return ResourceManager.GetString("MBMMainMenuAppClosingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Zeichenwerkzeug wurde im Programmordner nicht gefunden oder konnte nicht gestartet werden..
        /// </summary>
        public static string MBMMainMenuPointofixErrorMessage {
            get {
                return ResourceManager.GetString("MBMMainMenuPointofixErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Starten des Zeichenwerkzeugs.
        /// </summary>
        public static string MBMMainMenuPointofixErrorTitle {
            get {
                return ResourceManager.GetString("MBMMainMenuPointofixErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Lizenzdatei hat ein ungültiges Format..
        /// </summary>
        public static string Message_BadFormat {
            get {
                return ResourceManager.GetString("Message_BadFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Buch muss einen Titel haben..
        /// </summary>
        public static string Message_KnjigaMoraImatiNaslov {
            get {
                return ResourceManager.GetString("Message_KnjigaMoraImatiNaslov", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Buch wurde entpackt..
        /// </summary>
        public static string Message_KnjigaRaspakovana {
            get {
                return ResourceManager.GetString("Message_KnjigaRaspakovana", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Passwort ist nicht korrekt..
        /// </summary>
        public static string Message_LozinkaNijedobra {
            get {
                return ResourceManager.GetString("Message_LozinkaNijedobra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Buch kann nicht geöffnet werden..
        /// </summary>
        public static string Message_MBK_NeMoguDaOtvorim {
            get {
                return ResourceManager.GetString("Message_MBK_NeMoguDaOtvorim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei kann nicht geöffnet werden..
        /// </summary>
        public static string Message_MBKX_NeMoguDaOtvorim {
            get {
                return ResourceManager.GetString("Message_MBKX_NeMoguDaOtvorim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eine Seitendatei (.mbkp) kann nicht als Buch geöffnet werden..
        /// </summary>
        public static string Message_NeMoguDaOtvorimStranuKaoKnjigu {
            get {
                return ResourceManager.GetString("Message_NeMoguDaOtvorimStranuKaoKnjigu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Bild kann nicht geladen werden..
        /// </summary>
        public static string Message_NeMoguDaUcitamSliku {
            get {
                return ResourceManager.GetString("Message_NeMoguDaUcitamSliku", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es wurde keine gültige Lizenz gefunden. Das Programm läuft als Testversion..
        /// </summary>
        public static string Message_NoLicense {
            get {
                return ResourceManager.GetString("Message_NoLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es ist keine Seite ausgewählt..
        /// </summary>
        public static string Message_NoSelectedPage {
            get {
                return ResourceManager.GetString("Message_NoSelectedPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dieses Buch ist geschützt und für einen anderen Lizenznehmer bestimmt. Es kann nicht geöffnet werden[rest of string was truncated].
        /// </summary>
        public static string Message_PodaciSuZasticeni {
            get {
                return ResourceManager.GetString("Message_PodaciSuZasticeni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sie verwenden die Testversion. Einige Funktionen des Editors sind eingeschränkt..
        /// </summary>
        public static string Message_PorukaDaJeTrial {
            get {
                return ResourceManager.GetString("Message_PorukaDaJeTrial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Buch wurde geändert. Möchten Sie die Änderungen speichern?.
        /// </summary>
        public static string Message_SaveMBKX {
            get {
                return ResourceManager.GetString("Message_SaveMBKX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dieses Buch wurde mit einer anderen Programmversion erstellt. Bitte installieren Sie die neue Versio[rest of string was truncated].
        /// </summary>
        public static string Message_TrebaNovaVerzija {
            get {
                return ResourceManager.GetString("Message_TrebaNovaVerzija", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte geben Sie Nummer und Beschreibung ein..
        /// </summary>
        public static string Message_TTFileUnesiPodatke {
            get {
                return ResourceManager.GetString("Message_TTFileUnesiPodatke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte geben Sie eine gültige Internetadresse ein (beginnend mit http:// oder https://)..
        /// </summary>
        public static string Message_UnesiIspravnuInternetAdresu {
            get {
                return ResourceManager.GetString("Message_UnesiIspravnuInternetAdresu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte geben Sie eine Internetadresse ein..
        /// </summary>
        public static string Message_UnesiIspravnuInternetAdresu1 {
            get {
                return ResourceManager.GetString("Message_UnesiIspravnuInternetAdresu1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte geben Sie eine gültige YouTube-Adresse ein..
        /// </summary>
        public static string Message_UnesiIspravnuYoutubeAdresu {
            get {
                return ResourceManager.GetString("Message_UnesiIspravnuYoutubeAdresu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sie haben eine Videodatei gewählt, die zu dieser Aktion nicht passt.
        /// </summary>
        public static string Message_VideoFileChoosen {
            get {
                return ResourceManager.GetString("Message_VideoFileChoosen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neues Buch.
        /// </summary>
        public static string NewBook_Naslov {
            get {
                return ResourceManager.GetString("NewBook_Naslov", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte geben Sie den Namen des neuen Buches ein..
        /// </summary>
        public static string NewBook_Podnaslov {
            get {
                return ResourceManager.GetString("NewBook_Podnaslov", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bücher (*.mbk;*.mbkx)|*.mbk;*.mbkx|Buch (*.mbk)|*.mbk|Gepacktes Buch (*.mbkx)|*.mbkx.
        /// </summary>
        public static string OFD_Filter_All {
            get {
                return ResourceManager.GetString("OFD_Filter_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle Dateien (*.*)|*.*.
        /// </summary>
        public static string OFD_Filter_ApsolutnoSve {
            get {
                return ResourceManager.GetString("OFD_Filter_ApsolutnoSve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder (*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif.
        /// </summary>
        public static string OFD_FilterSlike {
            get {
                return ResourceManager.GetString("OFD_FilterSlike", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Videos (*.mp4;*.wmv;*.avi;*.mpg;*.mpeg;*.mov;*.mkv;*.flv;*.3gp;*.asf)|*.mp4;*.wmv;*.avi;*.mpg;*.mpeg[rest of string was truncated].
        /// </summary>
        public static string OFD_FilterVideo {
            get {
                return ResourceManager.GetString("OFD_FilterVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle Dateien (*.*)|*.*.
        /// </summary>
        public static string OFD_FilterZvezda {
            get {
                return ResourceManager.GetString("OFD_FilterZvezda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lektions-Dateien (*.mbkp)|*.mbkp.
        /// </summary>
        public static string OFD_MBK_Filter {
            get {
                return ResourceManager.GetString("OFD_MBK_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF-Dateien (*.pdf)|*.pdf.
        /// </summary>
        public static string OFD_PDF_Filter {
            get {
                return ResourceManager.GetString("OFD_PDF_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte geben Sie das Passwort zum Bearbeiten ein:.
        /// </summary>
        public static string Password_LozinkaZaEdit {
            get {
                return ResourceManager.GetString("Password_LozinkaZaEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte geben Sie das Passwort zum Abspielen ein:.
        /// </summary>
        public static string Password_LozinkaZaPlay {
            get {
                return ResourceManager.GetString("Password_LozinkaZaPlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kopie von .
        /// </summary>
        public static string Poruka_Copy {
            get {
                return ResourceManager.GetString("Poruka_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buch packen.
        /// </summary>
        public static string Poruka_MBKX_Snimanje {
            get {
                return ResourceManager.GetString("Poruka_MBKX_Snimanje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Buch wurde gepackt und gespeichert..
        /// </summary>
        public static string Poruka_MBKX_Snimljeno {
            get {
                return ResourceManager.GetString("Poruka_MBKX_Snimljeno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EULA.txt.
        /// </summary>
        public static string RegWin_EULA {
            get {
                return ResourceManager.GetString("RegWin_EULA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ihre Lizenz ist aktiviert..
        /// </summary>
        public static string RegWin_IspodEule_AtiviranaLicenca {
            get {
                return ResourceManager.GetString("RegWin_IspodEule_AtiviranaLicenca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Programm ist über eine Lizenzdatei lizenziert..
        /// </summary>
        public static string RegWin_IspodEule_ImaLicencu {
            get {
                return ResourceManager.GetString("RegWin_IspodEule_ImaLicencu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sie verwenden die Testversion. Aktivieren Sie eine Lizenz, um alle Funktionen zu nutzen..
        /// </summary>
        public static string RegWin_IspodEule_TrialLicenca {
            get {
                return ResourceManager.GetString("RegWin_IspodEule_TrialLicenca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lizenz aktiviert.
        /// </summary>
        public static string RegWin_Naslov_AktiviranaLicenca {
            get {
                return ResourceManager.GetString("RegWin_Naslov_AktiviranaLicenca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lizenzdatei vorhanden.
        /// </summary>
        public static string RegWin_Naslov_ImaLicencu {
            get {
                return ResourceManager.GetString("RegWin_Naslov_ImaLicencu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lizenz nicht aktiviert.
        /// </summary>
        public static string RegWin_Naslov_NeaktiviranaLicenca {
            get {
                return ResourceManager.GetString("RegWin_Naslov_NeaktiviranaLicenca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Testversion.
        /// </summary>
        public static string RegWin_Naslov_TrialLicenca {
            get {
                return ResourceManager.GetString("RegWin_Naslov_TrialLicenca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte wählen Sie ein Bild aus..
        /// </summary>
        public static string Settings_ButtonChooseImage_Tooltip {
            get {
                return ResourceManager.GetString("Settings_ButtonChooseImage_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bücher (*.mbk)|*.mbk.
        /// </summary>
        public static string SFD_MBK_Filter {
            get {
                return ResourceManager.GetString("SFD_MBK_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buch speichern.
        /// </summary>
        public static string SFD_MBK_Title {
            get {
                return ResourceManager.GetString("SFD_MBK_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buch speichern unter.
        /// </summary>
        public static string SFD_MBK_Title1 {
            get {
                return ResourceManager.GetString("SFD_MBK_Title1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gepackte Bücher (*.mbkx)|*.mbkx.
        /// </summary>
        public static string SFD_MBKX_Filter {
            get {
                return ResourceManager.GetString("SFD_MBKX_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buch packen und speichern unter.
        /// </summary>
        public static string SFD_MBKX_Title1 {
            get {
                return ResourceManager.GetString("SFD_MBKX_Title1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://example.com/.
        /// </summary>
        public static string TrialMode_Sajt {
            get {
                return ResourceManager.GetString("TrialMode_Sajt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei bearbeiten.
        /// </summary>
        public static string TTFile_Naslov_Edit {
            get {
                return ResourceManager.GetString("TTFile_Naslov_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue Datei.
        /// </summary>
        public static string TTFile_Naslov_New {
            get {
                return ResourceManager.GetString("TTFile_Naslov_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ändern Sie die Angaben zur Datei..
        /// </summary>
        public static string TTFile_Poruka_Edit {
            get {
                return ResourceManager.GetString("TTFile_Poruka_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geben Sie Nummer, Beschreibung und Datei des neuen Eintrags ein..
        /// </summary>
        public static string TTFile_Poruka_New {
            get {
                return ResourceManager.GetString("TTFile_Poruka_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnung.
        /// </summary>
        public static string Upozorenje {
            get {
                return ResourceManager.GetString("Upozorenje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soll der folgende Eintrag wirklich gelöscht werden?.
        /// </summary>
        public static string Upozorenje_Brisanje {
            get {
                return ResourceManager.GetString("Upozorenje_Brisanje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mehrere Dateien haben denselben Namen: .
        /// </summary>
        public static string Upozorenje_IsteDatoteke {
            get {
                return ResourceManager.GetString("Upozorenje_IsteDatoteke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnung.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnung - gepacktes Buch.
        /// </summary>
        public static string Warning_MBKX {
            get {
                return ResourceManager.GetString("Warning_MBKX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internetadresse.
        /// </summary>
        public static string Web_Naslov {
            get {
                return ResourceManager.GetString("Web_Naslov", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geben Sie die Internetadresse der Webseite ein (beginnend mit http:// oder https://)..
        /// </summary>
        public static string Web_Poruka {
            get {
                return ResourceManager.GetString("Web_Poruka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YouTube-Video.
        /// </summary>
        public static string Youtube_Naslov {
            get {
                return ResourceManager.GetString("Youtube_Naslov", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geben Sie die Internetadresse des YouTube-Videos ein..
        /// </summary>
        public static string Youtube_Poruka {
            get {
                return ResourceManager.GetString("Youtube_Poruka", resourceCulture);
            }
        }
    }
}
