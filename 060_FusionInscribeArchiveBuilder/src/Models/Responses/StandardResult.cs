/*
 * Base for the result types; Success starts false and Message may be null.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.Responses
{
    public class StandardResult
    {
        public bool Success { get; set; } = false;
        public string? Message { get; set; }
    }
}
