/*
 * Wraps a font, given either as a family name or as a System.Drawing font or family, together with
 * its em size and style flags, and exposes its cell metrics. Name-based constructors store their
 * inputs and call Initialize, which resolves a glyph typeface through wcrmlf.rtmekt. The
 * System.Drawing constructors call InitializeFromGdi, which builds or reuses a GDI font and
 * resolves the typeface from it. Both paths end in CreateDescriptorAndMetrics, which copies
 * descriptor values into the cell properties and a TextFontMetrics. Height and GetHeight scale
 * CellSpace from design units to emSize.
 */
namespace DrabeRelCode.Extensions
{
	[global::System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
	internal sealed class TextFont
	{
		private int cellAscent;

		private int cellDescent;

		private int cellSpace;

		/// <summary>
		/// Filled by CreateDescriptorAndMetrics; the cell properties and Metrics hold values copied
		/// from it at that moment.
		/// </summary>
		private wcrmhx descriptor;

		private readonly double emSize;

		private string familyName;

		private TextFontMetrics fontMetrics;

		private wcrmlf glyphTypeface;

		private bool isVertical;

		private wcrmkm pdfOptions;

		private string selector;

		private readonly wcrmjp style;

		internal int unitsPerEm;

		/// <summary>
		/// Set only by the internal five-argument constructor, so fonts built by the other name
		/// constructors keep false and resolve from style alone; Initialize is its only reader, so
		/// changing it later does not re-resolve the typeface.
		/// </summary>
		internal bool useStyleSimulations;

		internal wcrmkc styleSimulations;

		private readonly global::System.Drawing.FontFamily gdiFontFamily;

		/// <summary>
		/// Either the caller's font or one created in InitializeFromGdi from gdiFontFamily; it
		/// stays null on the family-name path.
		/// </summary>
		private global::System.Drawing.Font gdiFont;

		internal TextFont(string familyName, double emSize, wcrmjp style, wcrmkm pdfOptions, wcrmkc styleSimulations)
		{
			this.familyName = familyName;
			this.emSize = emSize;
			this.style = style;
			this.pdfOptions = pdfOptions;
			// Both simulation fields must be assigned before Initialize, which reads them to
			// choose the resolving options.
			useStyleSimulations = wcrmye.sqfrgc(2) != 0;
			this.styleSimulations = styleSimulations;
			Initialize();
		}

		public TextFont(string familyName, double emSize)
			: this(familyName, emSize, (wcrmjp)wcrmye.sqfrgc(3), new wcrmkm(wcrmhm.ahfdoz))
		{
		}

		public TextFont(string familyName, double emSize, wcrmjp style)
			: this(familyName, emSize, style, new wcrmkm(wcrmhm.ahfdoz))
		{
		}

		public TextFont(string familyName, double emSize, wcrmjp style, wcrmkm pdfOptions)
		{
			this.familyName = familyName;
			this.emSize = emSize;
			this.style = style;
			this.pdfOptions = pdfOptions;
			Initialize();
		}

		/// <summary>
		/// Passes this instance to wcrmhh.pwtvsi, so glyphTypeface and familyName must already be
		/// set, and both initializers call it last. CellSpace, CellAscent, CellDescent and
		/// UnitsPerEm receive the same descriptor values that Metrics reports as LineSpacing,
		/// Ascent, Descent and UnitsPerEm.
		/// </summary>
		private void CreateDescriptorAndMetrics()
		{
			descriptor = (wcrmhx)wcrmhh.pwtvsi(this);
			CellSpace = descriptor.qiicwq;
			fontMetrics = new TextFontMetrics(descriptor.qiicwl, descriptor.qiicww, descriptor.qiicwg, descriptor.qiicwi, descriptor.qiicwp, descriptor.qiicwq, descriptor.qiicwh, descriptor.qiicwz, descriptor.qiicwr, wcrmye.sqfrgc(3), wcrmye.sqfrgc(3), wcrmye.sqfrgc(3), descriptor.qiicwu, descriptor.qiicwv, descriptor.qiicws, descriptor.qiicwt);
			CellDescent = descriptor.qiicwi;
			CellAscent = descriptor.qiicwg;
			UnitsPerEm = descriptor.qiicww;
		}

		/// <summary>
		/// The options carry styleSimulations only when useStyleSimulations is true; the typeface
		/// must be resolved before the descriptor is read.
		/// </summary>
		private void Initialize()
		{
			wcrmhk resolvingOptions = useStyleSimulations ? new wcrmhk(style, styleSimulations) : new wcrmhk(style);
			if (global::System.StringComparer.OrdinalIgnoreCase.Compare(familyName, "") == 0)
			{
				familyName = "";
			}
			glyphTypeface = wcrmlf.rtmekt(familyName, resolvingOptions);
			CreateDescriptorAndMetrics();
		}

		private string DebuggerDisplay
		{
			get
			{
				global::System.Globalization.CultureInfo invariantCulture = global::System.Globalization.CultureInfo.InvariantCulture;
				string format = "";
				object[] args = new object[wcrmye.sqfrgc(9)];
				args[wcrmye.sqfrgc(3)] = Name;
				args[wcrmye.sqfrgc(2)] = Size;
				return global::System.String.Format(invariantCulture, format, args);
			}
		}

		internal wcrmhx Descriptor
		{
			get
			{
				return descriptor;
			}
			private set
			{
				descriptor = value;
			}
		}

		internal string FaceName => glyphTypeface.ycrsau;

		internal string FamilyName => familyName;

		internal wcrmlf GlyphTypeface => glyphTypeface;

		internal bool IsVertical
		{
			get
			{
				return isVertical;
			}
			set
			{
				isVertical = value;
			}
		}

		internal string Selector
		{
			get
			{
				return selector;
			}
			set
			{
				selector = value;
			}
		}

		/// <summary>
		/// When pdfOptions is null this returns a fixed result and, unlike PdfOptions, does not
		/// create default options.
		/// </summary>
		internal bool Unicode
		{
			get
			{
				if (pdfOptions != null)
				{
					return (int)pdfOptions.dkmflr == wcrmye.sqfrgc(2);
				}
				return wcrmye.sqfrgc(3) != 0;
			}
		}

		internal int UnitsPerEm
		{
			get
			{
				return unitsPerEm;
			}
			private set
			{
				unitsPerEm = value;
			}
		}

		/// <summary>
		/// Example: CellSpace 2355, UnitsPerEm 2048 and emSize 12 give 2355 × 12 / 2048 ≈ 13.80,
		/// which Height rounds up to 14. A UnitsPerEm of 0 gives infinity or NaN instead of
		/// throwing, because the division is in double.
		/// </summary>
		public double GetHeight()
		{
			return (double)CellSpace * emSize / (double)UnitsPerEm;
		}

		/// <summary>
		/// Throws InvalidOperationException whatever graphics is; the message points to the
		/// parameterless overload.
		/// </summary>
		[global::System.Obsolete("Use GetHeight() without parameter.")]
		public double GetHeight(wcrmli graphics)
		{
			throw new global::System.InvalidOperationException("");
		}

		/// <summary>
		/// Each style test needs every bit of its mask set in style; Italic, Strikeout and
		/// Underline follow the same pattern with their own masks.
		/// </summary>
		public bool Bold => ((int)style & wcrmye.sqfrgc(2)) == wcrmye.sqfrgc(2);

		public int CellAscent
		{
			get
			{
				return cellAscent;
			}
			internal set
			{
				cellAscent = value;
			}
		}

		public int CellDescent
		{
			get
			{
				return cellDescent;
			}
			internal set
			{
				cellDescent = value;
			}
		}

		public int CellSpace
		{
			get
			{
				return cellSpace;
			}
			internal set
			{
				cellSpace = value;
			}
		}

		[global::System.ComponentModel.Browsable(false)]
		public TextFontFamily FontFamily => glyphTypeface.ycrsay;

		[global::System.ComponentModel.Browsable(false)]
		public int Height => (int)global::System.Math.Ceiling(GetHeight());

		public bool Italic => ((int)style & wcrmye.sqfrgc(9)) == wcrmye.sqfrgc(9);

		public TextFontMetrics Metrics => fontMetrics;

		public string Name => glyphTypeface.ycrsay.Name;

		/// <summary>
		/// A constructor may store a null pdfOptions; the first read then replaces it with a
		/// default wcrmkm, which is kept and returned from then on.
		/// </summary>
		public wcrmkm PdfOptions
		{
			get
			{
				if (pdfOptions == null)
				{
					pdfOptions = new wcrmkm();
				}
				return pdfOptions;
			}
		}

		public double Size => emSize;

		public bool Strikeout => ((int)style & wcrmye.sqfrgc(4)) == wcrmye.sqfrgc(4);

		[global::System.ComponentModel.Browsable(false)]
		public wcrmjp Style => style;

		public bool Underline => ((int)style & wcrmye.sqfrgc(10)) == wcrmye.sqfrgc(10);

		public TextFont(global::System.Drawing.FontFamily family, double emSize, wcrmjp style)
			: this(family, emSize, style, new wcrmkm(wcrmhm.ahfdoz))
		{
		}

		public TextFont(global::System.Drawing.FontFamily family, double emSize, wcrmjp style, wcrmkm pdfOptions)
		{
			familyName = family.Name;
			gdiFontFamily = family;
			this.emSize = emSize;
			this.style = style;
			this.pdfOptions = pdfOptions;
			InitializeFromGdi();
		}

		public TextFont(global::System.Drawing.Font font)
			: this(font, new wcrmkm(wcrmhm.ahfdoz))
		{
		}

		/// <summary>
		/// The font is kept as gdiFont rather than rebuilt, and emSize is taken directly from
		/// font.Size.
		/// </summary>
		public TextFont(global::System.Drawing.Font font, wcrmkm pdfOptions)
		{
			// Only World units are accepted, so Size can be used as the em size without
			// conversion.
			if (font.Unit != global::System.Drawing.GraphicsUnit.World)
			{
				throw new global::System.ArgumentException("");
			}
			gdiFont = font;
			familyName = font.Name;
			emSize = font.Size;
			style = StyleFrom(font);
			this.pdfOptions = pdfOptions;
			InitializeFromGdi();
		}

		/// <summary>
		/// Covers both GDI constructors: the family constructor supplies gdiFontFamily, and the
		/// font constructor supplies gdiFont.
		/// </summary>
		private void InitializeFromGdi()
		{
			try
			{
				// The try/finally makes sure wcrmnv.akjrgz runs after wcrmnv.akjrgx even when font
				// creation or metric reading throws.
				wcrmnv.akjrgx();
				if (gdiFontFamily != null)
				{
					// The em size is narrowed to float here, and the style flags are cast straight
					// to System.Drawing.FontStyle.
					gdiFont = new global::System.Drawing.Font(gdiFontFamily, (float)emSize, (global::System.Drawing.FontStyle)style, (global::System.Drawing.GraphicsUnit)wcrmye.sqfrgc(3));
				}
				if (gdiFont != null)
				{
					// Replaces the stored name with the name of the GDI font's family.
					familyName = gdiFont.FontFamily.Name;
				}
				// A typeface is resolved from gdiFont only when none has been set yet.
				if (glyphTypeface == null)
				{
					glyphTypeface = wcrmlf.rtmeku(gdiFont);
				}
				CreateDescriptorAndMetrics();
			}
			finally
			{
				wcrmnv.akjrgz();
			}
		}

		public global::System.Drawing.FontFamily GdiFontFamily => gdiFontFamily;

		internal global::System.Drawing.Font GdiFont => gdiFont;

		/// <summary>
		/// Builds the style by OR-ing in, for each set flag, the same mask that the matching Bold,
		/// Italic, Strikeout or Underline property tests, and a fixed value when the flag is clear.
		/// </summary>
		internal static wcrmjp StyleFrom(global::System.Drawing.Font font)
		{
			return (wcrmjp)((font.Bold ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) | (font.Italic ? wcrmye.sqfrgc(9) : wcrmye.sqfrgc(3)) | (font.Strikeout ? wcrmye.sqfrgc(4) : wcrmye.sqfrgc(3)) | (font.Underline ? wcrmye.sqfrgc(10) : wcrmye.sqfrgc(3)));
		}

		/// <summary>
		/// Each conversion builds a new TextFont, so converting a font whose unit is not World
		/// throws ArgumentException.
		/// </summary>
		public static implicit operator TextFont(global::System.Drawing.Font font)
		{
			return new TextFont(font);
		}
	}
}
