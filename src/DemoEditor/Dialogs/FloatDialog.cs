using System.Globalization;

namespace DemoEditor.Dialogs
{
    /// <summary>
    /// StringDialog for a number; '.' and ',' are both taken as the decimal point.
    /// </summary>
    public class FloatDialog : StringDialog
    {
        public FloatDialog(float value) : base(value.ToString(CultureInfo.CurrentCulture))
        {
        }

        /// <summary>
        /// NaN when the text is no number.
        /// </summary>
        public float getValue()
        {
            float f;
            return Helper.parseFloat(getText(), out f) ? f : float.NaN;
        }
    }
}
