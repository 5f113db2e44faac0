/*
 * Unit tests for InternalAttachmentApi that build it from mocked attachment, category and template
 * repositories and call both methods through the ILegacyApi interface. The list test supplies one
 * attachment and one category. The single-attachment test requests one id with a string body. Each
 * asserts a single result whose category id matches the arranged category.
 */
using Obbenix.Fa.LegacyServer.Contracts.Models.Attachments;
using Obbenix.Fa.LegacyServer.Contracts.Requests;
using Obbenix.Fa.LegacyServer.Contracts.Responses;
using Obbenix.Reporting.Application.API;
using Obbenix.Reporting.Application.Api.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Categories;
using Obbenix.Reporting.Application.Infrastructure;
using Obbenix.Reporting.Application.Services.Localization.Repositories;

namespace Obbenix.Reporting.Application.Tests.Attachments;

public class InternalAttachmentApiTests
{
    private readonly Mock<IAttachmentRepository> _attachmentRepoMock;
    private readonly Mock<ICategoryRepository> _categoryRepoMock;
    private readonly Mock<ITemplateRepository> _templateRepoMock;
    /// <summary>
    /// Typed as the interface, so the tests call the methods the way the legacy server reaches
    /// them.
    /// </summary>
    private readonly ILegacyApi _internalAttachmentApi;

    public InternalAttachmentApiTests()
    {
        _attachmentRepoMock = new Mock<IAttachmentRepository>();
        _categoryRepoMock = new Mock<ICategoryRepository>();
        _templateRepoMock = new Mock<ITemplateRepository>();

        _internalAttachmentApi = new InternalAttachmentApi(
            _attachmentRepoMock.Object,
            _categoryRepoMock.Object,
            _templateRepoMock.Object);
    }

    #region GetAttachmentsList Tests

    [Fact]
    public async Task GetAttachmentsList_ShouldReturnMappedResponse()
    {
        // Arrange
        var catId = Guid.NewGuid();
        // One category and one attachment send GetAttachmentsList into its single-item branch
        // rather than the join.
        var categories = new List<Category> { Category.Create(catId, "Category 1", false) };
        var attachments = new List<Attachment>
        {
            Attachment.Create(Guid.NewGuid(), "Subtitle", "Description", null, false, categories.First(), null)
        };

        // Both setups match CancellationToken.None, which is the token the test passes.
        _categoryRepoMock.Setup(m => m.GetListAsync(CancellationToken.None)).ReturnsAsync(categories);
        _attachmentRepoMock.Setup(m => m.GetAttachmentsListAsync(CancellationToken.None)).ReturnsAsync(attachments);

        // Act
        var result = await _internalAttachmentApi.GetAttachmentsList(new AttachmentsListRequest(), CancellationToken.None);

        // Assert
        Assert.Single(result.Value);
        // The category on the result must be the arranged category, matched by id.
        Assert.Equal(categories.First().Id, result.Value.First().AttachmentCategory.Id);
        _attachmentRepoMock.Verify(m => m.GetAttachmentsListAsync(CancellationToken.None), Times.Once);
    }

    #endregion

    #region GetAttachment Tests

    [Fact]
    public async Task GetAttachment_ShouldReturnMappedResult()
    {
        // Arrange
        var attachmentId = Guid.NewGuid();
        var categoryId = Guid.NewGuid();
        var category = Category.Create(categoryId, "Category 1", false);
        var attachment = Attachment.Create(attachmentId, "Subtitle", "Description", null, false, category, null);
        var cancellationToken = CancellationToken.None;

        // ResultsBodyAsBinary set to false selects the string path, so the body is read through
        // GetDataAsStringAsync and encoded as UTF-8.
        var attachmentsRequest = new AttachmentsRequest { AttachmentsId = [attachmentId], ResultsBodyAsBinary = false };

        _attachmentRepoMock.Setup(m => m.GetAsync(attachmentId, cancellationToken)).ReturnsAsync(attachment);
        // Any template lookup returns null; the cast to the nullable Template type lets
        // ReturnsAsync accept null.
        _templateRepoMock.Setup(m => m.GetAsync(It.IsAny<Guid>(), cancellationToken)).ReturnsAsync((Obbenix.Reporting.Application.Domain.Templates.Template?)null);

        // Act
        var result = await _internalAttachmentApi.GetAttachment(attachmentsRequest, cancellationToken);

        // Assert
        Assert.Single(result.Value);
        // Looks the result up by id to confirm that the single entry belongs to the requested
        // attachment.
        var resultVal = result.Value.SingleOrDefault(x => x.AttachmentId == attachmentId);
        Assert.NotNull(resultVal);
        Assert.Equal(categoryId, resultVal.AttachmentCategory.Id);
    }

    #endregion
}
