namespace Obbenix.Fa.Rest.Client.Services.Tenants;

/// <summary>
/// Represents a fiscal year with its date range.
/// </summary>
public record FiscalYear(int Id, string Name, DateOnly DateFrom, DateOnly DateUntil);
