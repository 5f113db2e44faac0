/*
 * Reacts to cloned localization strings when the source report is a default one. It loads the
 * listed string values and, for each default value, either adds a clone or refreshes the custom
 * value with the same Id. Changes are only tracked on the context, and nothing here saves them.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;

using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.DomainEvents;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class CloneReportLocalizationHandler(ReportingDbContext context)
    : INotificationHandler<LocalizationStringClonedDomianEvent>
{
    public async Task Handle(LocalizationStringClonedDomianEvent notification, CancellationToken cancellationToken)
    {
        // First throws if no report has the source Id. Only a default source report leads to any
        // copying.
        if (context.Reports.First(x => x.Id == notification.SourceReportId).IsDefault == IsDefault.Default)
        {
            var res = await context.ReportLocalizationStringValue
                .Where(x => notification.LocalizationStringsIds.Contains(x.Id))
                .ToListAsync(cancellationToken);

            var customValuesById = res
                .Where(x => x.IsDefault == IsDefault.Custom)
                .ToLookup(x => x.Id);

            foreach (var item in res.Where(x => x.IsDefault == IsDefault.Default).ToList())
            {
                // A lookup returns an empty sequence for a missing key, so FirstOrDefault gives
                // null here instead of throwing.
                var customCopy = customValuesById[item.Id].FirstOrDefault();

                if (customCopy is null)
                {
                    var newClonedReportLocalization = item.Clone();
                    context.ReportLocalizationStringValue.Add(newClonedReportLocalization);
                }
                else
                {
                    customCopy.UpdateFrom(item);
                }
            }
        }
    }
}
