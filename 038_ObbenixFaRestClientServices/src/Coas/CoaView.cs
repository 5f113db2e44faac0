/*
 * Minimal chart-of-accounts view: just its id and name.
 */
namespace Obbenix.Fa.Rest.Client.Services.Coas;

public record CoaView(int Id, string Name);
