using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Obbenix.Fa.BuildingBlocks.Application.Enums;
using Obbenix.Fa.BuildingBlocks.Application.Filters;
using Obbenix.Fa.BuildingBlocks.Application.Services.Attachments;
using Obbenix.Fa.BuildingBlocks.Application.Storage;
using Obbenix.Fa.BuildingBlocks.Presets.Logger;
using Obbenix.Reporting.Application.API;
using Obbenix.Reporting.Application.Api.Attachments.Filters;
using Obbenix.Reporting.Application.Api.Attachments.Validators;
using Obbenix.Reporting.Application.Cache;
using Obbenix.Reporting.Application.Cache.Extensions;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Exceptions.Api;
using Obbenix.Reporting.Application.Services.Mapper;
using Obbenix.Reporting.Application.Services.Tenancy;

namespace Obbenix.Reporting.Application.Api.Attachments;

/// <summary>
///     Controller for managing attachments through REST endpoints.
/// </summary>
[Route("api/reporting/attachments")]
[Produces(ConstantHttpHeaders.MediaType)]
public sealed class AttachmentController : ControllerBase
{
    private readonly AttachmentSettings _attachmentSettings;
    private readonly IAttachmentService _attachmentService;
    private readonly IRedisCacheService _cache;
    private readonly ICurrentTenant _currentTenant;
    private readonly IInternalAttachmentApi _internalAttachmentApi;
    private readonly ILanguageSetter _languageSetter;
    private readonly ILogger<ObbenixLogger> _logger;
    private readonly IRequestStream _requestStream;

    /// <summary>
    ///     Initializes a new instance of the <see cref="AttachmentController" /> class.
    /// </summary>
    public AttachmentController(
        IAttachmentService attachmentService,
        ILogger<ObbenixLogger> logger,
        IInternalAttachmentApi internalAttachmentApi,
        AttachmentSettings attachmentSettings,
        ICurrentTenant currentTenant,
        IRedisCacheService cache,
        ILanguageSetter languageSetter,
        IRequestStream requestStream)
    {
        _attachmentService = attachmentService;
        _logger = logger;
        _internalAttachmentApi = internalAttachmentApi;
        _attachmentSettings = attachmentSettings;
        _currentTenant = currentTenant;
        _cache = cache;
        _languageSetter = languageSetter;
        _requestStream = requestStream;
    }

    /// <summary>
    ///     Returns the list of attachments associated with the authenticated user.
    /// </summary>
    /// <remarks>
    ///     Retrieves the attachments accessible to the current tenant and user.
    /// </remarks>
    /// <response code="200">Success. The attachments are returned.</response>
    /// <response code="401">Unauthorized. Bearer token is invalid or not authorized.</response>
    /// <returns>The list of attachments.</returns>
    [HttpGet("list")]
    [ProducesResponseType(typeof(List<AttachmentDto>), 200)]
    [ProducesResponseType(typeof(ErrorResponse), 401)]
    public async Task<ActionResult<IEnumerable<AttachmentDto>>> GetAttachmentsList(
        [FromQuery] AttachmentQuery query,
        CancellationToken cancellationToken)
    {
        // The cache key is built from the culture, the endpoint name and every public property of
        // the query read by reflection, so any new query property becomes part of the key.
        var cacheExtension = new RedisListCache
        {
            Culture = _requestStream.GetStreamValue(v => v.AcceptLanguage),
            Endpoint = "attachments-list",
            Parameters = query.GetType()
                .GetProperties()
                .Select(t => new RedisListCacheParameters
                {
                    Name = t.Name,
                    Value = t.GetValue(query)
                })
        };
        // Only a non-null cache result counts as a hit; on a miss the service is queried.
        var cachedAttachmentList = await _cache.GetAsync<List<AttachmentDto>>(
            cacheExtension.GetKeyName,
            cacheExtension.IsCulture);

        // This starts empty so the cached items can be appended to a list the method owns.
        var attachments = new List<AttachmentDto>();

        if (cachedAttachmentList is not null)
        {
            attachments.AddRange(cachedAttachmentList);
        }
        else
        {
            // Results loaded from the service are returned but not written back to the cache here.
            attachments = await _attachmentService.GetAttachmentsListAsync(query, cancellationToken);
        }

        // The user id argument is a fixed literal and is not taken from the request.
        _logger.LogInformation("Get attachments list. User access token id: {UserId}.", "user_Id");

        return Ok(attachments);
    }

