// SKELETON (to be replaced)
namespace SmartDistiller.Properties {
    internal class Resources {
        internal static System.Drawing.Bitmap red_led_on { get { return null; } }
        internal static System.Drawing.Bitmap red_led_off { get { return null; } }
        internal static System.IO.UnmanagedMemoryStream sirena { get { return null; } }
    }
}
