/*
 * Serves attachment data to the legacy server through ILegacyApi by reading the repositories
 * directly. GetAttachmentsList loads every category and every attachment and pairs each attachment
 * with a category record. GetAttachment walks the requested ids one at a time, loading each
 * attachment, its body and, when referenced, its template, and returns one result per id that has
 * a body. Both methods return ActionResult values that wrap plain lists, so callers read the Value
 * property rather than an HTTP status. The class holds no state beyond the three repositories
 * passed to its constructor.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.LegacyServer.Contracts.Models.Attachments;
using Obbenix.Fa.LegacyServer.Contracts.Requests;
using Obbenix.Fa.LegacyServer.Contracts.Responses;
using Obbenix.Reporting.Application.API;
using Obbenix.Reporting.Application.Api.Services.Localization;
using Obbenix.Reporting.Application.Domain.Categories;
using Obbenix.Reporting.Application.Domain.Localization.AttachmentCategories;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Services.Localization.Repositories;

namespace Obbenix.Reporting.Application.Api.Attachments;

/// <summary>
///     Represents an internal API for attachments.
///     This class is used in the legacy server for attachments.
/// </summary>
public class InternalAttachmentApi : ILegacyApi
{
    /// <summary>
    /// Source of attachment entities for both methods; GetAsync may return null, which
    /// GetAttachment treats as an id with no result.
    /// </summary>
    private readonly IAttachmentRepository _attachmentRepository;
    private readonly ICategoryRepository _categoryRepository;
    /// <summary>
    /// Used only by GetAttachment, and only for attachments whose TemplateId is set.
    /// </summary>
    private readonly ITemplateRepository _templateRepository;

    public InternalAttachmentApi(IAttachmentRepository attachmentRepository, ICategoryRepository categoryRepository, ITemplateRepository templateRepository)
    {
        _attachmentRepository = attachmentRepository;
        _categoryRepository = categoryRepository;
        _templateRepository = templateRepository;
    }

    /// <summary>
    ///     Gets a list of attachments.
    /// </summary>
    /// <param name="attachmentListRequest">The request for the list of attachments.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns></returns>
    public async Task<ActionResult<List<AttachmentsListResult>>> GetAttachmentsList(
        AttachmentsListRequest attachmentListRequest,
        CancellationToken cancellationToken)
    {
        // Both lists are loaded in full before any pairing; nothing is filtered by the repository
        // calls.
        var categories = await _categoryRepository.GetListAsync(cancellationToken);
        var attachments = await _attachmentRepository.GetAttachmentsListAsync(cancellationToken);

        // With exactly one attachment and exactly one category, the result is built from First()
        // of each list with no id comparison. Any other counts, including zero of either, take the
        // join below; for example, 0 attachments and 3 categories give an empty list.
        if (attachments.Count is 1 && categories.Count is 1)
        {
            return new List<AttachmentsListResult>
            {
                new()
                {
                    AttachmentId = attachments.First().Id,
                    Title = attachments.First().Title,
                    SubTitle = attachments.First().SubTitle,
                    Description = attachments.First().Description,
                    TemplateId = attachments.First().TemplateId,
                    AttachmentCategoryId = attachments.First().Category.Id,
                    AttachmentCategory = categories.First(),
                    Deleted = attachments.First().IsDeleted,
                    Created = attachments.First().Created,
                    CreatedBy = attachments.First().CreatedBy,
                    Modified = attachments.First().LastModified,
                    ModifiedBy = attachments.First().LastModifiedBy
                }
            };
        }
        else
        {
            // Inner join of attachment Category.Id against category Id: an attachment whose
            // category id has no match is left out, and a category id present twice yields two
            // rows for the same attachment. Rows are then sorted by Title with the default string
            // comparer.
            return attachments.Join(
                    categories,
                    left => left.Category.Id,
                    right => right.Id,
                    (left, right) => new AttachmentsListResult
                    {
                        AttachmentId = left.Id,
                        Title = left.Title,
                        SubTitle = left.SubTitle,
                        Description = left.Description,
                        TemplateId = left.TemplateId,
                        AttachmentCategoryId = left.Category.Id,
                        AttachmentCategory = right,
                        Deleted = left.IsDeleted,
                        Created = left.Created,
                        CreatedBy = left.CreatedBy,
                        Modified = left.LastModified,
                        ModifiedBy = left.LastModifiedBy
                    })
                .OrderBy(x => x.Title)
                .ToList();
        }
    }

    /// <summary>
    ///     Gets an attachment.
    /// </summary>
    /// <param name="attachmentsRequest">The attachments request.</param>
    /// <param name="cancellationToken">
    ///     A cancellation token that can be used to cancel the operation.
    /// </param>
    /// <returns>One response per requested id that has an attachment body.</returns>
    public async Task<ActionResult<List<AttachmentsResult>>> GetAttachment(
        AttachmentsRequest attachmentsRequest,
        CancellationToken cancellationToken)
    {
        var exceptionMessage = new List<string>();
        // A null ResultsBodyAsBinary counts as false, so only an explicit true selects the binary
        // path.
        var resultsBodyType = attachmentsRequest.ResultsBodyAsBinary is true ? "binary" : "string";

        var resultList = new List<AttachmentsResult>();
        // Ids are handled sequentially, with one repository call per id plus one more when a
        // template is referenced. The output keeps request order and omits ids without an
        // attachment body.
        foreach (var attachmentId in attachmentsRequest.AttachmentsId)
        {
            var attachment = await _attachmentRepository.GetAsync(attachmentId, cancellationToken);

            if (attachment is not null && attachment.AttachmentBody is not null)
            {
                // Raw bytes are returned only on the binary path when Data is non-empty.
                // Otherwise, including binary requests whose Data is null or empty, the body is
                // read as a string and re-encoded as UTF-8, so Body is always a byte array.
                var valueBody = resultsBodyType is "binary"
                                && attachment.AttachmentBody.Data is not null
                                && attachment.AttachmentBody.Data.Length > 0
                    ? attachment.AttachmentBody.Data
                    : System.Text.Encoding.UTF8.GetBytes(await attachment.AttachmentBody.GetDataAsStringAsync(cancellationToken));

                // The cast relies on the null check just before it. A template id with no stored
                // template gives a null Template and does not drop the attachment.
                var template = attachment.TemplateId != null
                    ? await _templateRepository.GetAsync((Guid)attachment.TemplateId, cancellationToken)
                    : null;

                // A new Category is built from the attachment's own category fields, so the result
                // carries id, name and IsDefault without a category repository lookup.
                resultList.Add(new AttachmentsResult
                {
                    AttachmentId = attachment.Id,
                    Title = attachment.Title,
                    SubTitle = attachment.SubTitle,
                    Description = attachment.Description,
                    TemplateId = attachment.TemplateId,
                    AttachmentCategoryId = attachment.Category.Id,
                    AttachmentCategory = new Category(attachment.Category.Id, attachment.Category.Name, attachment.Category.IsDefault),
                    Template = template,
                    Body = valueBody,
                    Deleted = attachment.IsDeleted,
                    Created = attachment.Created,
                    CreatedBy = attachment.CreatedBy,
                    Modified = attachment.LastModified,
                    ModifiedBy = attachment.LastModifiedBy
                });

                continue;
            }

            // Reached when the attachment is missing or has no body: no result is added for this
            // id, and a message naming it is recorded in exceptionMessage.
            exceptionMessage.Add(new ArgumentException($"'{attachmentId}' attachment body not found.").Message);
        }

        return resultList;
    }
}
