using System.Drawing;

namespace DemoEditor.Properties
{
    /// <summary>
    /// The button images of the editor. The art is missing: each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        static Bitmap blank() { return new Bitmap(32, 32); }

        internal static Bitmap play { get { return blank(); } }
        internal static Bitmap pause { get { return blank(); } }
        internal static Bitmap soundon { get { return blank(); } }
        internal static Bitmap soundoff { get { return blank(); } }
        internal static Bitmap synced { get { return blank(); } }
        internal static Bitmap speedup { get { return blank(); } }
        internal static Bitmap speeddown { get { return blank(); } }
        internal static Bitmap record { get { return blank(); } }
        internal static Bitmap tostart { get { return blank(); } }
    }
}
