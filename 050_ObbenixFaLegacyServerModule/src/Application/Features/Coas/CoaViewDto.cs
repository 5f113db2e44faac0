namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

/// <summary>
/// One view of a chart of accounts.
/// </summary>
public record CoaViewDto(int Id, string Name);
