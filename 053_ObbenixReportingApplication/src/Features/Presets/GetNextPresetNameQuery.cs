/*
 * Computes the next unused localized preset name for a report. The query record carries the
 * tenant, the report, an optional base name and a copy flag, and the validator requires non-empty
 * tenant and report ids. The handler reads the distinct stored names of the report's presets and
 * picks a base name and an optional copy suffix. It leaves uniqueness to the localized unique-name
 * service and returns that service's four language values as a DTO.
 */
using FluentValidation;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;
using Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Dapper;
using System.Data;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Presets;

public record GetNextPresetNameQuery(
    Guid TenantId,
    Guid ReportId,
    LocalizedStringDto Name = null,
    bool IsCopy = false) : QueryBase<LocalizedStringDto>;

/// <summary>
/// NotEmpty rejects Guid.Empty, so a request with either id left at its default fails validation.
/// </summary>
public sealed class GetNextPresetNameQueryValidator : AbstractValidator<GetNextPresetNameQuery>
{
    public GetNextPresetNameQueryValidator()
    {
        RuleFor(x => x.ReportId).NotEmpty().WithMessage("ReportId is required");
        RuleFor(x => x.TenantId).NotEmpty().WithMessage("TenantId is required");
    }
}

internal sealed class GetNextPresetNameQueryHandler : IRequestHandler<GetNextPresetNameQuery, LocalizedStringDto>
{
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory;
    private readonly ILocalizedUniqueNameService _localizedUniqueNameService;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private const string PresetText = "Preset";
    private const string CopyText = "_Copy";

    public GetNextPresetNameQueryHandler(
        ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
        ILocalizedUniqueNameService localizedUniqueNameService,
        ITenantDbRegistry tenantDbRegistry)
    {
        _tenantSqlConnectionFactory = tenantSqlConnectionFactory;
        _localizedUniqueNameService = localizedUniqueNameService;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<LocalizedStringDto> Handle(GetNextPresetNameQuery request, CancellationToken cancellationToken)
    {
        var tenantDbConnection = _tenantSqlConnectionFactory.GetOpenConnection();
        var tenantInternalId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;

        // DISTINCT collapses duplicate stored names; each value is a serialized localized string
        // that is deserialized before being handed to the name service.
        var query = @"SELECT DISTINCT O.PresetName 
FROM [tenant_reporting].[ReportPresets] O
JOIN [tenant_reporting].[ReportPresetsCollection] C ON C.[Id] = O.[ReportPresetsCollectionId] 
WHERE C.[ReportId] = @ReportId and C.[TenantId] = @TenantId";

        var currentAvailableNames = (await tenantDbConnection
            .QueryAsync<string>(new CommandDefinition(query, new { ReportId = request.ReportId, TenantId = tenantInternalId}, cancellationToken: cancellationToken)))
            .Select(LocalizedStringSerializer.Deserialize)
            .ToList();

        // Only a copy request that supplies a name uses that name as the base; a copy without a
        // name and a plain request both fall back to the resource text for "Preset".
        var defaultName = (request.IsCopy, request.Name is not null) switch
        {
            (true, true) => LocalizedString.Of(request.Name),
            (true, _)    => PresetText.GetLocalizedStringFromResource(Resources.Localization.ResourceManager),
            _          => PresetText.GetLocalizedStringFromResource(Resources.Localization.ResourceManager),
        };
        // The "_Copy" resource text is passed as an extra suffix only for copy requests; for other
        // requests the argument is null.
        var additionalSuffix = (request.IsCopy) ? CopyText.GetLocalizedStringFromResource(Resources.Localization.ResourceManager) : null;

        // The existing names go to the service so that the returned name can differ from them,
        // with SuffixKey.DefaultSuffix passed as the suffix key.
        var nextName = _localizedUniqueNameService.GetNextLocalizedUniqueName(defaultName, SuffixKey.DefaultSuffix, currentAvailableNames, additionalSuffix);

        // Only the De, En, Fr and It values of the result are copied into the returned DTO.
        return new LocalizedStringDto(nextName.DeValue, nextName.EnValue, nextName.FrValue, nextName.ItValue);
    }
}
