using System.Globalization;
using System.Windows.Forms;

namespace PelriDor
{
    /// <summary>
    /// The unit an exchange rate refers to (a rate per 1, 100 or 1000 foreign units), chosen from
    /// the list or typed; CurrencyCalculator reads it as Unit.
    /// </summary>
    public class CurrencyUnitControl : ComboBox
    {
        public CurrencyUnitControl()
        {
            Items.AddRange(new object[] { "1", "100", "1000" });
            Text = "1";
        }

        /// <summary>The unit; 1 when the text is no positive number.</summary>
        public decimal Unit
        {
            get { return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal unit) && unit > 0 ? unit : decimal.One; }
            set { Text = value.ToString("0.##", CultureInfo.CurrentCulture); }
        }
    }
}
