/*
 * Shared presets for account statements. They cover the reporting period, whether inactive
 * accounts are included, and which chart-of-accounts tree items are selected. Reset takes the
 * period from the current fiscal year and selects every item. When the dictionary is finalized,
 * the code list is emptied whenever all items are chosen. Legacy migration turns old account-code
 * range keys into either all items or a resolved list of codes.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets.Migration;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.AccountStatement
{
    internal abstract class BaseAccountStatement : BaseCoaReportPresets
    {
        public bool SuppressInvisible { get; set; }

        [StructuredJsonPath("accounts.showInactiveAccounts")]
        public bool IncludeInactive { get; set; }

        [StructuredJsonPath("period.dateFrom")]
        public DateOnly DateFrom { get; set; }
        [StructuredJsonPath("period.dateTo")]
        public DateOnly DateUntil { get; set; }

        [StructuredJsonPath("filters.coaTreeItemCodes")]
        public string[] CoaTreeItemCodes { get; set; } = [];
        [StructuredJsonPath("filters.allCoaTreeItems")]
        public bool AllCoaTreeItems { get; set; }

        /// <summary>
        /// The base reset runs first, so these defaults overwrite anything it sets. The period
        /// always covers the whole current fiscal year.
        /// </summary>
        protected override void OnReset(PresetsContext presetsContext)
        {
            base.OnReset(presetsContext);
            SuppressInvisible = true;
            IncludeInactive = false;
            DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
            DateUntil = presetsContext.CurrentFiscalYear.DateUntil;

            CoaTreeItemCodes = [];
            AllCoaTreeItems = true;
        }

        /// <summary>
        /// The cast requires this entry to be present and to hold a bool. Clearing the codes before
        /// the base step means stale codes are never kept alongside the all-items flag.
        /// </summary>
        protected override void OnFinalizeDictionary(IDictionary<string, object> presetsDictionary)
        {
            if ((bool)presetsDictionary[nameof(AllCoaTreeItems)])
            {
                presetsDictionary[nameof(CoaTreeItemCodes)] = Array.Empty<string>();
            }
            base.OnFinalizeDictionary(presetsDictionary);
        }

        /// <summary>
        /// Both range values are read before the four legacy keys are removed, so their contents
        /// survive the cleanup.
        /// </summary>
        protected override void OnMigrateLegacyValues(IDictionary<string, object> legacyValues, ILegacyPresetMigrationContext context)
        {
            var fromCodes = legacyValues.TryGetValue("accCodeFrom", out var fromValue) ? fromValue : null;
            var toCodes = legacyValues.TryGetValue("accCodeTo", out var toValue) ? toValue : null;

            _ = legacyValues.Remove("accCodeFrom");
            _ = legacyValues.Remove("accCodeTo");
            _ = legacyValues.Remove("accountCodes");
            _ = legacyValues.Remove("accCodes");

            var fromItems = LegacyStringArrayXml.Parse(fromCodes);

            // Example: if both the from and to entries parse to empty arrays, or are missing, the
            // preset selects all items with no codes. Otherwise the context resolves the range
            // into a list of codes and the all-items flag is set to false.
            if (fromItems.Length == 0 && LegacyStringArrayXml.Parse(toCodes).Length == 0)
            {
                legacyValues["allCoaTreeItems"] = true;
                legacyValues["coaTreeItemCodes"] = Array.Empty<string>();
                return;
            }

            legacyValues["coaTreeItemCodes"] = context.ResolveCoaTreeItemCodes(fromCodes, toCodes);
            legacyValues["allCoaTreeItems"] = false;
        }


    }
}
