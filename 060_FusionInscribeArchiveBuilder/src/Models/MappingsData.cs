/*
 * Pairs a folder's source and target documents with a string mapping and two processing flags.
 */
using MongoDB.Bson;
using System.Collections.Generic;

namespace Fusion.Inscribe.ArchiveBuilder.Models
{
    public class MappingsData
    {
        public ObjectId _id { get; set; }
        public string Folder { get; set; }
        public string SourceDocument { get; set; }
        public string TargetDocument { get; set; }
        public bool RemoveInscribeDocs { get; set; }
        public bool ConvertDocsToPdf { get; set; }
        /// <summary>
        /// Keys are unique, so each key has one mapped value.
        /// </summary>
        public Dictionary<string, string> Mappings { get; set; }
    }
}
