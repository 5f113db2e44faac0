/*
 * Reads the post table header from uqfitg right after base construction. It fills the fields in
 * declaration order and wraps any failure in InvalidOperationException.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class PostTable : wcrmia
	{
		public const string Tag = "post";

		public int Format;

		public float ItalicAngle;

		public short UnderlinePosition;

		public short UnderlineThickness;

		public ulong FixedPitch;

		public ulong MinMemType42;

		public ulong MaxMemType42;

		public ulong MinMemType1;

		public ulong MaxMemType1;

		public PostTable(wcrmhy font) : base(font, wcrmyh.sqfrgm("", 62511))
		{
			Read();
		}

		public void Read()
		{
			try
			{
				Format = uqfitg.lifrln();
				// ItalicAngle is the raw lifrln value divided by wcrmye.sqfrge(69).
				ItalicAngle = uqfitg.lifrln() / wcrmye.sqfrge(69);
				UnderlinePosition = uqfitg.lifrlo();
				UnderlineThickness = uqfitg.lifrlo();
				// The lifrlm results, which OS2Table stores in uint fields, are widened into these
				// ulong fields.
				FixedPitch = uqfitg.lifrlm();
				MinMemType42 = uqfitg.lifrlm();
				MaxMemType42 = uqfitg.lifrlm();
				MinMemType1 = uqfitg.lifrlm();
				MaxMemType1 = uqfitg.lifrlm();
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException(wcrlyk.nlbsha, ex);
			}
		}
	}
}
