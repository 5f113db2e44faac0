/*
 * Holds one stored localized string: its id, text, tooltip and verification flag, plus a numeric
 * id that TzLocalization uses to filter and order strings on export; Copy carries every property
 * over.
 */
using System.Xml.Serialization;

namespace IxtaVik
{
    public class LocString
    {
		public object id { get; set; }

		public string text { get; set; }

		public string tooltip { get; set; }

		public bool? verified { get; set; } = null;

		internal bool hidden { get; set; } = false;

		internal string stringID => id.ToString();

		/// <summary>
		/// Defaults to int.MaxValue, so a string whose numeric id was never set sorts last and
		/// falls outside any export range that ends below int.MaxValue.
		/// </summary>
		internal int stringFID { get; set; } = int.MaxValue;

		public LocString Copy()
        {
            return new LocString() { id = this.id, text = this.text, tooltip = this.tooltip, stringFID = this.stringFID, verified = this.verified, hidden = this.hidden };
        }

        /// <summary>
        /// Ignores hidden and stringFID, so two strings that differ only there count as equal.
        /// </summary>
        public bool Equals(LocString item)
        {
            return (this.stringID == item.stringID && this.text == item.text && this.tooltip == item.tooltip && this.verified == item.verified);
        }

        public override string ToString()
        {
            return $"id: '{this.id}' text: '{this.text}'";
        }
    }
}
