/*
 * Reads one attachment's title, subtitle, description and category from the reporting Attachments
 * table by id through Dapper, on a connection taken from the injected factory. Each column is
 * deserialized as a localized string, and the category is also passed through the localization
 * service.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class GetAttachmentSettingsQueryHandler : IRequestHandler<GetAttachmentSettingsQuery, AttachmentSettingsDto>
{
    private readonly ISqlConnectionFactory sqlConnectionFactory;
    private readonly ILocalizationService localizationService;

    public GetAttachmentSettingsQueryHandler(ISqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService)
    {
        this.sqlConnectionFactory = sqlConnectionFactory;
        this.localizationService = localizationService;
    }

    public async Task<AttachmentSettingsDto> Handle(GetAttachmentSettingsQuery request, CancellationToken cancellationToken)
    {
        const string sql =
            """
            SELECT a.Title AS Title,
                   a.SubTitle AS SubTitle,
                   a.Description AS Description,
                   a.Category AS Category
            FROM [reporting].Attachments a
            WHERE a.Id = @AttachmentId
            """;

        var uow = this.sqlConnectionFactory.GetOpenConnection();
        var commandDefinition = new CommandDefinition(
            sql,
            new { AttachmentId = request.AttachmentId },
            cancellationToken: cancellationToken);
        // Rows come back as dynamic, so the SQL column aliases must match the member names read
        // below.
        var rows = await uow.QueryAsync<dynamic>(commandDefinition);
        // Category is deserialized twice: once kept as stored, once localized. Only the first row
        // is used.
        var result = rows.Select(x => new AttachmentSettingsDto(
            LocalizedStringSerializer.DeserializeDto(x.Title),
            LocalizedStringSerializer.DeserializeDto(x.SubTitle),
            LocalizedStringSerializer.DeserializeDto(x.Description),
            LocalizedStringSerializer.DeserializeDto(x.Category),
            this.localizationService.LocalizeDto(LocalizedStringSerializer.DeserializeDto(x.Category)))).FirstOrDefault();

        // With no matching row this returns the default value; the `!` only silences the compiler.
        return result!;
    }
}
