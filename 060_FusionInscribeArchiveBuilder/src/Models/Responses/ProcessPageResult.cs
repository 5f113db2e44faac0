/*
 * Extends StandardResult with a page count, one name-to-MemoryStream attachment pair, that
 * attachment's FileType, an error message and a DocumentGrid.
 */
using System.Collections.Generic;
using System.IO;

namespace Fusion.Inscribe.ArchiveBuilder.Models.Responses
{
    public class ProcessPageResult : StandardResult
    {
        public int PageCount { get; set; }
        public KeyValuePair<string, MemoryStream> Attachments { get; set; }
        public Models.DataHelper.FileType AttachmentType { get; set; }
        public string ErrorMessage { get; set; } = null!;
        public DocumentGrid DocumentGrid { get; set; } = default!;
    }
}
