/*
 * Adds chart-of-accounts defaults that leave out invisible items and inactive entries to the
 * common options. It also names the option that governs empty items, which derived classes can
 * override to use a different one.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased
{
    public class CoaReportOptionsViewModel : BaseCoaReportOptionsViewModel
    {
        public virtual CommonOption GetEmptyItemOption => CommonOption.inclEmptyItem;

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions()
                .Concat(new[]
                {
                    SetCommonOption(CommonOption.inclInvisibleItem, false),
                    SetCommonOption(CommonOption.includeInactive, false)
                });
        }
    }
}
