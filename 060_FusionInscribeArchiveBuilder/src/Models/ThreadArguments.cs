/*
 * Bundles settings passed together as one object: a source table and column mappings, the source
 * and target document types (the target also as a BsonDocument), a folder, a date range, two flags
 * that default to false, and two V1Remote strings.
 */
using System.Collections.Generic;

namespace Fusion.Inscribe.ArchiveBuilder.Models
{
    public class ThreadArguments
    {
        public string SourceTable { get; set; }
        public Dictionary<string, string> MappingColumns { get; set; }
        public string SourceDocType { get; set; }
        public string TargetDocType { get; set; }
        public MongoDB.Bson.BsonDocument TargetDocTypeDocument { get; set; }
        public string Folder { get; set; }
        public System.DateTime FromDate { get; set; }
        public System.DateTime ToDate { get; set; }
        public bool deleteInscribeDocs { get; set; } = false;
        public bool convertToPDF { get; set; } = false;

        public string V1RemotePath { get; set; }

        public string V1RemoteArgs { get; set; }
    }
}
