/*
 * Pairs one source column name with the target column it maps to.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.DataHelper
{
    public class MappingRow
    {
        public string SourceColumn { get; set; }
        public string TargetColumn { get; set; }
    }

}
