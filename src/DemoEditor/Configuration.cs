using System.Collections.Generic;
using System.Drawing;

namespace DemoEditor
{
    /// <summary>
    /// Sizes (pixels), fonts and colours of the timeline drawing, shared by TrackBar, Part,
    /// Function and Parameter.
    /// </summary>
    public static class Configuration
    {
        public static float heightPositionBar = 16;
        public static float trackHeight = 20;
        public static float partHeight = 16;
        public static float partTopSpace = 2;
        public static float functionHeight = 14;
        public static float parameterHeight = 13;

        /// <summary>
        /// Width of the grab zones: a part's length-change edge and the loop markers.
        /// </summary>
        public static float snapPixel = 5;
        /// <summary>
        /// How near (pixels) a click must be to a line or point to grab it.
        /// </summary>
        public static int clickEpsilon = 4;

        /// <summary>
        /// The system's sans serif family, so the name exists on every platform.
        /// </summary>
        public static string fontName = FontFamily.GenericSansSerif.Name;
        public static float fontHeightPart = 11;
        public static float fontHeightFunction = 10;
        public static float fontHeightParameter = 10;
        public static float fontHeightNumber = 9;
        public static float fontTimeMark = 10;

        static Dictionary<int, Brush> brushes = new Dictionary<int, Brush>();

        /// <summary>
        /// Brushes are cached per colour, so callers must not dispose them.
        /// </summary>
        public static Brush getBrushForColor(Color c)
        {
            Brush b;
            if (!brushes.TryGetValue(c.ToArgb(), out b))
            {
                b = new SolidBrush(c);
                brushes[c.ToArgb()] = b;
            }
            return b;
        }

        /// <summary>
        /// A new pen (the caller disposes it) that reads well on the colour: black on light
        /// colours, white on dark ones.
        /// </summary>
        public static Pen getTextPenForColor(Color c)
        {
            return new Pen(c.GetBrightness() < 0.45f ? Color.White : Color.Black, 1);
        }
    }
}
