/*
 * Holds metrics and naming data for one font, identified by a key that is fixed when the object is
 * built. Each value sits in a private field behind a property. Most setters are protected so
 * derived classes can fill in metrics, but FamilyName, Weight, IsFixedPitch, PostScriptName and
 * FullName have private setters and can be assigned only inside this class. The static helpers
 * build lookup keys from a name lower-cased with the invariant culture, so names that differ only
 * in letter case produce the same key.
 */
namespace DrabeRelCode.Extensions {
	internal class FontDescriptor {
		private int ascent;

		private int descent;

		private int lineGap;

		private string familyName;

		private int weight;

		private string styleName;

		private bool isFixedPitch;

		private float italicAngle;

		private readonly string key;

		private int unitsPerEm;

		private int xMin;

		private int yMin;

		private int xMax;

		private int yMax;

		private int capHeight;

		private int xHeight;

		private int stemV;

		private string postScriptName;

		private string fullName;

		private int underlinePosition;

		private int underlineThickness;

		private int strikeoutPosition;

		private int strikeoutSize;

		private int averageWidth;

		/// <summary>
		/// Outside code cannot create a descriptor directly because the constructor is protected.
		/// The key is readonly and stays the same for the object's lifetime.
		/// </summary>
		protected FontDescriptor(string key) {
			this.key = key;
		}

		internal static string GetFamilyName(FontFile file) {
			return file.Names.FamilyName;
		}

		/// <summary>
		/// ToLowerInvariant gives the same result under any current culture. A null name throws
		/// NullReferenceException.
		/// </summary>
		internal static string NormalizeName(string name) {
			return name.ToLowerInvariant();
		}

		/// <summary>
		/// Each style bit is tested by masking with a NumberTable value and requiring the whole
		/// mask to be present. The first test is passed as bold and the second as italic to the
		/// overload below.
		/// </summary>
		internal static string CreateKey(string name, FontStyleFlags style) {
			return CreateKey(name, ((int)style & NumberTable.GetInt32(2)) == NumberTable.GetInt32(2), ((int)style & NumberTable.GetInt32(9)) == NumberTable.GetInt32(9));
		}

		/// <summary>
		/// The key is built as the lower-cased name, then a fixed separator, then the bold suffix,
		/// then the italic suffix, in that order. Unset flags contribute empty strings, so every
		/// key starts with name plus separator followed by zero, one or both suffixes.
		/// </summary>
		internal static string CreateKey(string name, bool bold, bool italic) {
			string boldSuffix;
			if (bold) {
				boldSuffix = StringCipher.Decode("Kw", 60803);
			} else {
				boldSuffix = System.String.Empty;
			}
			string italicSuffix;
			if (italic) {
				italicSuffix = StringCipher.Decode("[M", 62129);
			} else {
				italicSuffix = System.String.Empty;
			}
			return name.ToLowerInvariant() + StringCipher.Decode("{S", 62129) + boldSuffix + italicSuffix;
		}

		public int Ascent {
			get {
				return ascent;
			}
			protected set {
				ascent = value;
			}
		}

		public int Descent {
			get {
				return descent;
			}
			protected set {
				descent = value;
			}
		}

		public int LineGap {
			get {
				return lineGap;
			}
			protected set {
				lineGap = value;
			}
		}

		public string FamilyName {
			get {
				return familyName;
			}
			private set {
				familyName = value;
			}
		}

		public int Weight {
			get {
				return weight;
			}
			private set {
				weight = value;
			}
		}

		public string StyleName {
			get {
				return styleName;
			}
			protected set {
				styleName = value;
			}
		}

		/// <summary>
		/// IsSymbolic and IsVertical both compare the same table entry with zero, so the base class
		/// returns the same value for both. Derived classes may override either one.
		/// </summary>
		public virtual bool IsSymbolic => NumberTable.GetInt32(3) != 0;

		public bool IsFixedPitch {
			get {
				return isFixedPitch;
			}
			private set {
				isFixedPitch = value;
			}
		}

		public virtual bool IsVertical => NumberTable.GetInt32(3) != 0;

		public float ItalicAngle {
			get {
				return italicAngle;
			}
			protected set {
				italicAngle = value;
			}
		}

		public string Key => key;

		public int UnitsPerEm {
			get {
				return unitsPerEm;
			}
			protected set {
				unitsPerEm = value;
			}
		}

		public int XMin {
			get {
				return xMin;
			}
			protected set {
				xMin = value;
			}
		}

		public int YMin {
			get {
				return yMin;
			}
			protected set {
				yMin = value;
			}
		}

		public int XMax {
			get {
				return xMax;
			}
			protected set {
				xMax = value;
			}
		}

		public int YMax {
			get {
				return yMax;
			}
			protected set {
				yMax = value;
			}
		}

		public int CapHeight {
			get {
				return capHeight;
			}
			protected set {
				capHeight = value;
			}
		}

		public int XHeight {
			get {
				return xHeight;
			}
			protected set {
				xHeight = value;
			}
		}

		public int StemV {
			get {
				return stemV;
			}
			protected set {
				stemV = value;
			}
		}

		public string PostScriptName {
			get {
				return postScriptName;
			}
			private set {
				postScriptName = value;
			}
		}

		public string FullName {
			get {
				return fullName;
			}
			private set {
				fullName = value;
			}
		}

		public int UnderlinePosition {
			get {
				return underlinePosition;
			}
			protected set {
				underlinePosition = value;
			}
		}

		public int UnderlineThickness {
			get {
				return underlineThickness;
			}
			protected set {
				underlineThickness = value;
			}
		}

		public int StrikeoutPosition {
			get {
				return strikeoutPosition;
			}
			protected set {
				strikeoutPosition = value;
			}
		}

		public int StrikeoutSize {
			get {
				return strikeoutSize;
			}
			protected set {
				strikeoutSize = value;
			}
		}

		public int AverageWidth {
			get {
				return averageWidth;
			}
			protected set {
				averageWidth = value;
			}
		}
	}
}
