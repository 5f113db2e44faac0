/*
 * Replaces one tenant's report job item list with the list in the request. Items absent from the
 * request are removed, kept items are renumbered and may get a new preset, and new items become
 * attachments or reports. The request's tenant id is mapped through the tenant registry to an
 * internal id. Jobs, items and presets come from the tenant database, while report definitions
 * come from the reporting database. The handler only changes tracked entities and adds presets; it
 * calls no SaveChanges itself.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

internal sealed class ReplaceItemsCommandHandler(
    TenantReportingDbContext tenantContext,
    ReportingDbContext context,
    ITenantDbRegistry tenantDbRegistry) :
    IRequestHandler<ReplaceItemsCommand, Unit>
{
    public async Task<Unit> Handle(ReplaceItemsCommand request, CancellationToken cancellationToken)
    {
        // The job must match both the job id and this internal tenant id, so a job id belonging to
        // another tenant ends in NotFoundException.
        var tenantInternalId = tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        var tenantId = TenantId.Of(tenantInternalId);

        // Eager-loading "_items" fills the job's item collection before RemoveItem and AddItem run
        // against it.
        var reportJob = await tenantContext.ReportJobs.Include("_items")
                            .SingleOrDefaultAsync(x => x.Id == ReportJobId.Of(request.ReportJobId) &&
                                                      x.TenantId == tenantId, cancellationToken)
                        ?? throw new NotFoundException($"Can't find reportJob with id {request.ReportJobId}");


        var itemsFromDb = await tenantContext
            .ReportJobItems
            .Where(x => x.ReportJobId == ReportJobId.Of(request.ReportJobId))
            .ToListAsync(cancellationToken);

        // Keys the stored items by id so that each request entry can be matched to an existing
        // item or treated as new.
        var itemsDict = itemsFromDb.ToDictionary(x => x.Id);

        var requestItemIds = request.Items.Select(x => ReportJobItemId.Of(x.ReportJobItemId)).ToHashSet();
        // Every stored item whose id is not in the request is removed from the job before the
        // remaining items are renumbered.
        foreach (var item in itemsFromDb.Where(x => !requestItemIds.Contains(x.Id)).ToList())
        {
            reportJob.RemoveItem(item);
        }

        // Order numbers follow request order from zero. Each entry bumps the counter exactly once,
        // either in the attachment branch before continue or at the loop's end. For example,
        // entries [existing A, new attachment B, new report C] get 0, 1, 2.
        var currOrderNumber = 0;
        foreach (var dto in request.Items)
        {
            var dtoId = ReportJobItemId.Of(dto.ReportJobItemId);
            if (itemsDict.TryGetValue(dtoId, out var item))
            {
                item.SetOrderNumber(currOrderNumber);

                // A kept item's preset changes only if it is a report item and the entry carries a
                // non-empty preset id. A null or empty id keeps the current preset.
                if (item is ReportJobReportItem v
                    && dto.PresetId is { } presetId
                    && presetId != Guid.Empty)
                {
                    v.SetPresetId(PresetId.Of(presetId));
                }
            }
            else
            {
                // An attachment entry needs both the Attachment type and an attachment id. If the
                // id is missing, the entry falls through to the report path and needs a valid
                // ReportId.
                if (dto.ReportJobItemType == ReportJobItemType.Attachment
                    && dto.AttachmentId is not null)
                {
                    // A missing AutoRefresh defaults to true here and for new report items.
                    reportJob.AddItem(ReportJobItem.CreateAttachment(AttachmentId.Of(dto.AttachmentId.Value),
                        currOrderNumber,
                        LocalizedString.Empty,
                        dto.AutoRefresh ?? true));

                    currOrderNumber++;
                    continue;
                }

                var report = await context.Reports.FirstOrDefaultAsync(r => r.Id == ReportId.Of(dto.ReportId),
                                 cancellationToken)
                             ?? throw new NotFoundException($"Report with id = {dto.ReportId} not found!");

                Preset preset;
                // The preset is chosen in one of four cases. With no clone id and no preset id, a
                // new default preset is made. A preset id alone selects an existing preset. A
                // clone id alone copies that preset. With both ids, the explicit preset id wins
                // and the clone id is ignored.
                if (dto.ClonedItemPresetId == Guid.Empty || dto.ClonedItemPresetId == null)
                {
                    if (dto.PresetId == Guid.Empty || dto.PresetId == null)
                    {
                        preset = ReportJobPreset.CreateDefault();
                        tenantContext.Presets.Add(preset);
                    }
                    else
                    {
                        preset = await tenantContext
                                     .Presets
                                     .FirstOrDefaultAsync(x => x.PresetId == PresetId.Of(dto.PresetId.Value),
                                         cancellationToken)
                                 ?? throw new NotFoundException($"Preset with id = {dto.PresetId} not found!");

                        // A found preset that is a ReportPreset is rejected with
                        // ArgumentException, so only report job presets are attached to job items.
                        var p = await tenantContext
                            .Presets
                            .OfType<ReportPreset>()
                            .FirstOrDefaultAsync(x => x.PresetId == preset.PresetId, cancellationToken);

                        if (p is not null)
                        {
                            throw new ArgumentException($"Preset with id = {dto.PresetId} " +
                                                        "found in report presets, but it should be report job preset!");
                        }
                    }
                }
                else
                {
                    if (dto.PresetId == null || dto.PresetId == Guid.Empty)
                    {
                        var clonedPreset = await tenantContext
                                               .Presets
                                               .FirstOrDefaultAsync(x => x.PresetId == PresetId.Of(dto.ClonedItemPresetId.Value),
                                                   cancellationToken)
                                           ?? throw new NotFoundException($"Cloned preset with id = {dto.ClonedItemPresetId} not found!");

                        // The copy is added as a new preset, so the new item does not share the
                        // source item's preset.
                        preset = clonedPreset.Clone();
                        tenantContext.Presets.Add(preset);
                    }
                    else
                    {
                        preset = await tenantContext
                                     .Presets
                                     .FirstOrDefaultAsync(x => x.PresetId == PresetId.Of(dto.PresetId.Value),
                                         cancellationToken)
                                 ?? throw new NotFoundException($"Preset with id = {dto.PresetId} not found!");


                        var p = await tenantContext
                            .Presets
                            .OfType<ReportPreset>()
                            .FirstOrDefaultAsync(x => x.PresetId == preset.PresetId, cancellationToken);

                        if (p is not null)
                        {
                            throw new ArgumentException($"Preset with id = {dto.PresetId} " +
                                                        "found in report presets, but it should be report job preset!");
                        }
                    }
                }

                // The new report item gets the preset object and its id, the report's type from
                // the reporting database, and the current order number.
                reportJob.AddItem(
                    ReportJobItem.CreateReport(ReportId.Of(dto.ReportId),
                        preset,
                        preset.PresetId,
                        currOrderNumber,
                        report.ReportType,
                        LocalizedString.Empty,
                        dto.AutoRefresh ?? true));
            }

            currOrderNumber++;
        }


        return Unit.Value;
    }
}
