/*
 * Adds nothing to StandardResponse, so it carries just Succcess and ErrorMessage.
 */
using Fusion.Inscribe.ArchiveBuilder.Models.Responses;
using MongoDB.Bson;

namespace Fusion.Inscribe.ArchiveBuilder.Models.Responses.Migration
{
    public class RemoveArchiveDocumentsResponse : StandardResponse
    {

    }
}
