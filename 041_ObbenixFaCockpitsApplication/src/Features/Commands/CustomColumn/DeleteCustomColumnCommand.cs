/*
 * Deletes a custom column by Id after checking that the column exists. For a Balance column, it
 * also requires that the same cockpit keeps at least one other Balance column. The validator only
 * rejects an empty Id.
 */
using FluentValidation;

using MediatR;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.CustomColumn;

public sealed record DeleteCustomColumnCommand(Guid Id) : ICommandRequest;
public class DeleteCustomColumnCommandValidator : AbstractValidator<DeleteCustomColumnCommand>
{
    public DeleteCustomColumnCommandValidator(IStringLocalizer<DeleteCustomColumnCommandValidator> localizer)
    {
        RuleFor(v => v.Id)
                       .NotEmpty()
                       .WithMessage(x => localizer["Id is required."]);
    }
}

public class DeleteCustomColumnCommandHandler : IRequestHandler<DeleteCustomColumnCommand>
{
    private readonly CockpitDbContext _dbContext;

    public DeleteCustomColumnCommandHandler(CockpitDbContext dbContext)
    {
        _dbContext = dbContext;
    }
    public async Task Handle(DeleteCustomColumnCommand request, CancellationToken cancellationToken)
    {
        var column = await _dbContext.CustomColumns.SingleOrDefaultAsync(x => x.Id == request.Id, cancellationToken);
        var existingColumn = column;
        Throw.IfEntityNull(existingColumn);
        // Example: in a cockpit with Balance columns A and B, deleting A succeeds because B is
        // counted; deleting B afterwards finds no others and throws.
        if (existingColumn.ColumnType == ColumnTypes.Balance)
        {
            // Excluding the column's own Id counts only the Balance columns in the same cockpit
            // that would remain after the delete.
            var balanceCockpitColumnsCount = (await _dbContext.CustomColumns.Where(x => x.ColumnType == ColumnTypes.Balance && x.CockpitId == existingColumn.CockpitId && x.Id != request.Id).ToListAsync()).Count;
            if (balanceCockpitColumnsCount == 0)
                Throw.Exception(new Exception("You can not delete the last balance cockpit column"));
        }
        // Remove marks the entity for deletion, and the row is deleted when the context is saved.
        _dbContext.Remove(existingColumn);
    }
}
