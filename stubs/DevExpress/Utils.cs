// Stand-in for DevExpress (DevExpress.Utils): only what the project's files call.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Colours of an element; DefaultFont is the font every XtraForm takes when created.</summary>
    public class AppearanceObject
    {
        public static Font DefaultFont { get; set; } = Control.DefaultFont;
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    public static class NativeVista
    {
        /// <summary>Windows Vista or later.</summary>
        public static bool IsVista => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;

        /// <summary>Desktop composition is on; false outside Windows Vista and later.</summary>
        public static bool IsCompositionEnabled()
        {
            bool enabled = false;
            return IsVista && DwmIsCompositionEnabled(out enabled) == 0 && enabled;
        }

        [DllImport("dwmapi.dll")]
        static extern int DwmIsCompositionEnabled(out bool enabled);
    }
}
