/*
 * Migrates one tenant's legacy report presets and report jobs into the tenant reporting store,
 * then queues a migration notification in the tenant outbox. Handle imports presets first and
 * passes the resulting map from legacy option id to new preset id into the job import, so job
 * items can point at migrated presets. Both imports find target reports through ResolveReport and
 * share FindPresetsCollection, which reuses collections already tracked in the tenant context
 * before querying. New entities are only added to the tenant context; this handler never calls
 * SaveChanges itself.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Reporting.Migration;
using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Migrations.DomainEvents;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.Migration;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Report = Obbenix.Reporting.Application.Domain.Reports.Report;
using ReportJob = Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob;
using ReportJobItem = Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem;

namespace Obbenix.Reporting.Application.Features.Migrations;

public sealed record MigrateTenantReportsHandler : IRequestHandler<MigrateTenantReportData, Unit>
{
  private readonly ILegacyReportManager _legacyReportManager;
  private readonly ILegacyMasterDataService _masterDataService;
  /// <summary>
  /// Receives every new preset collection and report job; entities are only added here, not saved.
  /// </summary>
  private readonly TenantReportingDbContext _tenantContext;
  /// <summary>
  /// Read only: used to look up Report entities by id.
  /// </summary>
  private readonly ReportingDbContext _context;
  private readonly ITenantOutbox _outbox;
  private readonly ITenantDbRegistry _tenantDbRegistry;
  private readonly ILegacyReportMap _legacyReportMap;
  private readonly ILogger _logger;

  public MigrateTenantReportsHandler(
    ILegacyReportManager legacyReportManager,
    ILegacyMasterDataService masterDataService,
    TenantReportingDbContext tenantContext,
    ReportingDbContext context,
    ITenantOutbox outbox,
    ITenantDbRegistry tenantDbRegistry,
    ILegacyReportMap legacyReportMap,
    ILogger logger )
  {
    _legacyReportMap = legacyReportMap;
    _legacyReportManager = legacyReportManager;
    _masterDataService = masterDataService;
    _tenantContext = tenantContext;
    _context = context;
    _outbox = outbox;
    _tenantDbRegistry = tenantDbRegistry;
    _logger = logger;
  }

  public async Task<Unit> Handle( MigrateTenantReportData request, CancellationToken cancellationToken )
  {
    // The request carries the external tenant Guid, which legacy services take; domain entities
    // get the internal id from the registry.
    var tenantInternalId = _tenantDbRegistry.GetTenantRegistration( request.TenantId ).Identity.InternalId;
    var tenantId = TenantId.Of( tenantInternalId );
    var reportPresetIds = await ImportReportPresets( request.TenantId, tenantId, cancellationToken );
    var areJobsPresent = await ImportReportJobs( request.TenantId, tenantId, reportPresetIds, cancellationToken );
    // areJobsPresent is true whenever the legacy source returned any job, even if every item was
    // skipped. The preset count is non-zero only if at least one preset found its report.
    // ForceEventIfNoUpdates publishes the event regardless.
    if ( request.ForceEventIfNoUpdates || areJobsPresent || reportPresetIds.Count > 0 )
    {
      _outbox.Add( new LegacyTenantReportDataMigratedNotification( Guid.NewGuid(),
        new LegacyTenantReportDataMigrtedDomainEvent( request.TenantId ) ) );
    }

    return Unit.Value;
  }

  private async Task<IDictionary<int, Guid>> ImportReportPresets( Guid externalTenantId, TenantId tenantId,
    CancellationToken cancellationToken )
  {
    var presetIds = new Dictionary<int, Guid>();
    var legacyReportPresets = await _legacyReportManager.GetTenantReportOptions( externalTenantId, cancellationToken );
    // Returning early skips the master data call when the tenant has no legacy presets.
    if ( !legacyReportPresets.Any() )
    {
      return presetIds;
    }

    var masterData = await _masterDataService.GetTenantMasterData( externalTenantId, cancellationToken );
    // The context carries cost centers, party numbers and account mappings, which
    // MigrateLegacyPreset uses to translate legacy values.
    var migrationContext = new LegacyPresetMigrationContext( MapMasterData( masterData ) );

    foreach ( var legacyPreset in legacyReportPresets )
    {
      var (reportId, report) = await ResolveReport( legacyPreset.ReportId, cancellationToken );
      if ( report == null )
      {
        _logger.LogWarning(
          "Report with id = {ReportId} not found for tenant {TenantId}. Skipping preset import.",
          legacyPreset.ReportId,
          tenantId.Value );
        continue;
      }

      // This Select is lazy. Each value, including the MigrateLegacyPreset call, is built only
      // when the loop further down enumerates it, after the preset exists.
      var values = legacyPreset.Values.Select( x =>
        PresetValue.Create( tenantId, reportId,
          PresetDate.Of( x.ValidFromDate ),
          PresetsBag.Create( report.ReportType.MigrateLegacyPreset( x.Values!, migrationContext ) ) ) );

      var name = LocalizedString.Of( legacyPreset.Name );
      var presetId = PresetId.Of( Guid.NewGuid() );
      // Two legacy presets for the same report must land in one collection. The Local lookup finds
      // a collection added earlier in this loop, because the database query cannot see unsaved
      // entities.
      var presetsCollection = await FindPresetsCollection( reportId, tenantId, cancellationToken );
      if ( presetsCollection == null )
      {
        presetsCollection = ReportPresetsCollection.CreateDefault( reportId, tenantId, report.ReportType );
        _tenantContext.ReportPresetsCollection.Add( presetsCollection );
      }

      var preset = presetsCollection.AddMigratedPreset( presetId, name, legacyPreset.IsDefault );
      // Keyed by legacy preset id. If the same legacy id appears twice, the later preset's id
      // overwrites the earlier one.
      presetIds[legacyPreset.Id] = preset.PresetId.Value;
      foreach ( var presetValue in values )
      {
        preset.SavePresetValue( reportId, tenantId, report.ReportType, presetValue );
      }
    }

    return presetIds;
  }

  private async Task<ReportPresetsCollection?> FindPresetsCollection( ReportId reportId,
    TenantId tenantId, CancellationToken cancellationToken )
  {
    // Checks tracked entities first, including ones added but not yet saved, so repeated calls
    // return the same instance.
    var cached = _tenantContext.ReportPresetsCollection.Local
      .FirstOrDefault( x => x.ReportId == reportId && x.TenantId == tenantId );
    if ( cached != null )
    {
      return cached;
    }

    // The string includes load the private backing collections, so presets and their values are
    // present. Adding migrated presets and finding the default preset in the job import both rely
    // on them.
    return await _tenantContext.ReportPresetsCollection
      .Include( "_presets" )
      .Include( "_presets._presetValues" )
      .FirstOrDefaultAsync( x => x.ReportId == reportId && x.TenantId == tenantId, cancellationToken );
  }

  /// <summary>
  /// Tries the legacy id as a report id first, then the id from the legacy map. The returned id is
  /// the one used for the last lookup, even when the report is null. Example: legacy id A has no
  /// report and maps to B, so the result is (B, report B or null).
  /// </summary>
  private async Task<(ReportId ReportId, Report? Report)> ResolveReport( Guid legacyReportId, CancellationToken cancellationToken )
  {
    var reportId = ReportId.Of( legacyReportId );
    var report = await _context.Reports.FirstOrDefaultAsync( x => x.Id == reportId, cancellationToken );
    if (report != null)
    {
      return ( reportId, report );
    }
    if ( !_legacyReportMap.TryResolve( legacyReportId, out var mappedId ) )
    {
      return ( reportId, null );
    }

    var mappedReportId = ReportId.Of( mappedId );
    var mappedReport = await _context.Reports.FirstOrDefaultAsync( x => x.Id == mappedReportId, cancellationToken );
    return ( mappedReportId, mappedReport );
  }

  private static LegacyMasterData MapMasterData( LegacyMasterDataDto dto )
  {
    // Copies each DTO list into the domain master data record, materialising the projections with
    // ToList.
    return new LegacyMasterData(
      dto.CostCenters.Select( c => new LegacyCostCenter( c.Id, c.Code, c.IsProject ) ).ToList(),
      dto.PartyNumbers.ToList(),
      dto.AccountCoaItems.Select( a => new LegacyAccountCoaItem( a.AccountCode, a.CoaTreeItemCode ) ).ToList() );
  }

  /// <summary>
  /// Returns whether the legacy source had any jobs, not whether any ReportJob was created.
  /// </summary>
  private async Task<bool> ImportReportJobs( Guid externalTenantId, TenantId tenantId,
    IDictionary<int, Guid> reportPresetsIds,
    CancellationToken cancellationToken )
  {
    var jobs = await _legacyReportManager.GetTenantReportJobs( externalTenantId, cancellationToken );
    if ( !jobs.Any() )
    {
      return false;
    }

    foreach ( var job in jobs )
    {
      var reportJobEntities = new List<ReportJobItem>();
      foreach ( var jobItem in job.Items )
      {
        // Items whose report cannot be resolved are dropped individually; the rest of the job is
        // still imported.
        var (reportId, report) = await ResolveReport( jobItem.ReportId, cancellationToken );
        if ( report == null )
        {
          _logger.LogWarning(
            "Report with id = {ReportId} not found for tenant {TenantId}. Skipping report job item import.",
            jobItem.ReportId,
            tenantId.Value );
          continue;
        }

        // The item's legacy option was migrated earlier, so the job item references that preset by
        // id and gets no inline preset (null).
        if ( reportPresetsIds.TryGetValue( jobItem.ReportOptionsId, out var presetId ) )
        {
          reportJobEntities.Add( ReportJobItem.CreateReport(
            reportId,
            null,
            PresetId.Of( presetId ),
            jobItem.Order,
            report.ReportType,
            LocalizedString.Empty,
            autoRefresh: true ) );
        }
        else
        {
          //create default preset
          var preset = ReportJobPreset.CreateDefault();
          var presetsCollection = await FindPresetsCollection( reportId, tenantId, cancellationToken );
          // presetsCollection is null when the report has no collection in the context or
          // database; the inline preset then keeps its initial values.
          var defaultPreset = presetsCollection?.Presets.FirstOrDefault( p => p.IsDefault );
          if ( defaultPreset != null )
          {
            preset.OverwriteFrom( defaultPreset );
          }

          reportJobEntities.Add( ReportJobItem.CreateReport(
            reportId,
            preset,
            preset.PresetId,
            jobItem.Order,
            report.ReportType,
            LocalizedString.Empty,
            autoRefresh: true ) );
        }
      }

      // A job whose items were all skipped produces no ReportJob.
      if ( reportJobEntities.Count > 0 )
      {
        var reportJob = ReportJob.Create(
          ReportJobId.Of( Guid.NewGuid() ),
          tenantId,
          LocalizedString.Of( job.Name ),
          LocalizedString.Of( job.Description ),
          LocalizedString.Of( job.Description ), LocalizedString.Empty );
        foreach ( var entiy in reportJobEntities )
        {
          reportJob.AddItem( entiy );
        }

        _tenantContext.ReportJobs.Add( reportJob );
      }
    }

    // True even if every job was dropped for lack of resolvable reports.
    return true;
  }
}
