/*
 * Holds the action settings stored under the ActionData element of InscribeFileMetaData, including
 * the attachment path and mail addresses.
 */
using MongoDB.Bson;

namespace Fusion.Inscribe.ArchiveBuilder.Models
{
    public class ActionData
    {
        public string Actions { get; set; }
        public string AttachmentLocation { get; set; }
        public string ToAddress { get; set; }
        public string FromAddress { get; set; }
        public string ReplyAddress { get; set; }
        public string BCCAddress { get; set; }
        public string CCAddress { get; set; }
        /// <summary>
        /// Nullable, so a record can carry no action reference.
        /// </summary>
        public ObjectId? ActionRef { get; set; }
    }
}
