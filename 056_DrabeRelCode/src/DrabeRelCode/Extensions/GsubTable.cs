/*
 * Builds a table from a reader under the key from kytdko.bpqyoa. It sets the tag on euxaiy, then
 * swaps euxaiy for the reader's usjanc entry before ReadTable runs.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class GsubTable : kytdem
    {
        public const string TableName = "GSUB";
        public GsubTable(kytdek reader) : base(reader, kytdko.bpqyoa("", 58223))
        {
            euxaiy.Tag = kytdko.bpqyoa("", 58223);
            // The Tag set just above lands on the entry made by the base constructor, not on the
            // one stored here.
            euxaiy = reader.usjanc[kytdko.bpqyoa("", 58223)];
            ReadTable();
        }
        public void ReadTable()
        {
        }
    }
}
