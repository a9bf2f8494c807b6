// Stand-in for Telerik UI for WPF: LocalizationManager holds the resource manager the program
// hands it for the controls' texts (this stand-in's controls have no texts of their own to look up).
using System.Resources;

namespace Telerik.Windows.Controls
{
    public class LocalizationManager
    {
        public static LocalizationManager Manager { get; set; }

        public ResourceManager ResourceManager { get; set; }
    }
}
