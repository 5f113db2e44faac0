/*
 * Upserts a report's labels. The whole dictionary is serialized to JSON and stored in one
 * ReportStrings row whose Id is the report id; the row is created on the first save and
 * overwritten afterwards.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.ReportStrings.Model;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.ReportStrings;

public record SaveReportStringsCommand(Guid ReportId, Dictionary<string, LocalizedStringDto> Strings) : CommandBase<Unit>;

public sealed class SaveReportStringsValidator : AbstractValidator<SaveReportStringsCommand>
{
  public SaveReportStringsValidator()
  {
    // NotEmpty on a Guid rejects Guid.Empty; the strings dictionary itself is not validated.
    RuleFor(x => x.ReportId)
      .NotEmpty()
      .WithMessage("ReportId is required");
  }
}

internal sealed class SaveReportStringsCommandHandler : IRequestHandler<SaveReportStringsCommand, Unit>
{
  private readonly ReportingDbContext _context;

  public SaveReportStringsCommandHandler(ReportingDbContext context)
  {
    _context = context;
  }

  public async Task<Unit> Handle(SaveReportStringsCommand request, CancellationToken cancellationToken)
  {
    var reportString = await _context.ReportStrings.FirstOrDefaultAsync(x => x.Id == request.ReportId);

    // The new value replaces the old one entirely, so keys missing from this request are dropped.
    var value = JsonSerializer.Serialize(request.Strings);

    if (reportString is null)
    {
      reportString = Model.ReportStrings.Create(request.ReportId, value);
      await _context.ReportStrings.AddAsync(reportString, cancellationToken);
    }
    else
    {
      reportString.Update(value);
    }

    // There is no SaveChanges call here; the add or update is persisted only when the context is
    // saved elsewhere.
    return Unit.Value;
  }
}
