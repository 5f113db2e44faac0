/*
 * Supplies the boolean filter for a picture-button grid column. One TzBoolFilter is created on the
 * first request and reused after that, and filter text is parsed with bool.TryParse.
 */
using System.Drawing.Drawing2D;
using IxtaVik;
using System.Windows.Forms;


namespace PelriDor
{
    public class TzGridBooleanPictureButton : TzGridPictureButton
    {
        private TzBoolFilter boolFilter = null;

        protected override TzFilterControl OnGetFilterControl()
        {
            if (boolFilter == null)
                boolFilter = new TzBoolFilter();
            return boolFilter;
        }

        protected override bool OnParseFilter(
            string text,
            ref object value,
            ref object minValue,
            ref object maxValue, 
            ref bool isEqual,
            ref bool isInvert,
            ref bool isEmpty
            )
        {
            // Empty text is accepted without setting value. Text other than "true" or "false" (any
            // case) shows a message and returns false; only value is ever written.
            if (text == string.Empty)
                return true;

            bool result = false;

            if (!bool.TryParse(text, out result))
            {
                MessageBox.Show(TzLocalization.CreateText(520037, "Can't interprete this string!"));
                return false;
            }

            value = result;

            return true;
        }
    }
}