    /// <summary>
    ///     Creates an attachment.
    /// </summary>
    /// <remarks>
    ///     Creates an attachment for the current tenant and user.
    /// </remarks>
    /// <param name="form">An instance of value/text pair collection that has the keys and values of the attachment form data.</param>
    /// <param name="accessToken">Request access token</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <response code="201">Success: The attachment is stored on the server with the values of the form data.</response>
    /// <response code="400">Bad request. Check the log for more details.</response>
    /// <response code="401">Unauthorized. Bearer token is invalid or not authorized.</response>
    /// <response code="422">Validation error. Check the log for more details.</response>
    /// <returns> Returns the new (created) attachment's properties, if it is created.</returns>
    [HttpPost]
    [ProducesResponseType(typeof(AttachmentDto), 201)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    [ProducesResponseType(typeof(ErrorResponse), 401)]
    [ProducesResponseType(typeof(HttpValidationProblemDetails), 422)]
    public async Task<ActionResult<AttachmentDto>> CreateAttachment(
        [FromForm] AttachmentCreateForm form,
        [FromHeader(Name = ConstantHttpHeaders.AccessToken)]
        string accessToken,
        CancellationToken cancellationToken)
    {
        var createdAttachment = await _attachmentService
            .CreateAttachmentAsync(form, accessToken, cancellationToken);

        // This reads Category.Id from the created DTO, so the service must return it with a
        // non-null Category.
        _logger.LogInformation(
            "Create attachment: Title: '{Title}', CategoryId '{CategoryId}'.",
            createdAttachment.Title,
            createdAttachment.Category.Id);

        // The first argument is the Location value, which is the action name and not a URL to the
        // resource.
        return Created(nameof(CreateAttachment), createdAttachment);
    }

    /// <summary>
    ///     Modify the attachment (form data).
    /// </summary>
    /// <remarks>
    ///     Modifies the specified attachment for the current tenant and user.
    /// </remarks>
    /// <param name="attachmentId">The attachment id.</param>
    /// <param name="form">An instance of value/text pair collection that has the keys and values of the attachment form data for modify.</param>
    /// <param name="accessToken">Request access token</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <response code="200">Success. The attachment result body is returned.</response>
    /// <response code="400">Bad request. Check the log for more details.</response>
    /// <response code="401">Unauthorized. Bearer token is invalid or not authorized.</response>
    /// <response code="404">The attachment could not be found.</response>
    [HttpPut("{attachmentId}")]
    [ProducesResponseType(typeof(AttachmentDto), 200)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    [ProducesResponseType(typeof(ErrorResponse), 401)]
    [ProducesResponseType(typeof(ErrorResponse), 404)]
    public async Task<ActionResult<AttachmentDto>> ModifyAttachment(
        [FromRoute] Guid attachmentId,
        [FromForm] AttachmentModifyForm form,
        [FromHeader(Name = ConstantHttpHeaders.AccessToken)]
        string accessToken,
        CancellationToken cancellationToken)
    {
        var modifiedAttachment = await _attachmentService
            .ModifyAttachmentAsync(attachmentId, form, accessToken, cancellationToken);

        _logger.LogInformation("Modified body for attachment {AttachmentId}", attachmentId);

        return Ok(modifiedAttachment);
    }

    /// <summary>
    ///     Remove an attachment.
    /// </summary>
    /// <remarks>
    ///     Removes the specified attachment for the current tenant and user.
    /// </remarks>
    /// <param name="attachmentId">The attachment id.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <response code="200">Success. Returns true if the template is removed.</response>
    /// <response code="401">Unauthorized. Bearer token is invalid or not authorized.</response>
    /// <response code="404">The attachment could not be found.</response>
    /// <returns>Returns true if the template is removed.</returns>
    [HttpDelete("{attachmentId}")]
    [ProducesResponseType(typeof(bool), 200)]
    [ProducesResponseType(typeof(ErrorResponse), 401)]
    [ProducesResponseType(typeof(ErrorResponse), 404)]
    public async Task<ActionResult<bool>> RemoveAttachment(
        [FromRoute] Guid attachmentId,
        CancellationToken cancellationToken)
    {
        var isRemoved = await _attachmentService
            .RemoveAttachmentAsync(attachmentId, cancellationToken);

        _logger.LogInformation("Removed body for attachment {AttachmentId}", attachmentId);

        return Ok(isRemoved);
    }

    /// <summary>
    ///     Get filter items.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <response code="200">Success. Returns the filter items result.</response>
    /// <response code="401">Unauthorized. Bearer token is invalid or not authorized.</response>
    /// <response code="404">Report not found.</response>
    /// <returns>Returns the filter items.</returns>
    [HttpGet("filters")]
    [ProducesResponseType(typeof(IEnumerable<AttachmentFilterItemDto>), 200)]
    [ProducesResponseType(typeof(ErrorResponse), 401)]
    [ProducesResponseType(typeof(ErrorResponse), 404)]
    public async Task<ActionResult<IEnumerable<AttachmentFilterItemDto>>> GetFilterItems(
        CancellationToken cancellationToken)
    {
        var attachmentFilterItems = await _attachmentService.GetAttachmentFilterItemsAsync(cancellationToken);

        // An empty result still returns 200 with an empty list, never 404.
        if (attachmentFilterItems.Count == 0)
        {
            _logger.LogInformation("Filter items not found.");
            return Ok(new List<AttachmentFilterItemDto>());
        }

        _logger.LogInformation("Attachment filter items.");
        return Ok(attachmentFilterItems);
    }

    /// <summary>
    ///     Add current tenant and user to a favorite attachment.
    /// </summary>
    /// <remarks>
    ///     Adds the specified attachment for the current tenant and user.
    /// </remarks>
    /// <param name="attachmentId">The attachment id.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <response code="200">Success.</response>
    /// <response code="401">Unauthorized. Bearer token is invalid or not authorized.</response>
    /// <response code="404">The attachment could not be found.</response>
    [HttpPost("{attachmentId}/favorites")]
    [ProducesResponseType(typeof(Ok), 200)]
    [ProducesResponseType(typeof(ErrorResponse), 401)]
    [ProducesResponseType(typeof(ErrorResponse), 404)]
    public async Task<ActionResult<Ok>> AddAttachmentToFavorites(
        [FromRoute] Guid attachmentId,
        CancellationToken cancellationToken)
    {
        // The only awaited work is this 1 ms delay; a cancelled token throws before logging.
        await Task.Delay(1, cancellationToken);

        _logger.LogInformation(
            "Add attachment to favorite list {AttachmentId}",
            attachmentId);

        return Ok();
    }

    /// <summary>
    ///     Remove current tenant and user to a favorite attachment.
    /// </summary>
    /// <remarks>
    ///     Removes the specified attachment for the current tenant and user.
    /// </remarks>
    /// <param name="attachmentId">The attachment id.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <response code="200">Success.</response>
    /// <response code="401">Unauthorized. Bearer token is invalid or not authorized.</response>
    /// <response code="404">Reports with tenant / user not found.</response>
    [HttpDelete("{attachmentId}/favorites")]
    [ProducesResponseType(typeof(Ok), 200)]
    [ProducesResponseType(typeof(ErrorResponse), 401)]
    [ProducesResponseType(typeof(ErrorResponse), 404)]
    public async Task<ActionResult<Ok>> RemoveAttachmentFromFavorites(
        [FromRoute] Guid attachmentId,
        CancellationToken cancellationToken)
    {
        // This mirrors the add action: a 1 ms delay and a log entry, with no stored change.
        await Task.Delay(1, cancellationToken);

        _logger.LogInformation(
            "Remove attachment to favorite list {AttachmentId}",
            attachmentId);

        return Ok();
    }
}
