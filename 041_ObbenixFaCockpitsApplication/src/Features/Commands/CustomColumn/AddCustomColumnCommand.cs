/*
 * Creates a custom column in a cockpit and keeps the cockpit's display orders in sequence. A
 * nonzero requested order shifts every column at or after that position up by one, while order
 * zero appends the column after the current maximum. The handler then builds the entity, replacing
 * column titles in any formula with ids taken from the cockpit's existing columns. It persists the
 * shifts and the insert with one SaveChangesAsync call and returns the new entity's Id.
 */
using System.Collections.Immutable;

using FluentValidation;

using Mapster;

using MediatR;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Queries;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.CustomColumn;

public sealed record AddCustomColumnCommand(CustomColumnDto CustomColumn) : ICommandRequest<Guid>;

public class AddCustomColumnCommandValidator : AbstractValidator<AddCustomColumnCommand>
{
    public AddCustomColumnCommandValidator(IStringLocalizer<AddCustomColumnCommandValidator> localizer)
    {
        // Nesting the DTO validator reports rule failures under the command's CustomColumn
        // property.
        RuleFor(x => x.CustomColumn).SetValidator(new AddCustomColumnValidator(localizer));
    }
}

public class AddCustomColumnValidator : AbstractValidator<CustomColumnDto>
{
    public AddCustomColumnValidator(IStringLocalizer<AddCustomColumnCommandValidator> localizer)
    {
        RuleFor(v => v.Id)
            .NotNull()
            .WithMessage(x => localizer["Id is required."]);

        RuleFor(v => v.CockpitId)
            .NotNull()
            .WithMessage(x => localizer["CockpitId is required."]);

        RuleFor(v => v.Name)
                       .SetValidator(new LocalizedStringValidator<AddCustomColumnCommandValidator>(localizer));


    }
}

public class AddCustomColumnCommandHandler : IRequestHandler<AddCustomColumnCommand, Guid>
{
    private readonly CockpitDbContext _dbContext;

    public AddCustomColumnCommandHandler(CockpitDbContext dbContext)
    {
        _dbContext = dbContext;
    }
    public async Task<Guid> Handle(AddCustomColumnCommand request, CancellationToken cancellationToken)
    {
        var columnRequest = request.CustomColumn;
        //update the following columns display order (increase) if column display order is not zero
        var followingColumns = new List<Domain.Entities.CustomColumn>();
        // An empty ColumnId is replaced by a fresh Guid, which is passed to Create as its last
        // argument alongside the request's Id.
        var columnId = columnRequest.ColumnId == Guid.Empty ? Guid.NewGuid() : columnRequest.ColumnId;
        if (columnRequest.DisplayOrder != 0)
        {

            // Example: a cockpit with orders 1, 2 and 3 and a request for 2 selects the columns at
            // 2 and 3, which become 3 and 4, leaving 2 free for the new column.
            followingColumns = await _dbContext.CustomColumns.Where(x => x.CockpitId == columnRequest.CockpitId && x.DisplayOrder >= columnRequest.DisplayOrder).OrderByDescending(x => x.DisplayOrder).ToListAsync(cancellationToken);
            foreach (var column in followingColumns)
            {
                column.DisplayOrder += 1;
            }
            _dbContext.CustomColumns.UpdateRange(followingColumns);
        }
        else
        {
            //get the order of the last column from column cockpit and add 1
            var maxColumnDisplayOrder = (await _dbContext.CustomColumns.Where(x => x.CockpitId == columnRequest.CockpitId).Select(x => x.DisplayOrder).ToListAsync(cancellationToken)).DefaultIfEmpty(0).Max();
            // With no columns in the cockpit, DefaultIfEmpty makes the maximum 0, so the first
            // column gets order 1; existing orders 1 to 4 give the new column 5.
            var columnDisplayOrder = maxColumnDisplayOrder + 1;
            // Writing the result back to the DTO lets the Create call below read a single
            // DisplayOrder in both branches.
            columnRequest.DisplayOrder = columnDisplayOrder;
        }

        // The formula lookup loads the cockpit's columns before the new column is added, so titles
        // resolve only against columns already present; blank or whitespace formulas are stored as
        // an empty string.
        Domain.Entities.CustomColumn customColumn = Domain.Entities.CustomColumn.Create(columnRequest.Id, Utilities.Localization.LocalizedString.Of(columnRequest.Name), columnRequest.CockpitId, columnRequest.BudgetId, columnRequest.CostCenterId, columnRequest.ColumnType, columnRequest.IsDefault, columnRequest.DisplayOrder, columnRequest.FiscalYear, columnRequest.IsStatic, columnRequest.FromDate, columnRequest.ToDate, string.IsNullOrWhiteSpace(columnRequest.Formula) ? string.Empty : Helpers.ColumnFormulaMapper.ReplaceTitlesWithIds(columnRequest.Formula, Helpers.ColumnFormulaMapper.MapToDto(_dbContext.CustomColumns.Where(w => w.CockpitId == columnRequest.CockpitId).ToList())), columnRequest.IsSelected, columnId);

        await _dbContext.CustomColumns.AddAsync(customColumn, cancellationToken);
        // One save writes the shifted display orders and the new row together.
        await _dbContext.SaveChangesAsync(cancellationToken);
        return customColumn.Id;
    }
}
