/*
 * Changes a report job preset in one of two ways, chosen by whether NewPresetId is present. With
 * NewPresetId, the handler copies another preset's content into the preset named by PresetId.
 * Without it, the handler builds default presets for the given date and stores them as a new
 * preset value on that preset. The validator requires a date in the second case. Both branches
 * first look up the report job item that uses the target preset, and then its report.
 */
namespace Obbenix.Reporting.Application.Features.ReportJobs;

public record ApplyPresetForReportJobItemCommand(
    Guid TenantId,
    Guid PresetId,
    Guid? NewPresetId,
    string? date = null
    ) : TenantCommandBase(TenantId)
{
    /// <summary>
    /// Lets callers leave out date, which then stays null.
    /// </summary>
    public ApplyPresetForReportJobItemCommand(Guid TenantId, Guid PresetId, Guid? NewPresetId)
        : this(TenantId, PresetId, NewPresetId, null)
    {
    }
}

public sealed class ApplyPresetForReportJobItemValidator : AbstractValidator<ApplyPresetForReportJobItemCommand>
{
    public ApplyPresetForReportJobItemValidator()
    {
        RuleFor(x => x.PresetId).NotEmpty().WithMessage("PresetId can't be empty");
        // date is required only for the default-generation branch; when NewPresetId is given, date
        // is never read.
        When(x => !x.NewPresetId.HasValue,()=> RuleFor(x => x.date).NotNull().WithMessage("date must be provided when NewPresetId is not specified"));

    }
}

internal sealed class ApplyPresetForReportJobItemHandler : IRequestHandler<ApplyPresetForReportJobItemCommand, Unit>
{
    private readonly TenantReportingDbContext _tenantContext;
    private readonly ReportingDbContext _context;
    private readonly IDateTime _dateTime;
    private readonly ITenantService _tenantService;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    

    public ApplyPresetForReportJobItemHandler(
        TenantReportingDbContext tenantContext, IDateTime dateTime, ITenantService tenantService,
        ReportingDbContext context,IEventsBus eventBus, ITenantDbRegistry tenantDbRegistry)
    {
        _tenantContext = tenantContext;
        _context = context;
        _dateTime = dateTime;
        _tenantService = tenantService;
        _tenantDbRegistry = tenantDbRegistry;
    }

    
    public async Task<Unit> Handle(ApplyPresetForReportJobItemCommand request, CancellationToken cancellationToken)
    {
        var targetPresetId = PresetId.Of(request.PresetId);
        // When NewPresetId is absent this stays null, which selects the default-generation branch
        // below.
        var sourcePresetId = request.NewPresetId.HasValue ? PresetId.Of(request.NewPresetId.Value) : null;

        // Only presets of the ReportJobPreset subtype match; the loaded entity is tracked, so
        // changes made to it below are held by the tenant context.
        var targetPreset = await _tenantContext.Presets.OfType<ReportJobPreset>()
            .FirstOrDefaultAsync(x => x.PresetId == targetPresetId, cancellationToken)
            ?? throw new NotFoundException($"Preset with id = {targetPresetId} not found!");

        // The item is read only for its ReportId, so it is loaded without change tracking.
        var reportJobItem = await _tenantContext.ReportJobItems
                                        .OfType<ReportJobReportItem>()
                                        .AsNoTracking()
                                        .FirstOrDefaultAsync(x => x.PresetId == targetPresetId, cancellationToken)
                            ?? throw new NotFoundException($"ReportJobItem with preset id = {targetPresetId} not found!");

        var reportId = reportJobItem.ReportId;

        // The report comes from the non-tenant context; its ReportType is needed when generating
        // defaults.
        var report = await _context.Reports
                         .FirstOrDefaultAsync(x => x.Id == reportId, cancellationToken)
                     ?? throw new NotFoundException($"Report with id = {reportId} not found!");

        if (sourcePresetId != null)
        {
            // get the new preset
            var newPreset = await _tenantContext.Presets.FirstOrDefaultAsync(x => x.PresetId == sourcePresetId, cancellationToken)
                            ?? throw new NotFoundException($"Source preset with id = {sourcePresetId} not found!");

            targetPreset.OverwriteFrom(newPreset);
        }
        else // generate the new preset value
        {
            // DateTime.Parse throws FormatException on text it can't read; only the date part is
            // passed on.
            var defaultPresets =
                await PresetService.GenerateDefaultPresets(request.TenantId, report.ReportType.Id, DateOnly.FromDateTime(DateTime.Parse(request.date)),
                    _dateTime, _tenantService, cancellationToken);

            var tenantDbRegistry = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
            // The tenant id stored in the value is the registry's internal id, not
            // request.TenantId.
            var tenantId = TenantId.Of(tenantDbRegistry.Identity.InternalId);
            
            var presetValue = PresetValue.Create(tenantId, reportId,
                PresetDate.Of(request.date), PresetsBag.Create(defaultPresets.ConvertToDictionary()));

            targetPreset.SavePresetValue(reportId, tenantId, report.ReportType, presetValue);
        }

        return Unit.Value;
    }

    
}
