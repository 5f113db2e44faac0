/*
 * Outcome record in which Errored starts false and Message holds accompanying text.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models
{
    public class ThreadResponse
    {
        public bool Errored { get; set; } = false;
        public string Message { get; set; }
    }
}
