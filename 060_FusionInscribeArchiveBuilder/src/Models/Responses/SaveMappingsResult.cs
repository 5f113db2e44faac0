/*
 * Adds nothing to StandardResult, so callers read just Success and Message.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.Responses
{
    public class SaveMappingsResult : StandardResult
    {
        
    }
}
