/*
 * Extends StandardResponse with the text produced by a decryption call.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.Responses
{
    public class DecryptResponse : StandardResponse
    {
        public string DecryptedString { get; set; }
    }
}
