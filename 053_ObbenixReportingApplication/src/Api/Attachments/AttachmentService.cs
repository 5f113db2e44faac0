using Obbenix.Fa.BuildingBlocks.Application.Enums;
using Obbenix.Fa.BuildingBlocks.Application.Services.Attachments;
using Obbenix.Reporting.Application.Api.Attachments.Filters;
using Obbenix.Reporting.Application.Api.Attachments.Validators;
using Obbenix.Reporting.Application.Features.AttachmentCategories;
using Obbenix.Reporting.Application.Features.Attachments;
using Obbenix.Reporting.Application.Services.Mapper;
using Obbenix.Reporting.Application.Services.Tenancy;
using AttachmentDto = Obbenix.Fa.BuildingBlocks.Application.Services.Attachments.AttachmentDto;

namespace Obbenix.Reporting.Application.Api.Attachments;

/// <summary>
/// The attachments API on the module's attachment features, for the current tenant. The access
/// token was checked by the host's authentication already; the module takes the user from there.
/// The module keeps no history and no owner of an attachment, so IncludeHistory and OwnerOnly
/// change nothing in the list.
/// </summary>
internal sealed class AttachmentService(IReportingModule module, ICurrentTenant currentTenant) : IAttachmentService
{
    public async Task<List<AttachmentDto>> GetAttachmentsListAsync(AttachmentQuery query, CancellationToken cancellationToken)
    {
        // All attachments are fetched, so filtering, sorting and paging run in memory.
        var attachments = (await module.Send(new GetAttachmentsQuery(null, null), cancellationToken)).Select(AttachmentMapper.ToDto);

        if (query.AttachmentCategoryId is { } categoryId)
            attachments = attachments.Where(a => a.Category.Id == categoryId);
        // Only Title ordering is applied; any other OrderBy keeps the module's order.
        if (query.OrderBy == OrderByField.Title)
            attachments = query.Descending ? attachments.OrderByDescending(a => a.Title) : attachments.OrderBy(a => a.Title);
        // A PageSize of 0 or less returns everything. A Page below 1 counts as page 1. For
        // example, Page 3 with PageSize 20 skips 40 and takes 20.
        if (query.ModifiedQuery.PageSize > 0)
            attachments = attachments.Skip((Math.Max(query.ModifiedQuery.Page, 1) - 1) * query.ModifiedQuery.PageSize).Take(query.ModifiedQuery.PageSize);

        return attachments.ToList();
    }

    public async Task<AttachmentDto> CreateAttachmentAsync(AttachmentCreateForm form, string accessToken, CancellationToken cancellationToken)
    {
        // A new id is made for every call. accessToken goes unused because the user comes from the
        // host. The ! only silences nullable warnings and adds no check at run time.
        var created = await module.Send(new CreateAttachmentCommand(
            currentTenant.Id,
            Guid.NewGuid(),
            AttachmentMapper.Text(form.Title)!,
            AttachmentMapper.Text(form.SubTitle)!,
            AttachmentMapper.Text(form.Description)!,
            AttachmentMapper.Category(form)!,
            form.AttachmentTemplate?.Id), cancellationToken);

        return AttachmentMapper.ToDto(created);
    }

    public async Task<AttachmentDto> ModifyAttachmentAsync(Guid attachmentId, AttachmentModifyForm form, string accessToken, CancellationToken cancellationToken)
    {
        await module.Send(new ChangeAttachmentSettingsCommand(
            currentTenant.Id,
            attachmentId,
            AttachmentMapper.Text(form.Title)!,
            AttachmentMapper.Text(form.SubTitle)!,
            AttachmentMapper.Text(form.Description)!,
            AttachmentMapper.Category(form)!), cancellationToken);
        // Settings and template go as two separate commands.
        await module.Send(new UpdateAttachmentTemplateCommand(currentTenant.Id, attachmentId, form.AttachmentTemplate?.Id), cancellationToken);

        // The attachment is read back afterwards, so the result shows both changes.
        return AttachmentMapper.ToDto(await module.Send(new GetAttachmentQuery(attachmentId), cancellationToken));
    }

    public async Task<bool> RemoveAttachmentAsync(Guid attachmentId, CancellationToken cancellationToken)
    {
        await module.Send(new DeleteAttachmentCommand(currentTenant.Id, attachmentId), cancellationToken);
        // This returns true whenever the delete command completes; a failure arrives as an
        // exception from the module.
        return true;
    }

    public async Task<List<AttachmentFilterItemDto>> GetAttachmentFilterItemsAsync(CancellationToken cancellationToken) =>
        (await module.Send(new GetAttachmentCategoriesQuery(currentTenant.Id), cancellationToken))
            .Select(AttachmentMapper.ToFilterItem)
            .ToList();
}
