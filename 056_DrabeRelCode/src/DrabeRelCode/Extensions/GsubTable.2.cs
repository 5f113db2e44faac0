/*
 * Binds the glyph substitution table to its directory entry from the reader at construction, then
 * calls ReadTable.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class GsubTable : shygvu
	{
		public const string TableTag = "GSUB";

		public GsubTable(shygvs reader)
			: base(reader, shyhme.dpdmfv("", 59423))
		{
			joerfl.Tag = shyhme.dpdmfv("", 59423);
			joerfl = reader.ivokja[shyhme.dpdmfv("", 59423)];
			ReadTable();
		}

		public void ReadTable()
		{
		}
	}
}
