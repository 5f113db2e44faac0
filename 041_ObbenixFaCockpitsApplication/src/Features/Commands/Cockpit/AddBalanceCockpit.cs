/*
 * Checks and carries out a command that adds a balance cockpit. The command validator hands the
 * nested DTO to the DTO validator. The handler then prepares the custom columns and rewrites their
 * formulas. It rejects a title the current tenant already uses, builds the entity, stages it in
 * the context and returns its id. The tenant always comes from the execution context, not from the
 * DTO's TenantId.
 */
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using FluentValidation;
using MediatR;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Helpers;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Localization;
using Microsoft.EntityFrameworkCore;
using Mapster;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit
{
    /// <summary>
    /// The localizer is typed by the command validator, so both validators look up messages from
    /// one resource. NotNull only catches missing values; it lets a zero Guid through.
    /// </summary>
    public class AddBalanceCockpitValidator : AbstractValidator<BalanceCockpitDto>
    {
        public AddBalanceCockpitValidator(IStringLocalizer<AddBalanceCockpitCommandValidator> localizer)
        {
            RuleFor(v => v.Id)
             .NotNull().WithMessage(x => localizer["Id is required."]);

            RuleFor(v => v.CategoryId)
                .NotNull().WithMessage(x => localizer["CategoryId is required."]);

            RuleFor(v => v.TenantId)
                .NotNull().WithMessage(x => localizer["TenantId is required."]);

            RuleFor(v => v.Title).SetValidator(new LocalizedStringValidator<AddBalanceCockpitCommandValidator>(localizer));
        }
    }
    public class AddBalanceCockpitCommandHandler : IRequestHandler<AddBalanceCockpitCommand, Guid>
    {
        private CockpitDbContext _dbContext;
        private IExecutionContextAccessor _executionContextAccessor;
        public AddBalanceCockpitCommandHandler(CockpitDbContext dbContext, IExecutionContextAccessor executionContextAccessor)
        {
            _executionContextAccessor = executionContextAccessor;
            _dbContext = dbContext;
        }

        /// <summary>
        /// The columns must be prepared before the entity is created, because BalanceCockpit.Create
        /// receives the finished list.
        /// </summary>
        public async Task<Guid> Handle(AddBalanceCockpitCommand request, CancellationToken cancellationToken)
        {
            var tenantId = _executionContextAccessor.TenantId;

            var cockpitRequest = request.Cockpit;
            // Each column drops any Id sent in the request and is marked as not default. A column
            // without a ColumnId gets a new one.
            var customColumns = cockpitRequest.CustomColumns.Adapt<List<Domain.Entities.CustomColumn>>();
            customColumns.ForEach(x =>
            {
                x.Id = Guid.Empty;
                x.IsDefault = false;
                if (x.ColumnId == Guid.Empty)
                    x.ColumnId = Guid.NewGuid();
            });
            // This second pass runs only after every column has a ColumnId. That way, a formula
            // naming another column resolves to a real id. A null or empty formula is stored as an
            // empty string.
            customColumns.ForEach(x =>
            {
                if (x.ColumnType == ColumnTypes.Formula)
                    x.Formula = !string.IsNullOrEmpty(x.Formula)
                        ? ColumnFormulaMapper.ReplaceTitlesWithIds(x.Formula, ColumnFormulaMapper.MapToDto(customColumns))
                        : string.Empty;
            });
            // The duplicate check compares whole localized titles and only within the context
            // tenant. Two tenants may each have a cockpit called "Assets".
            var exists = await _dbContext.BalanceCockpits.AnyAsync(x => x.Title== LocalizedString.Of(cockpitRequest.Title) && x.TenantId == tenantId);

            Throw.IfTrue(exists, new AlreadyExistException("Cockpit already exists with the same Title"));

            var model = BalanceCockpit.Create(cockpitRequest.Id, LocalizedString.Of(cockpitRequest.Title),
                LocalizedString.Of(cockpitRequest.SubTitle),
                LocalizedString.Of(cockpitRequest.Description),
                cockpitRequest.IsDefault, cockpitRequest.CategoryId, tenantId,
                cockpitRequest.IsAutoSaveEnabled,
                cockpitRequest.ShowZeroBalanceAccounts,
                cockpitRequest.ChartOfAccountId, cockpitRequest.AccountAreasIds, cockpitRequest.AccountsIds, customColumns);
            // AddAsync only stages the entity, and its Id is read back from the tracked entry.
            var cockpit = await _dbContext.BalanceCockpits.AddAsync(model, cancellationToken);
            return cockpit.Entity.Id;
        }
    }

    public sealed record AddBalanceCockpitCommand(BalanceCockpitDto Cockpit) : ICommandRequest<Guid>, IBaseCommandRequest;

    public class AddBalanceCockpitCommandValidator : AbstractValidator<AddBalanceCockpitCommand>
    {
        public AddBalanceCockpitCommandValidator(IStringLocalizer<AddBalanceCockpitCommandValidator> localizer)
        {
            RuleFor(x => x.Cockpit)
                .SetValidator(new AddBalanceCockpitValidator(localizer));
        }
    }
}
