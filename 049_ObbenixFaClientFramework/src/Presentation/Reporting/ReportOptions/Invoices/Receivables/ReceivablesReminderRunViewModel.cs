/*
 * Sets up the options for a receivables reminder run. It uses the reminder data view, turns off
 * the report-language option, fills in an empty additional title and adds to the inherited common
 * options.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

public class ReceivablesReminderRunViewModel : BaseReportOptionsViewModel
{
    public override DataViewType DataViewType => DataViewType.Reminder;
    protected override bool       HasReportLanguageOption => false;
    
    public ReceivablesReminderRunViewModel()
    {
        Options["additionalTitle"] = string.Empty;
    }

    /// <summary>
    /// Added after the base options: the recap is hidden and only items that are not yet confirmed
    /// are shown by default.
    /// </summary>
    protected override IEnumerable<CommonOption> BuildCommonOptions() =>
        base.BuildCommonOptions().Concat(
        [
            SetCommonOption(CommonOption.showRecap, false),
            SetCommonOption(CommonOption.showOnlyNotConfirmed, true),
        ]);
}
