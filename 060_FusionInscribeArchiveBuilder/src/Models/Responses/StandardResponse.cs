/*
 * Base for the response types, holding the Succcess flag and an error message.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.Responses
{
    public class StandardResponse
    {
        public bool Succcess { get; set; }
        public string ErrorMessage { get; set; }

    }
}
