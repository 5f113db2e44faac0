using Obbenix.Fa.Rest.Client.Common;
using System;
using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

/// <summary>An attachment</summary>
public record AttachmentDto(Guid Id, string? Title, string? SubTitle, string? Description, string Category, Guid? TemplateId, bool IsEmpty, bool IsFavorite, bool AutoRefresh, string? FileName);

/// <summary>The parameter to create a new attachment</summary>
public record CreateAttachmentDto(Guid Id, LocalizedStringDto? Title, LocalizedStringDto? SubTitle, LocalizedStringDto? Description, LocalizedStringDto Category, Guid? TemplateId);

/// <summary>The settings of an attachment.</summary>
/// <param name="Title">Attachment title.</param>
/// <param name="SubTitle">Attachment subtitle.</param>
/// <param name="Description">Attachment description.</param>
/// <param name="Category">Attachment category</param>
/// <param name="CategoryName">name this attachment category.</param>
public record AttachmentSettingsDto(LocalizedStringDto? Title, LocalizedStringDto? SubTitle, LocalizedStringDto? Description, LocalizedStringDto Category, string CategoryName);

/// <summary>The parameter to updating an attachment title</summary>
public record TitleAttachmentDto(LocalizedStringDto NewTitle);

/// <summary>The parameter to updating an attachment visiblity</summary>
public record AttachmentTenantsDto(Guid[]  TenantIds);

/// <summary>Defines for wich tenants an attachment is visible for.</summary>
/// <param name="VisibleForTenantList">The tenants, the attachment is visible for</param>
public record AttachmentVisibilityDto(Guid AttachmentId, IReadOnlyCollection<Guid> VisibleForTenantList);
