/*
 * A FontEntry that also keeps the System.Drawing Font it was resolved from, passing the key and
 * simulation flags to the base constructor.
 */
using System.Drawing;

namespace DrabeRelCode.Extensions {
	internal sealed class SystemFontEntry : FontEntry {
		private readonly Font font;

		public SystemFontEntry(string key, bool simulateBold, bool simulateItalic, Font font) : base(key, simulateBold, simulateItalic) {
			this.font = font;
		}

		public Font Font => font;
	}
}
