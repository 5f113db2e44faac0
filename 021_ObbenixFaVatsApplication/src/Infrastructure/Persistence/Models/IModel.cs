using System.Diagnostics.CodeAnalysis;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;

/// <summary>
/// Provides mapping methods between an entity and its corresponding DTO.
/// </summary>
/// <typeparam name="TEnt">The type of the entity.</typeparam>
/// <typeparam name="TModel">The type of the DTO.</typeparam>
[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:File name should match first type name", Justification = "<Pending>")]
[SuppressMessage("Minor Code Smell", "S4220:Events should have proper arguments", Justification = "<Pending>")]
internal interface IModel<TEnt, TModel>
    where TEnt : class
    where TModel : class
{
    /// <summary>
    /// Static abstract members must be supplied by each model type and are reached through a
    /// generic constraint, not through an instance. FromEntity and FromModel convert in opposite
    /// directions and should round-trip.
    /// </summary>
    public static abstract TModel FromEntity(TEnt entity);
    public static abstract TEnt FromModel(TModel dto);
}
