/*
 * Transaction list options that add the showRecap common option, set to false, after those of the
 * shared transaction list base.
 */
using System.Collections.Generic;
using System.Linq;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl
{
    public class GlTransactionListFcViewModel : GlTransactionListBaseViewModel
    {
        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions().Append(SetCommonOption(CommonOption.showRecap, false));
        }
    }
}
