/*
 * General-ledger cost center statement presets that use the base account statement settings plus a
 * new-page-per-account flag, which is set to true on reset.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.AccountStatement
{
    internal class GlCostCenterAccountStatements : BaseAccountStatement
    {
        [StructuredJsonPath("formatting.newPagePerAccount")]
        public bool NewPagePerAccount { get; set; }

        protected override void OnReset(PresetsContext presetsContext)
        {
            base.OnReset(presetsContext);
            NewPagePerAccount = true;
        }
    }
}
