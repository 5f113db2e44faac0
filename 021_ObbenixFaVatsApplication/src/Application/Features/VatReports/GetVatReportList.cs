/*
 * Defines a query for VAT report entries between two dates, the records that describe each report
 * and its localized period labels, and a FluentValidation validator that checks the query's date
 * range and returns localized messages.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

/// <summary>
/// Describes one VAT report row: its period bounds and submission deadline, status and permission
/// flags with a delete message, and two nullable ids.
/// </summary>
public record VatReportItem(
    Guid? VatReportId,
    string Name,
    string ShortName,
    int Quater,
    int Year,
    DateOnly DateFrom,
    DateOnly DateUntil,
    DateOnly LastSubmissionDate,
    bool IsCustom,
    bool IsReconciliation,
    bool IsSimplified,
    bool IsLocked,
    bool IsActive,
    bool CanLock,
    bool CanUnlock,
    string Description,
    string Subtitle,
    bool CanDelete,
    string DeleteMessage,
    Guid? TransactionId,
    bool IsEmpty);

/// <summary>
/// The query carries the vat.report.return permission tag and yields a VatReportListDto.
/// </summary>
[RequirePermission("vat.report.return")]
public record GetVatReportListQuery(DateOnly DateFrom, DateOnly DateUntil) : QueryBase<VatReportListDto>;

/// <summary>
/// Holds six localized period labels: plain and simplified, regular and custom.
/// </summary>
public record LocalizedPeriodNames(
    string ShortName,
    string SimplifiedShortName,
    string CustomName,
    string CustomSimplifiedName,
    string CustomShortName,
    string CustomSimplifiedShortName);

public sealed class GetVatReportListQueryValidator : AbstractValidator<GetVatReportListQuery>
{
    public GetVatReportListQueryValidator(IStringLocalizer<GetVatReportListQueryValidator> localizer)
    {
        _ = RuleFor(query => query.DateFrom)
            .Must(static date => date >= DateOnly.MinValue)
            .WithMessage(_ => localizer["The 'from' date must be greater than the minimum possible date."]);

        _ = RuleFor(query => query.DateUntil)
            .Must(static date => date <= DateOnly.MaxValue)
            .WithMessage(_ => localizer["The 'until' date must be less than the maximum possible date."])
            .Must((query, until) => until > query.DateFrom)
            .WithMessage(_ => localizer["The 'until' date must be greater than the 'from' date."]);
    }
}
