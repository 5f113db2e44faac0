/*
 * Keeps one user's stored posting-column rows in step with a submitted column list. The handler
 * reads the current user's id from the execution context and loads that user's rows. With no rows
 * yet, it inserts one per requested column. Otherwise it updates the selection flags, inserts
 * columns not yet stored and removes stored columns missing from the request. Changes are only
 * staged on the context; the handler itself never saves them.
 */
namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit
{
    using FluentValidation;
    using MediatR;
    using Microsoft.EntityFrameworkCore;
    using BuildingBlocks.Application.Interfaces;
    using Contracts;
    using Domain.Entities;
    using Infrastructure.Persistence;
    using Microsoft.Extensions.Localization;

    /// <summary>
    /// Defines the <see cref="UpdatePostingSelectedColumnsCommand" />.
    /// </summary>
    public record UpdatePostingSelectedColumnsCommand
      : ICommandRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatePostingSelectedColumnsCommand"/> class.
        /// </summary>
        /// <param name="SelectedColumns">The SelectedColumns<see cref="PostingSelectedColumnsDtos"/>.</param>
        public UpdatePostingSelectedColumnsCommand(PostingSelectedColumnsDtos SelectedColumns)
        {
            this.SelectedColumns = SelectedColumns;
        }

        /// <summary>
        /// Gets the SelectedColumns.
        /// </summary>
        public PostingSelectedColumnsDtos SelectedColumns { get; init; }
    }

    /// <summary>
    /// Defines the <see cref="UpdatePostingSelectedColumnsCommandValidator" />.
    /// </summary>
    public class UpdatePostingSelectedColumnsCommandValidator
      : AbstractValidator<UpdatePostingSelectedColumnsCommand>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatePostingSelectedColumnsCommandValidator"/> class.
        /// </summary>
        /// <param name="localizer">The localizer<see cref="IStringLocalizer{UpdatePostingSelectedColumnsCommandValidator}"/>.</param>
        public UpdatePostingSelectedColumnsCommandValidator(IStringLocalizer<UpdatePostingSelectedColumnsCommandValidator> localizer) : base()
        {
            // The localized message is looked up once when the validator is built, not on each
            // validation as in the lambda form the other validators use.
            RuleFor(x => x.SelectedColumns).NotEmpty().WithMessage(localizer["selected Columns is required."]);
        }

        /// <summary>
        /// Defines the <see cref="UpdatePostingSelectedColumnsCommandHandler" />.
        /// </summary>
        /// <remarks>
        /// Initializes a new instance of the <see cref="UpdatePostingSelectedColumnsCommandHandler"/> class.
        /// </remarks>
        public class UpdatePostingSelectedColumnsCommandHandler(CockpitDbContext dbContext, IExecutionContextAccessor currentUserService) : IRequestHandler<UpdatePostingSelectedColumnsCommand>
        {
            /// <summary>
            /// Defines the _context.
            /// </summary>
            private readonly CockpitDbContext _context = dbContext;

            private readonly IExecutionContextAccessor _currentUserService = currentUserService;

            /// <summary>
            /// The Handle.
            /// </summary>
            /// <param name="request">The request<see cref="UpdatePostingSelectedColumnsCommand"/>.</param>
            /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/>.</param>
            /// <returns>The <see cref="Task"/>.</returns>
            public async Task Handle(UpdatePostingSelectedColumnsCommand request, CancellationToken cancellationToken)
            {
                // Read once: the same id filters the stored rows and is stamped on every new row.
                var userId = _currentUserService.UserId;

                // The loaded rows are tracked, so later flag changes and removals act on these
                // same instances.
                var DBPostingColumns = await _context.PostingColumns.Where(w => w.UserId == userId)
                .ToListAsync();

                // No stored rows means a first save for this user, so every requested column
                // becomes a new row.
                if (!DBPostingColumns.Any())
                {
                    DBPostingColumns.AddRange(
                    request.SelectedColumns.SelectedColumns.Select(s =>
                    new PostingColumn
                    {
                        UserId = userId!,
                        NameId = s.SelectedNameId,
                        IsSelected = s.IsSelected
                    }).ToList());

                    // Only marks the rows as Added.
                    await _context.PostingColumns.AddRangeAsync(DBPostingColumns, cancellationToken);
                }
                else
                {
                    // new columns
                    var newSelectedColumn = new List<PostingSelectedColumnsDto>();

                    // and delete columns
                    var removedColumns = new List<PostingColumn>();

                    // Compares request against stored rows by name id. Example: stored A,B and
                    // requested B,C gives C as new and A as removed. With an empty request list
                    // this loop never runs, so nothing is marked for removal.
                    foreach (var selectedcolumn in request.SelectedColumns.SelectedColumns)
                    {
                        foreach (var postingColumn in DBPostingColumns)
                        {
                            // The inner loop repeats per stored row, so this guard lets a
                            // requested column enter the new list at most once.
                            if (!newSelectedColumn.Any(a => a.SelectedNameId == selectedcolumn.SelectedNameId))
                            {
                                if (!DBPostingColumns.Any(a => a.NameId == selectedcolumn.SelectedNameId))
                                {
                                    newSelectedColumn.Add(selectedcolumn);
                                }
                            }

                            // The same stored row is seen again on each outer pass; this guard
                            // adds it to the removals only once.
                            if (!removedColumns.Any(a => a.NameId == postingColumn.NameId))
                            {
                                if (!request.SelectedColumns.SelectedColumns.Any(a => a.SelectedNameId == postingColumn.NameId))
                                {
                                    removedColumns.Add(postingColumn);
                                }
                            }
                        }
                    }

                    // to update the selected column
                    foreach (var postingColumn in DBPostingColumns)
                        postingColumn.IsSelected = request.SelectedColumns.SelectedColumns.FirstOrDefault(a => a.SelectedNameId == postingColumn.NameId)?.IsSelected ?? postingColumn.IsSelected;
                    // Each stored row takes IsSelected from the request entry with its name id, or
                    // keeps its value when none matches. All loaded rows are marked Modified here,
                    // including ones removed below.
                    _context.PostingColumns.UpdateRange(DBPostingColumns);
                    // to add the new column
                    if (newSelectedColumn.Any())
                    {
                        // Clearing the list does not detach the stored rows; UpdateRange has
                        // already attached them, so the list is reused for the new rows.
                        DBPostingColumns.Clear();
                        DBPostingColumns.AddRange(
                        newSelectedColumn.Select(s =>
                        new PostingColumn
                        {
                            UserId = userId!,
                            NameId = s.SelectedNameId,
                            IsSelected = s.IsSelected
                        }).ToList());

                        // Adds only the columns that had no stored row.
                        await _context.PostingColumns.AddRangeAsync(DBPostingColumns, cancellationToken);
                    }
                    // to delete removed columns
                    {
                        // Runs after UpdateRange, so these rows end up Deleted rather than
                        // Modified.
                        _context.PostingColumns.RemoveRange(removedColumns);
                    }
                }
            }
        }
    }
}
