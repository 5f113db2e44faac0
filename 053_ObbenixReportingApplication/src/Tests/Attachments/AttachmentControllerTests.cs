/*
 * Unit tests for AttachmentController that construct it directly with Moq mocks for each
 * dependency and call each action as a plain method. Each test arranges only the service or cache
 * calls its action reaches. It then checks the ActionResult type returned and, where relevant, how
 * often and with which arguments the attachment service or cache was called. Mocks that are not
 * set up return Moq's defaults, which is all the logger and request stream get here. The two list
 * tests cover the cache-miss and cache-hit paths, and the favorites tests need no setup because
 * those actions call no service.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using Moq;
using Obbenix.Fa.BuildingBlocks.Application.Enums;
using Obbenix.Fa.BuildingBlocks.Application.Filters;
using Obbenix.Fa.BuildingBlocks.Application.Services.Attachments;
using Obbenix.Fa.BuildingBlocks.Application.Storage;
using Obbenix.Fa.BuildingBlocks.Presets.Logger;
using Obbenix.Reporting.Application.API;
using Obbenix.Reporting.Application.Api.Attachments;
using Obbenix.Reporting.Application.Api.Attachments.Filters;
using Obbenix.Reporting.Application.Api.Attachments.Validators;
using Obbenix.Reporting.Application.Cache;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Services.Tenancy;

namespace Obbenix.Reporting.Application.Tests.Attachments;

public class AttachmentControllerTests
{
    private readonly Mock<IAttachmentService> _attachmentServiceMock;
    private readonly Mock<ILogger<ObbenixLogger>> _loggerMock;
    private readonly Mock<IInternalAttachmentApi> _internalAttachmentApiMock;
    private readonly Mock<ICurrentTenant> _currentTenantMock;
    private readonly Mock<IRedisCacheService> _cacheMock;
    private readonly Mock<ILanguageSetter> _languageSetterMock;
    private readonly Mock<IRequestStream> _requestStreamMock;
    private readonly AttachmentSettings _settings;
    private readonly AttachmentController _controller;

    /// <summary>
    /// xUnit creates a new class instance for each test, so every test gets a fresh controller and
    /// fresh mocks, and setups and call counts never carry over.
    /// </summary>
    public AttachmentControllerTests()
    {
        _attachmentServiceMock = new Mock<IAttachmentService>();
        _loggerMock = new Mock<ILogger<ObbenixLogger>>();
        _internalAttachmentApiMock = new Mock<IInternalAttachmentApi>();
        _currentTenantMock = new Mock<ICurrentTenant>();
        _cacheMock = new Mock<IRedisCacheService>();
        _languageSetterMock = new Mock<ILanguageSetter>();
        _requestStreamMock = new Mock<IRequestStream>();
        // Default settings; no test in this class reads them.
        _settings = new AttachmentSettings();

        _controller = new AttachmentController(
            _attachmentServiceMock.Object,
            _loggerMock.Object,
            _internalAttachmentApiMock.Object,
            _settings,
            _currentTenantMock.Object,
            _cacheMock.Object,
            _languageSetterMock.Object,
            _requestStreamMock.Object);
    }

    #region GetAttachmentsList Tests

    [Fact]
    public async Task GetAttachmentsList_WithoutCachedData_ShouldRetrieveFromDatabaseAndReturnOk()
    {
        // Arrange
        var pagingOptions = new ModifiedQuery { Page = 1, PageSize = 10 };
        // A null AttachmentCategoryId shows up as None in the expected cache key.
        var query = new AttachmentQuery { ModifiedQuery = pagingOptions, AttachmentCategoryId = null };
        var cancellationToken = CancellationToken.None;

        var attachments = new List<AttachmentDto>
        {
            new AttachmentDto
            {
                Id = Guid.NewGuid(),
                Title = "Test Attachment",
                SubTitle = "Test Subtitle",
                Category = new CategoryDto { Id = Guid.NewGuid(), Name = "Test Category" }
            }
        };

        // Expected key: the endpoint name, then one _q_Name=Value segment per query property, then
        // _culture- with nothing after it, because the request-stream mock is not set up. With
        // Page 1 and PageSize 10, the tail reads _q_Page=1_q_PageSize=10_culture-.
        var expectedHeader =
            $"attachments-list/_q_AttachmentCategoryId=None_q_IncludeHistory=False_q_OwnerOnly=False_q_OrderBy=None_q_Descending=True_q_Page={pagingOptions.Page}_q_PageSize={pagingOptions.PageSize}_culture-";

        // A null string stands for a cache miss; the cast lets ReturnsAsync resolve for a string
        // result.
        _cacheMock.Setup(service => service.GetStringAsync(It.IsAny<string>()))
            .ReturnsAsync((string)null);
        // The setup matches the same query instance and token the test passes later, so the
        // service returns the arranged list.
        _attachmentServiceMock.Setup(service =>
                service.GetAttachmentsListAsync(query, cancellationToken))
            .ReturnsAsync(attachments);

        // Act
        var result = await _controller.GetAttachmentsList(query, cancellationToken);

        // Assert
        Assert.IsType<OkObjectResult>(result.Result);
        // Checks both the exact key and that the cache is read exactly once per request.
        _cacheMock.Verify(service => service.GetStringAsync(expectedHeader), Times.Once);
        _attachmentServiceMock.Verify(
            service => service.GetAttachmentsListAsync(query, cancellationToken), Times.Once);
    }

    [Fact]
    public async Task GetAttachmentsList_WithCachedData_ShouldReturnFromCacheAndReturnOk()
    {
        // Arrange
        var pagingOptions = new ModifiedQuery { Page = 1, PageSize = 10 };
        var query = new AttachmentQuery { ModifiedQuery = pagingOptions, AttachmentCategoryId = null };
        var cancellationToken = CancellationToken.None;

        var attachments = new List<AttachmentDto>
        {
            new AttachmentDto
            {
                Id = Guid.NewGuid(),
                Title = "Test Attachment",
                SubTitle = "Test Subtitle",
                Category = new CategoryDto { Id = Guid.NewGuid(), Name = "Test Category" }
            }
        };

        // A cache hit is simulated by having GetStringAsync return the list serialized as JSON.
        var cachedJson = System.Text.Json.JsonSerializer.Serialize(attachments);

        _cacheMock.Setup(service => service.GetStringAsync(It.IsAny<string>()))
            .ReturnsAsync(cachedJson);

        // Act
        var result = await _controller.GetAttachmentsList(query, cancellationToken);

        // Assert
        Assert.IsType<OkObjectResult>(result.Result);
        _cacheMock.Verify(service => service.GetStringAsync(It.IsAny<string>()), Times.Once);
        // On a hit the service must not be called at all, with any arguments.
        _attachmentServiceMock.Verify(
            service => service.GetAttachmentsListAsync(It.IsAny<AttachmentQuery>(), It.IsAny<CancellationToken>()),
            Times.Never);
    }

    #endregion

    #region CreateAttachment Tests

    [Fact]
    public async Task CreateAttachment_ValidInput_ShouldCreateAndReturnCreated()
    {
        // Arrange
        var form = new AttachmentCreateForm
        {
            Title = "Test Attachment",
            SubTitle = "Test Subtitle",
            Description = "Test Description",
            AttachmentCategory = new CategoryDto { Id = Guid.NewGuid(), Name = "Test Category" },
            AttachmentTemplate = new TemplateDto { Id = Guid.NewGuid(), Body = "Body", Description = "Description" }
        };
        // Category is set because CreateAttachment logs createdAttachment.Category.Id after the
        // service returns, and a null Category would throw there.
        var attachmentDto = new AttachmentDto
        {
            Id = Guid.NewGuid(),
            Title = form.Title ?? "Test Attachment Default",
            SubTitle = form.SubTitle ?? "Test Subtitle Default",
            Category = form.AttachmentCategory ?? new CategoryDto()
        };
        var cancellationToken = CancellationToken.None;
        // StringValues converts implicitly to and from string, so the same token value serves the
        // mock setup and the controller's string header parameter.
        StringValues accessToken = "test-access-token";

        _attachmentServiceMock.Setup(service =>
                service.CreateAttachmentAsync(form, accessToken, cancellationToken))
            .ReturnsAsync(attachmentDto);

        // Act
        var result = await _controller.CreateAttachment(form, accessToken, cancellationToken);

        // Assert
        var createdResult = Assert.IsType<CreatedResult>(result.Result);
        // Created(...) yields a CreatedResult, which carries status code 201.
        Assert.Equal(201, createdResult.StatusCode);
        _attachmentServiceMock.Verify(
            service => service.CreateAttachmentAsync(form, accessToken, cancellationToken), Times.Once);
    }

    #endregion

    #region ModifyAttachment Tests

    [Fact]
    public async Task ModifyAttachment_ValidInput_ShouldModifyAndReturnOk()
    {
        // Arrange
        var attachmentId = Guid.NewGuid();
        var form = new AttachmentModifyForm
        {
            Title = "Updated Title",
            SubTitle = "Updated Subtitle",
            Description = "Updated Description",
            AttachmentCategory = new CategoryDto { Id = Guid.NewGuid(), Name = "Updated Category" },
            AttachmentTemplate = new TemplateDto { Id = Guid.NewGuid(), Body = "Updated Body", Description = "Updated Template Description" }
        };
        // The DTO reuses attachmentId; the test checks only the result type and the exact service
        // call.
        var attachmentDto = new AttachmentDto
        {
            Id = attachmentId,
            Title = form.Title ?? "Test Attachment",
            SubTitle = form.SubTitle ?? "Test Subtitle",
            Category = form.AttachmentCategory ?? new CategoryDto()
        };
        var cancellationToken = CancellationToken.None;
        StringValues accessToken = "test-access-token";

        _attachmentServiceMock.Setup(service =>
                service.ModifyAttachmentAsync(attachmentId, form, accessToken, cancellationToken))
            .ReturnsAsync(attachmentDto);

        // Act
        var result = await _controller.ModifyAttachment(attachmentId, form, accessToken, cancellationToken);

        // Assert
        Assert.IsType<OkObjectResult>(result.Result);
        _attachmentServiceMock.Verify(
            service => service.ModifyAttachmentAsync(attachmentId, form, accessToken, cancellationToken),
            Times.Once);
    }

    #endregion

    #region RemoveAttachment Tests

    [Fact]
    public async Task RemoveAttachment_ValidId_ShouldRemoveAndReturnOk()
    {
        // Arrange
        var attachmentId = Guid.NewGuid();
        var cancellationToken = CancellationToken.None;

        // RemoveAttachment passes the service's bool straight through inside Ok, so true here
        // becomes the body of an OkObjectResult.
        _attachmentServiceMock.Setup(service => 
                service.RemoveAttachmentAsync(attachmentId, cancellationToken))
            .ReturnsAsync(true);

        // Act
        var result = await _controller.RemoveAttachment(attachmentId, cancellationToken);

        // Assert
        Assert.IsType<OkObjectResult>(result.Result);
        _attachmentServiceMock.Verify(
            service => service.RemoveAttachmentAsync(attachmentId, cancellationToken), Times.Once);
    }

    #endregion

    #region GetFilterItems Tests

    [Fact]
    public async Task GetFilterItems_ShouldReturnFilters()
    {
        // Arrange
        var cancellationToken = CancellationToken.None;
        // A non-empty list makes GetFilterItems take its second branch; an empty list would return
        // a new empty list instead.
        var filters = new List<AttachmentFilterItemDto>
        {
            new AttachmentFilterItemDto { Id = Guid.NewGuid(), Name = "Filter 1" }
        };

        _attachmentServiceMock.Setup(service =>
                service.GetAttachmentFilterItemsAsync(cancellationToken))
            .ReturnsAsync(filters);

        // Act
        var result = await _controller.GetFilterItems(cancellationToken);

        // Assert
        Assert.IsType<OkObjectResult>(result.Result);
        _attachmentServiceMock.Verify(
            service => service.GetAttachmentFilterItemsAsync(cancellationToken), Times.Once);
    }

    #endregion

    #region AddAttachmentToFavorites Tests

    [Fact]
    public async Task AddAttachmentToFavorites_ShouldReturnOk()
    {
        var attachmentId = Guid.NewGuid();
        var cancellationToken = CancellationToken.None;

        // No setup is needed: the action only waits one millisecond and logs.
        var result = await _controller.AddAttachmentToFavorites(attachmentId, cancellationToken);

        // Ok() without a value produces OkResult, not OkObjectResult.
        Assert.IsType<OkResult>(result.Result);
    }

    #endregion

    #region RemoveAttachmentFromFavorites Tests

    [Fact]
    public async Task RemoveAttachmentFromFavorites_ShouldReturnOk()
    {
        var attachmentId = Guid.NewGuid();
        var cancellationToken = CancellationToken.None;

        // Mirrors the add test: nothing to arrange, and the result is a bare OkResult.
        var result = await _controller.RemoveAttachmentFromFavorites(attachmentId, cancellationToken);

        Assert.IsType<OkResult>(result.Result);
    }

    #endregion
}
