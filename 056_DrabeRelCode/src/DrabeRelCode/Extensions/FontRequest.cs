/*
 * Carries the style flags for a font lookup and, optionally, explicit bold and italic simulation
 * flags. The one-argument constructor leaves HasSimulations false and Simulations zero, while the
 * two-argument one sets HasSimulations from a table test and stores the simulations. Each Is and
 * Simulate property is true only when every bit of a table-supplied mask is set.
 */
namespace DrabeRelCode.Extensions {
	internal sealed class FontRequest {
		public FontStyleFlags Style;

		public bool HasSimulations;

		public FontSimulations Simulations;

		public FontRequest(FontStyleFlags style) {
			Style = style;
		}

		public FontRequest(FontStyleFlags style, FontSimulations simulations) {
			Style = style;
			HasSimulations = NumberTable.GetInt32(2) != 0;
			Simulations = simulations;
		}

		public bool IsBold => ((int)Style & NumberTable.GetInt32(2)) == NumberTable.GetInt32(2);

		public bool IsBoldItalic => ((int)Style & NumberTable.GetInt32(20)) == NumberTable.GetInt32(20);

		public bool IsItalic => ((int)Style & NumberTable.GetInt32(9)) == NumberTable.GetInt32(9);

		public bool SimulateBold => ((int)Simulations & NumberTable.GetInt32(2)) == NumberTable.GetInt32(2);

		public bool SimulateItalic => ((int)Simulations & NumberTable.GetInt32(9)) == NumberTable.GetInt32(9);
	}
}
