/*
 * Account statement presets that add three display flags, each mapped to a JSON path, to the base
 * account statement settings. On reset, the base defaults are applied first and then all three
 * flags are set to false.
 */
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.AccountStatement
{
    internal class AccountStatementPresets : BaseAccountStatement
    {

        [StructuredJsonPath("display.suppressDetail")]
        public bool SuppressDetail { get; set; }

        [StructuredJsonPath("accounts.showEmptyAccounts")]
        public bool IncludeEmpty { get; set; }

        [StructuredJsonPath("formatting.newPagePerAccount")]
        public bool NewPagePerAccount { get; set; }


        protected override void OnReset(PresetsContext presetsContext)
        {
            base.OnReset(presetsContext);
            SuppressDetail = false;
            IncludeEmpty = false;
            NewPagePerAccount = false;
        }
    }
}
