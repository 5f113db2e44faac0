/*
 * Carries one cockpit's identity, display texts, type, category and default and favourite flags.
 */
namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record CockpitDto(
   Guid Id,
   string Title,
   string SubTitle,
   string Description,
   CockpitTypes CockpitType,
   bool IsDefault,
   Guid CategoryId,
   bool IsFavourite
);
