/*
 * Each property builds a new Bitmap from an embedded PNG on every read, so each caller gets its
 * own image to change or dispose without affecting later reads.
 */
using System.Drawing;

namespace ioPowerpointTimer.Properties
{
    // The digit pictures, read from the PNGs embedded from src/Resources.
    internal static class Resources
    {
        /// <summary>
        /// The name is looked up next to the Resources type's namespace in its assembly, and a name
        /// that is not found makes the constructor throw.
        /// </summary>
        internal static Bitmap nullt => new Bitmap(typeof(Resources), "nullt.png");
        internal static Bitmap egyt => new Bitmap(typeof(Resources), "egyt.png");
        internal static Bitmap kettot => new Bitmap(typeof(Resources), "kettot.png");
        internal static Bitmap haromt => new Bitmap(typeof(Resources), "haromt.png");
        internal static Bitmap negyt => new Bitmap(typeof(Resources), "negyt.png");
        internal static Bitmap ott => new Bitmap(typeof(Resources), "ott.png");
        internal static Bitmap hatt => new Bitmap(typeof(Resources), "hatt.png");
        internal static Bitmap hett => new Bitmap(typeof(Resources), "hett.png");
        internal static Bitmap nyolct => new Bitmap(typeof(Resources), "nyolct.png");
        internal static Bitmap kilenct => new Bitmap(typeof(Resources), "kilenct.png");
        internal static Bitmap pottyt => new Bitmap(typeof(Resources), "pottyt.png");
    }
}
