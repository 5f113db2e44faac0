using System.Globalization;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.Logging.Abstractions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.Vats.Application.Application.Features.Synchronization;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl.Services;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Infrastructure.Localization;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Services;
using PostingType = Obbenix.Fa.BuildingBlocks.PostingsStream.PostingType;
using AccountType = Obbenix.Fa.BuildingBlocks.PostingsStream.AccountType;
using VatGroupAmount = Obbenix.Fa.Vats.Application.Application.Features.VatReports.VatGroupAmount;

namespace UnitTests.Vats;

/// <summary>The rules the VAT module's jobs rest on: its schema, its report page and its posting sync.</summary>
public class VatModuleRulesTests
{
    [Fact]
    public void The_migrations_build_the_vat_schema_and_later_drop_the_invoice_summary_tables_there()
    {
        using var context = new VatContextFactory().CreateDbContext([]);

        var script = context.GetService<IMigrator>().GenerateScript();

        foreach (var table in new[] { "InvoiceVatSummaries", "PostingCheckpoints", "VatReports", "VatSummaries", "PaymentPostings", "VatGroupAmounts", "VatPostings", "InvoicePostings" })
            Assert.Contains($"CREATE TABLE [vat].[{table}]", script);
        Assert.True(script.IndexOf("CREATE TABLE [vat].[InvoiceVatSummaries]") < script.IndexOf("CREATE TABLE [vat].[InvoicePostings]"));
        Assert.True(script.IndexOf("DROP TABLE [vat].[InvoicePostings]") < script.IndexOf("DROP TABLE [vat].[InvoiceVatSummaries]"));
        Assert.Equal(33, context.Database.GetMigrations().Count());
    }

    [Fact]
    public void Rolling_back_the_invoice_summary_drop_creates_the_summaries_before_the_postings_pointing_at_them()
    {
        using var context = new VatContextFactory().CreateDbContext([]);

        var script = context.GetService<IMigrator>().GenerateScript("DomainRefactoringDeletedInvoiceSummaryTables", "AddCheckpointState");

        var summaries = script.IndexOf("CREATE TABLE [vat].[InvoiceVatSummaries]");
        Assert.InRange(summaries, 0, script.IndexOf("CREATE TABLE [vat].[InvoicePostings]"));
        Assert.InRange(summaries, 0, script.IndexOf("CREATE TABLE [vat].[PaymentPostings]"));
    }

    [Fact]
    public void The_periods_of_a_fiscal_year_are_its_quarters_and_the_years_reconciliation()
    {
        var localizer = new StringLocalizerFactory(NullLoggerFactory.Instance, new English()).Create(typeof(GetVatDateRangesController.GetVatDateRangesQuery));

        var ranges = VatPeriodRangesService.GetRangesForFiscalYear(false, new DateOnly(2024, 1, 1), new DateOnly(2024, 12, 31), localizer);

        Assert.Equal(["Q1", "Q2", "Q3", "Q4", "2024"], ranges.Select(x => x.ShortName));
        Assert.Equal(new DateOnly(2024, 4, 1), (DateOnly)ranges[1].DateRange.DateFrom);
        Assert.Equal((new DateOnly(2024, 1, 1), new DateOnly(2024, 12, 31)), ((DateOnly)ranges[4].DateRange.DateFrom, (DateOnly)ranges[4].DateRange.DateUntil));
    }

