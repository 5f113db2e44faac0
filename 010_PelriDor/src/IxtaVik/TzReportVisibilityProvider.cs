/*
 * Static access point for reading and writing which reports each user group may see, through an
 * IReportService obtained from ServiceFactory on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace IxtaVik
{
    public static class TzReportVisibilityProvider
    {
        /// <summary>
        /// Must be set before either method is called; IsAvailable tells whether it is, since a
        /// null factory makes both methods throw.
        /// </summary>
        public static Func<IReportService> ServiceFactory { get; set; }

        public static bool IsAvailable => ServiceFactory != null;

        public static async Task<IReadOnlyList<GroupReportCategoryDto>> GetGroupVisibility(string userGroupKey)
        {
            var dto = await ServiceFactory().GetGroupReportVisibility(userGroupKey);
            return dto.Categories;
        }

        public static async Task SetGroupHiddenReports(string userGroupKey, IReadOnlyList<Guid> hiddenReportIds)
        {
            await ServiceFactory().SetGroupHiddenReports(userGroupKey, hiddenReportIds.ToArray());
        }
    }
}
