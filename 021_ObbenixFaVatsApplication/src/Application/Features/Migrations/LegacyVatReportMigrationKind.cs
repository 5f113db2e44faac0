using System.Linq;
using System.Text.Json.Serialization;

namespace Obbenix.Fa.Vats.Application.Application.Features.Migrations;

/// <summary>
/// Migration decision for a single legacy VatReport. The value is stored on
/// the LegacyVatReportMigration row and survives every re-run of the preview, so a report that has
/// already been migrated or given a manual decision never resurfaces for re-decision on a later
/// preview call.
/// </summary>
internal enum LegacyVatReportMigrationKind
{
    /// <summary>No decision yet. The detail modal shows Custom and Skip as the available options.</summary>
    Undecided = 0,

    /// <summary>
    /// The closest calendar match is eligible and will be migrated by the mutation.
    /// Stored by the detail endpoint when Preview's PatchStandardMatch action is applied.
    /// </summary>
    Standard = 1,

    /// <summary>
    /// The operator chose to create a custom report from the legacy report's dates.
    /// Stored by the detail endpoint after successful custom-report creation.
    /// </summary>
    Custom = 2,

    /// <summary>
    /// The operator deliberately skipped this report. Stored by the detail endpoint after Preview's
    /// Ignore action has participated in a successful transaction.
    /// </summary>
    Skip = 3,
}