    [Theory]
    [InlineData(2024, "g_303")]
    [InlineData(2023, "g_302")]
    public void The_report_page_is_filled_from_the_templates_with_the_rate_groups_of_its_year(int year, string standardGroup)
    {
        var until = new DateOnly(year, 3, 31);
        var page = ResourceHelper.GetVatReportFiles(until, isVatSimplified: false, isReconciliation: false, typeof(VatReportHtmlRenderer).Assembly);
        var report = new VatReportDto(new DateOnly(year, 1, 1), until, false, false,
            [new VatGroupAmount("g_200", 0, 12345.6m, 0), new VatGroupAmount(standardGroup, 8.1m, 10000m, 810m)],
            null!, null, false, false, false, false, false);
        var tenant = new TenantInfo(Guid.NewGuid(), "Muster AG", "8000", "Zürich", "", false, false, "CHE-123.456.789", false, false,
            1, "CHF", false, false, false, false, []);
        var localizer = new StringLocalizerFactory(NullLoggerFactory.Instance, new English()).Create(typeof(VatReportHtmlRenderer));

        var html = System.Net.WebUtility.HtmlDecode(new VatReportHtmlRenderer().Render(page.Html, tenant, report, localizer, CultureInfo.InvariantCulture));

        Assert.Contains("id=\"amount.g_200\">12'346<", html);
        Assert.Contains("id=\"amount.var.standard\">10'000<", html);
        Assert.Contains("id=\"tax_amount.var.standard\">810.00<", html);
        Assert.Contains($"id=\"cipher.var.standard\">{standardGroup[2..]}<", html);
        Assert.Contains("id=\"description.g_200\">Total consideration agreed or received<", html);
        Assert.Contains($"id=\"dateFrom-dateUntil\">01.01.{year} - 31.03.{year}<", html);
        Assert.Contains("Muster AG", html);
        Assert.Contains(".vat-report", page.Css);
    }

    [Fact]
    public void A_payment_of_a_known_invoice_adds_its_own_and_the_invoice_lines_vat_postings()
    {
        var tenant = TenantId.Of(7);
        var invoice = Posting(PostingType.Invoice, 1000m, 81m, false).ToInputPosting(tenant);
        var payment = Posting(PostingType.Payment, 540.5m, 0m, false).ToInputPosting(tenant);

        var first = InputPostingProcessor.Process([], [invoice]);
        var stored = first.CreatedPostings.Values.ToList();
        var second = InputPostingProcessor.Process(stored, [payment]);

        Assert.Single(stored);
        Assert.Equal(2, second.CreatedPostings.Count);
        var share = second.CreatedPostings.Values.Single(x => x.LinkedPostingId != PostingId.Empty);
        Assert.Equal((500m, 40.5m), (share.Amount.NetAmount.Value, share.Amount.VatAmount.Value));
        Assert.Equal(AmountType.PaymentAmount, share.VatReference.AmountType);
    }

    [Fact]
    public void A_posting_deleted_and_added_again_in_one_batch_leaves_no_change()
    {
        var tenant = TenantId.Of(7);
        var posting = Posting(PostingType.None, 200m, 16.2m, false);

        var result = InputPostingProcessor.Process([], [(posting with { IsDeleted = true }).ToInputPosting(tenant), posting.ToInputPosting(tenant)]);

        Assert.Empty(result.CreatedPostings);
        Assert.Empty(result.DeletedPostings);
    }

    [Fact]
    public void A_posting_deleted_and_added_again_with_other_values_replaces_the_old_one()
    {
        var tenant = TenantId.Of(7);
        var posting = Posting(PostingType.None, 200m, 16.2m, false);

        var result = InputPostingProcessor.Process([], [(posting with { IsDeleted = true }).ToInputPosting(tenant), (posting with { Amount = 300m, FcAmount = 300m }).ToInputPosting(tenant)]);

        Assert.Equal(200m, Assert.Single(result.DeletedPostings.Values).Amount.NetAmount.Value);
        Assert.Equal(300m, Assert.Single(result.CreatedPostings.Values).Amount.NetAmount.Value);
    }

    private static readonly Guid InvoiceTransaction = Guid.NewGuid();

    private static PostingDto Posting(PostingType type, decimal amount, decimal vat, bool deleted) => new(
        Guid.NewGuid(), 1, new DateOnly(2024, 2, 1), new DateTime(2024, 2, 1), deleted, type, 1, 5, 3200, AccountType.Revenue,
        2200, AccountType.Liabilities, null, null, 0, false, true, amount, amount, vat, vat, 8.1m, 100m,
        type == PostingType.Invoice ? InvoiceTransaction : Guid.NewGuid(), 1, "Sale", 42, 2, 5, 1081m, 1081m, false, null, 9);

    private sealed class English : IExecutionContextAccessor
    {
        public string UserId => "u";
        public string AppId => "";
        public Guid TenantId => Guid.Empty;
        public string[] Roles => [];
        public bool IsTenantContext => false;
        public string LocalizationLanguageName => "en";
    }
}
