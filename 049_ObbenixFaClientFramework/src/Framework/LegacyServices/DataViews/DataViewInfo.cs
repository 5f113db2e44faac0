// ReSharper disable CheckNamespace
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

/// <summary>
/// Lightweight identifier and name pair for listing views.
/// </summary>
public record DataViewInfo(Guid Id, string Name);
