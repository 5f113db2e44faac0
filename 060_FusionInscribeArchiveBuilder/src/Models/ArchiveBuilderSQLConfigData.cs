/*
 * Holds a SQL connection string, keyed by a MongoDB ObjectId.
 */
using MongoDB.Bson;

namespace Fusion.Inscribe.ArchiveBuilder.Models
{
    public class ArchiveBuilderSQLConfigData
    {
        public ObjectId _id { get; set; }
        public string sqlConnection { get; set; }
    }
}
