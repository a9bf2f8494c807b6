/*
 * Holds the parts of a System.Drawing.Font as plain settable values so they can be stored and
 * rebuilt later. The Font constructor and FromFont copy the values out of a Font, and ToFont
 * builds a new Font from them.
 */
using System.Drawing;

namespace Elrivik.Model
{
    public class SerializableFont
    {
        #region construction 

        public SerializableFont()
        {
        }

        public SerializableFont(Font f)
        {
            // Only the family's name is kept, so ToFont has to look the family up again by that
            // name.
            FontFamily = f.FontFamily.Name;
            GraphicsUnit = f.Unit;
            Size = f.Size;
            Style = f.Style;
        }

        public static SerializableFont FromFont(Font f)
        {
            return new SerializableFont(f);
        }

        #endregion

        #region public properties

        public string FontFamily { get; set; }
        public GraphicsUnit GraphicsUnit { get; set; }
        public float Size { get; set; }
        public FontStyle Style { get; set; }
        public int FontIndex { get; set; }

        #endregion

        #region public methods

        public Font ToFont()
        {
            return new Font(FontFamily, Size, Style, GraphicsUnit);
        }

        #endregion
    }
}
