/*
 * Declares a tenant-scoped command carrying a data stream and returning a read-only list of Guids,
 * guarded by a permission attribute, plus a FluentValidation validator for it.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;
using System.IO;
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

[RequirePermission("reporting.reportjobs.create")]
public record ImportReportJobCommand(Guid TenantId, Stream DataStream) : TenantCommandBase<IReadOnlyList<Guid>>(TenantId);

public sealed class ImportReportJobCommandValidator : AbstractValidator<ImportReportJobCommand>
{
    public ImportReportJobCommandValidator()
    {
        // Only null is rejected, so an empty or unreadable stream still passes validation.
        RuleFor(x => x.DataStream)
            .NotNull()
            .WithMessage("DataStream is required");
    }
}
