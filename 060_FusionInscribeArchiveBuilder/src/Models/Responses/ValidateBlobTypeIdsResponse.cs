/*
 * Adds no fields to StandardResponse beyond its Succcess flag and error message.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.Responses
{
    public class ValidateBlobTypeIdsResponse : StandardResponse
    {

    }
}
