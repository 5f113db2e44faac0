namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

/// <summary>
/// Partner with participation
/// </summary>
public record Partner(int Id, string Name, string Description, decimal Participation);
