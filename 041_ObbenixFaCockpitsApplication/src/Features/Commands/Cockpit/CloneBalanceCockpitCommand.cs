using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

/// <summary>
/// Request to duplicate one balance cockpit by id, returning the id of the new copy.
/// </summary>
public sealed record CloneBalanceCockpitCommand(Guid Id) : ICommandRequest<Guid>;

public class CloneBalanceCockpitCommandHandler(CockpitDbContext dbContext) : IRequestHandler<CloneBalanceCockpitCommand, Guid>
{
    public async Task<Guid> Handle(CloneBalanceCockpitCommand request, CancellationToken cancellationToken)
    {
        var source = await dbContext.BalanceCockpits.AsNoTracking().Include(x => x.CustomColumns)
            .FirstOrDefaultAsync(x => x.Id == request.Id, cancellationToken);
        Throw.IfEntityNull(source);

        // The columns are copied as new rows of the clone; their ColumnIds stay, so formulas keep
        // pointing at the copied columns.
        var clone = source!.Clone();
        clone.CustomColumns = source.CustomColumns.Select(c => Domain.Entities.CustomColumn.Create(Guid.NewGuid(), c.Name, clone.Id, c.BudgetId, c.CostCenterId,
            c.ColumnType, c.IsDefault, c.DisplayOrder, c.FiscalYear, c.IsStatic, c.FromDate, c.ToDate, c.Formula, c.IsSelected, c.ColumnId)).ToList();

        // Saved by the unit of work after the handler.
        await dbContext.BalanceCockpits.AddAsync(clone, cancellationToken);
        return clone.Id;
    }
}
