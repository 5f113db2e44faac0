/*
 * Extends StandardResponse with the connection string that a lookup returned.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.Responses
{
    public class GetConnectionStringResponse : StandardResponse
    {
        public string ConnectionString { get; set; }
    }
}
