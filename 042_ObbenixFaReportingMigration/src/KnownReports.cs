// The reports the migration leaves in the legacy database: the product's own reports, which the
// reporting module ships itself (its default reports).
namespace Obbenix.Fa.Reporting.Migration;

public static class KnownReports
{
    /// <summary>
    /// The ids of the default reports that the first commit names (the reporting module's
    /// default reports shown in the web app); a legacy report with one of these ids is not migrated.
    /// </summary>
    public static readonly IReadOnlyList<Guid> IDs =
    [
        Guid.Parse("7973aad5-628d-46c4-9d14-8fe7442c8fd1"),
        Guid.Parse("250117ee-258d-4998-9294-726bfa125ce7"),
        Guid.Parse("1e91abd6-81f0-4209-8449-89d20ea398db"),
        Guid.Parse("c974533e-139c-47be-820a-cf859c9e00bb"),
        Guid.Parse("15bd6f67-6212-466d-8caa-3a962c401f5f"),
        Guid.Parse("dff799b5-5e37-4c13-ac91-dfd132c5213b"),
        Guid.Parse("0ef19ebb-4398-4f1f-8816-c5c8053d6beb"),
        Guid.Parse("e71e78c3-c1fe-45e8-ba6f-f48628bf0b67"),
        Guid.Parse("ca68f858-9568-4d7e-a293-e80035fc68c9"),
        Guid.Parse("8b646949-672d-4a29-95f2-6bf0ab496822"),
    ];
}
