/*
 * Reads attachments and their optional body bytes from the reporting tables through Dapper,
 * optionally narrowed to one id and to a visible set, then filters by category in memory and maps
 * each row into an AttachmentDataDto ordered by Id. Title, subtitle, description and category are
 * stored as serialized localized strings and are deserialized per row.
 */
using System.Data;
using Dapper;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.ExportImport.Services;

internal static class AttachmentExportHelper
{
    public static async Task<IReadOnlyList<AttachmentDataDto>> GetData(
        Guid? attachmentId,
        string categoryName,
        IReadOnlyCollection<Guid>? visibleAttachmentIds,
        ILocalizationService localizationService,
        IDbConnection connection,
        CancellationToken cancellationToken)
    {
        // The LEFT JOIN keeps attachments that have no body row, whose Body is then null; a null
        // @attachmentId matches every row.
        var sqlCmd = @"SELECT
                        a.Id,
                        a.Title,
                        a.SubTitle,
                        a.Description,
                        a.Category,
                        a.TemplateId,
                        a.FileName,
                        ab.Data AS Body
                        FROM [reporting].[Attachments] a
                        LEFT JOIN [reporting].[AttachmentBodies] ab ON a.Id = ab.AttachmentId
                        WHERE (@attachmentId IS NULL OR a.Id = @attachmentId)";

        var sqlParam = new DynamicParameters();
        sqlParam.Add("attachmentId", attachmentId);

        // Null means no visibility limit, while an empty collection matches no rows.
        if (visibleAttachmentIds is not null)
        {
            // Dapper expands the collection into an IN list.
            sqlCmd += " AND a.Id IN @visibleAttachmentIds";
            sqlParam.Add("visibleAttachmentIds", visibleAttachmentIds);
        }
        // Buffered reads every row before the filtering below starts.
        var command = new CommandDefinition(sqlCmd, sqlParam, flags: CommandFlags.Buffered, cancellationToken: cancellationToken);

        return (await connection.QueryAsync<dynamic>(command))
            .Where(result =>
            {
                // The category filter runs after the query, as an ordinal, case-sensitive
                // substring test on the localized category text.
                if (!String.IsNullOrEmpty(categoryName))
                {
                    return localizationService.LocalizeDto(LocalizedStringSerializer.DeserializeDto((string)result.Category)).Contains(categoryName);
                }

                return true;
            })
            .Select(result =>
            {
                return new AttachmentDataDto
                (
                    (Guid)result.Id,
                    LocalizedStringSerializer.DeserializeDto((string)result.Title),
                    LocalizedStringSerializer.DeserializeDto((string)result.SubTitle),
                    LocalizedStringSerializer.DeserializeDto((string)result.Description),
                    LocalizedStringSerializer.DeserializeDto((string)result.Category),
                    (Guid?)result.TemplateId,
                    (string)result.FileName,
                    (byte[])result.Body
                );
            })
            .OrderBy(x => x.Id)
            .ToList();
    }
}
