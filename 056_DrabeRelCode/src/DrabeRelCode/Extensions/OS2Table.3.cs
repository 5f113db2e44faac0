/*
 * Parses the OS/2 metrics table. The constructor calls Read right after the wcrmia base, and Read
 * fills the public fields one after another from uqfitg in declaration order. Version decides how
 * far it reads, and two checks gate the code-page ranges and the final group from XHeight to
 * MaxContext. IsBold and IsItalic test Selection with masks, and any read failure is rethrown as
 * InvalidOperationException.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class OS2Table : wcrmia
	{
		public const string Tag = "OS/2";

		public ushort Version;

		public short AverageCharWidth;

		public ushort WeightClass;

		public ushort WidthClass;

		public ushort EmbeddingFlags;

		public short SubscriptXSize;

		public short SubscriptYSize;

		public short SubscriptXOffset;

		public short SubscriptYOffset;

		public short SuperscriptXSize;

		public short SuperscriptYSize;

		public short SuperscriptXOffset;

		public short SuperscriptYOffset;

		public short StrikeoutSize;

		public short StrikeoutPosition;

		public short FamilyClass;

		public byte[] Panose;

		public uint UnicodeRange1;

		public uint UnicodeRange2;

		public uint UnicodeRange3;

		public uint UnicodeRange4;

		public string VendorId;

		public ushort Selection;

		public ushort FirstCharIndex;

		public ushort LastCharIndex;

		public short TypoAscender;

		public short TypoDescender;

		public short TypoLineGap;

		public ushort WinAscent;

		public ushort WinDescent;

		public uint CodePageRange1;

		public uint CodePageRange2;

		public short XHeight;

		public short CapHeight;

		public ushort DefaultChar;

		public ushort BreakChar;

		public ushort MaxContext;

		/// <summary>
		/// True when Selection masked by wcrmye.sqfrgc(75) is greater than wcrmye.sqfrgc(3), with
		/// both sides compared as unsigned values.
		/// </summary>
		public bool IsBold { get { return (uint)(Selection & wcrmye.sqfrgc(75)) > (uint)wcrmye.sqfrgc(3); } }

		public bool IsItalic { get { return (uint)(Selection & wcrmye.sqfrgc(2)) > (uint)wcrmye.sqfrgc(3); } }

		/// <summary>
		/// Bit values for Selection that can be combined; for example, Bold | Italic gives 33.
		/// IsBold and IsItalic take their masks from wcrmye.sqfrgc, not from these members.
		/// </summary>
		[Flags]
		public enum SelectionFlags : ushort
		{
			Italic = 1,

			Bold = 32,

			Regular = 64
		}

		/// <summary>
		/// Read runs directly after the base constructor, and no uqfith lookup is done here.
		/// </summary>
		public OS2Table(wcrmhy font) : base(font, wcrmyh.sqfrgm("", 59387))
		{
			Read();
		}

		public void Read()
		{
			try
			{
				// Each call advances uqfitg, so these reads must stay in the order of the stored
				// layout. lifrlk fills ushort fields, lifrlj fills short fields and lifrlm fills
				// uint fields.
				Version = uqfitg.lifrlk();
				AverageCharWidth = uqfitg.lifrlj();
				WeightClass = uqfitg.lifrlk();
				WidthClass = uqfitg.lifrlk();
				EmbeddingFlags = uqfitg.lifrlk();
				SubscriptXSize = uqfitg.lifrlj();
				SubscriptYSize = uqfitg.lifrlj();
				SubscriptXOffset = uqfitg.lifrlj();
				SubscriptYOffset = uqfitg.lifrlj();
				SuperscriptXSize = uqfitg.lifrlj();
				SuperscriptYSize = uqfitg.lifrlj();
				SuperscriptXOffset = uqfitg.lifrlj();
				SuperscriptYOffset = uqfitg.lifrlj();
				StrikeoutSize = uqfitg.lifrlj();
				StrikeoutPosition = uqfitg.lifrlj();
				FamilyClass = uqfitg.lifrlj();
				// Panose and VendorId are fixed-size reads whose counts come from wcrmye.sqfrgc.
				Panose = uqfitg.lifrls(wcrmye.sqfrgc(15));
				UnicodeRange1 = uqfitg.lifrlm();
				UnicodeRange2 = uqfitg.lifrlm();
				UnicodeRange3 = uqfitg.lifrlm();
				UnicodeRange4 = uqfitg.lifrlm();
				VendorId = uqfitg.lifrlr(wcrmye.sqfrgc(10));
				Selection = uqfitg.lifrlk();
				FirstCharIndex = uqfitg.lifrlk();
				LastCharIndex = uqfitg.lifrlk();
				TypoAscender = uqfitg.lifrlj();
				TypoDescender = uqfitg.lifrlj();
				TypoLineGap = uqfitg.lifrlj();
				WinAscent = uqfitg.lifrlk();
				WinDescent = uqfitg.lifrlk();
				// For low versions Read stops here, and CodePageRange1 and every later field stay
				// at zero.
				if (Version < wcrmye.sqfrgc(2))
				{
					return;
				}
				CodePageRange1 = uqfitg.lifrlm();
				CodePageRange2 = uqfitg.lifrlm();
				// Below this second threshold, XHeight through MaxContext stay zero.
				if (Version < wcrmye.sqfrgc(9))
				{
					return;
				}
				XHeight = uqfitg.lifrlj();
				CapHeight = uqfitg.lifrlj();
				DefaultChar = uqfitg.lifrlk();
				BreakChar = uqfitg.lifrlk();
				MaxContext = uqfitg.lifrlk();
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException(wcrlyk.nlbsha, ex);
			}
		}
	}
}
