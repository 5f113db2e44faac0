/*
 * Reads an exported set of report jobs from the request stream and recreates each one in the
 * tenant's reporting database, returning the id each job ended up with. Handle looks up the
 * tenant's internal id once, then imports the jobs one at a time in export order. For each job, a
 * resolver uses whether the exported id already exists, and which tenant owns it, to choose
 * between replacing that job or creating a copy under another id. Replacement first removes the
 * old job and its presets, while a copy gets a title made unique among the tenant's jobs. The
 * handler itself only stages these changes on the context and does not call SaveChanges.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;
using Obbenix.Reporting.Application.Common.Helpers;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ExportImport;
using Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

internal sealed class ImportReportJobCommandHandler : IRequestHandler<ImportReportJobCommand, IReadOnlyList<Guid>>
{
    private readonly TenantReportingDbContext _tenantContext;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ILocalizedUniqueNameService _uniqueNameService;

    public ImportReportJobCommandHandler(
        TenantReportingDbContext tenantContext,
        ITenantDbRegistry tenantDbRegistry,
        ILocalizedUniqueNameService uniqueNameService)
    {
        _tenantContext = tenantContext;
        _tenantDbRegistry = tenantDbRegistry;
        _uniqueNameService = uniqueNameService;
    }

    public async Task<IReadOnlyList<Guid>> Handle(ImportReportJobCommand request, CancellationToken cancellationToken)
    {
        var exportDto = ReportsDtoHelpers.ReadReportJobsExportDto(request.DataStream);
        var tenantInternalId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        var tenantId = TenantId.Of(tenantInternalId);

        // The returned ids keep the same order as the jobs in the export.
        var importedIds = new List<Guid>(exportDto.ReportJobs.Count);
        foreach (var data in exportDto.ReportJobs)
            importedIds.Add(await ImportSingleAsync(data, tenantInternalId, tenantId, cancellationToken));

        return importedIds;
    }

    private async Task<Guid> ImportSingleAsync(
        ReportJobExportDto data,
        int tenantInternalId,
        TenantId tenantId,
        CancellationToken cancellationToken)
    {
        // The query has no tenant filter, so a job with this id owned by another tenant is found
        // too, and its tenant is handed to the resolver.
        var existingForSameSourceId = await _tenantContext.ReportJobs
            .Where(x => x.Id == ReportJobId.Of(data.ReportJobId))
            .FirstOrDefaultAsync(cancellationToken);

        // A freshly generated Guid is offered as the alternative id for the case where the
        // existing id is not reused.
        var target = ReportJobImportTargetResolver.Resolve(
            data.ReportJobId,
            existingForSameSourceId?.TenantId.Value,
            tenantInternalId,
            Guid.NewGuid());

        // Removal needs both the resolver's decision and an actual row, so a replace decision with
        // no existing job simply adds.
        if (target.ReplaceExisting && existingForSameSourceId is not null)
            await RemoveExistingJobAsync(data.ReportJobId, existingForSameSourceId, cancellationToken);

        // A replaced job keeps the exported title unchanged, while a copy gets a deduplicated one.
        var title = target.ReplaceExisting
            ? LocalizedString.Of(data.Title)
            : await GetUniqueTitleAsync(data.Title, tenantId, cancellationToken);

        var items = data.Items.Select(MapItem).ToList();
        var assembled = ReportJobImportAssembler.Build(
            items,
            ReportJobId.Of(target.TargetId),
            tenantId,
            title,
            LocalizedString.Of(data.SubTitle),
            LocalizedString.Of(data.Description),
            LocalizedString.Of(data.Category));

        // This only marks the job as added in the change tracker.
        await _tenantContext.ReportJobs.AddAsync(assembled.ReportJob, cancellationToken);
        // The resolved target id is returned, which may differ from the exported id.
        return target.TargetId;
    }

    private async Task RemoveExistingJobAsync(Guid reportJobId, ReportJob existing, CancellationToken cancellationToken)
    {
        var existingItems = await _tenantContext.ReportJobItems
            .Where(x => x.ReportJobId == ReportJobId.Of(reportJobId))
            .ToListAsync(cancellationToken);

        // Only report items carry a preset id, so attachment items add nothing to this list.
        var existingPresetIds = existingItems.OfType<ReportJobReportItem>()
            .Select(x => x.PresetId)
            .ToList();

        // The preset query is skipped entirely when there are no report items.
        if (existingPresetIds.Count > 0)
        {
            var existingPresets = await _tenantContext.Presets
                .Where(p => existingPresetIds.Contains(p.PresetId))
                .ToListAsync(cancellationToken);
            _tenantContext.Presets.RemoveRange(existingPresets);
        }

        _tenantContext.ReportJobs.Remove(existing);
    }

    private async Task<LocalizedString> GetUniqueTitleAsync(LocalizedStringDto title, TenantId tenantId, CancellationToken cancellationToken)
    {
        // All titles of the tenant's jobs are loaded into memory so the unique-name service can
        // compare the candidate against every one of them.
        var existingTitles = await _tenantContext.ReportJobs
            .Where(x => x.TenantId == tenantId)
            .Select(x => x.Title)
            .ToListAsync(cancellationToken);

        return _uniqueNameService.GetNextLocalizedUniqueName(
            LocalizedString.Of(title),
            SuffixKey.DefaultSuffix,
            existingTitles);
    }

    private static ReportJobItemImport MapItem(ReportJobItemExportDto dto)
    {
        // Only the item name may be null, while the description is always wrapped.
        var name = dto.Name is not null ? LocalizedString.Of(dto.Name) : null;

        // Any item type other than Attachment is mapped as a report, with an empty attachment id;
        // attachments get an empty report id and no report type.
        return dto.ItemType == ReportJobItemType.Attachment
            ? new ReportJobItemImport(
                ReportJobItemType.Attachment,
                ReportId.Empty,
                null,
                AttachmentId.Of(dto.AttachmentId),
                dto.OrderNumber,
                LocalizedString.Of(dto.Description),
                dto.IsCustomDescription,
                name,
                dto.AutoRefresh)
            : new ReportJobItemImport(
                ReportJobItemType.Report,
                ReportId.Of(dto.ReportId),
                Enumeration<ReportType>.FromId(dto.ReportType),
                AttachmentId.Empty,
                dto.OrderNumber,
                LocalizedString.Of(dto.Description),
                dto.IsCustomDescription,
                name,
                dto.AutoRefresh);
    }
}
