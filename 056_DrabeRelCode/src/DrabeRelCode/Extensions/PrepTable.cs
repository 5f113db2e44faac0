/*
 * Part of a partial table class built from a reader under a key from kytdko.bpqyoa.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class PrepTable : kytdem
    {
        public const string TableName = "prep";
        private byte[] instructions;
        public PrepTable(kytdek reader) : base(reader, kytdko.bpqyoa("", 57478))
        {
            euxaiy.Tag = kytdko.bpqyoa("", 57478);
            // hbrovm runs while euxaiy is still the base-built entry carrying the tag just set.
            // Only afterwards is euxaiy replaced by the reader's usjanc entry.
            hbrovm();
            euxaiy = reader.usjanc[kytdko.bpqyoa("", 57478)];
        }
    }
}
