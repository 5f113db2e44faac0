/*
 * Plain settable record linking a TypeNumber, which defaults to 0, with an extension and a
 * description.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration
{
    public class BlobTypeItem
    {
        public int Id { get; set; }
        public int TypeNumber { get; set; } = 0;
        public string Extension { get; set; }
        public string MimeType { get; set; }

    }
}
