/*
 * Answers a visibility query for one attachment. It first counts matching rows in the reporting
 * Attachments table and throws NotFoundException when there are none. Only then does it read the
 * visible tenant ids from the injected visibility cache. The database is used only for the
 * existence check, and the tenant list itself comes from the cache.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Features.Attachments;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class GetAttachmentVisibilityQueryHandler : IRequestHandler<GetAttachmentVisibilityQuery, AttachmentVisibilityDto>
{
    #region fields

    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    private readonly IAttachmentVisibilityCache _visibilityCache;

    #endregion

    #region .ctor

    public GetAttachmentVisibilityQueryHandler(ISqlConnectionFactory sqlConnectionFactory,
        IAttachmentVisibilityCache visibilityCache)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _visibilityCache = visibilityCache;
    }

    #endregion

    #region methods

    public async Task<AttachmentVisibilityDto> Handle(GetAttachmentVisibilityQuery request, CancellationToken cancellationToken)
    {
        // Runs before the cache lookup so that an unknown id yields not-found instead of whatever
        // the cache holds for it.
        await EnsureAttachmentExistsAsync(request.AttachmentId, cancellationToken);
        return new AttachmentVisibilityDto(request.AttachmentId, _visibilityCache.GetVisibleTenants(request.AttachmentId).ToList());
    }

    private async Task EnsureAttachmentExistsAsync(Guid attachmentId, CancellationToken cancellationToken)
    {
        const string sql = "SELECT COUNT(1) FROM [reporting].[Attachments] WHERE Id = @attachmentId";
        var exists = await _sqlConnectionFactory.GetOpenConnection().ExecuteScalarAsync<int>(new CommandDefinition(sql, new { attachmentId },
            cancellationToken: cancellationToken));
        // COUNT(1) gives 0 when no row matches, and any positive count passes.
        if (exists == 0)
            throw new NotFoundException($"Attachment with id {attachmentId} does not exist");
    }

    #endregion
}
