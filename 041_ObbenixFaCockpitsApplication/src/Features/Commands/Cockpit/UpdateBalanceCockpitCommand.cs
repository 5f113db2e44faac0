namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit
{
    using FluentValidation;
    using Mapster;
    using MediatR;
    using Microsoft.EntityFrameworkCore;

    using Contracts;
    using Domain.Entities;
    using Infrastructure.Persistence;
    using Microsoft.Extensions.Localization;

    using System.Text.Json;

    using Utilities.Exceptions;
    using Utilities.Localization;

    /// <summary>
    /// Defines the <see cref="UpdateBalanceCockpitCommand" />.
    /// </summary>
    public sealed record UpdateBalanceCockpitCommand
      : ICommandRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateBalanceCockpitCommand"/> class.
        /// </summary>
        /// <param name="Cockpit">The Cockpit<see cref="BalanceCockpitDto"/>.</param>
        public UpdateBalanceCockpitCommand(BalanceCockpitDto Cockpit)
        {
            this.Cockpit = Cockpit;
        }

        /// <summary>
        /// Gets the Cockpit.
        /// </summary>
        public BalanceCockpitDto Cockpit { get; init; }
    }

    /// <summary>
    /// Defines the <see cref="UpdateBalanceCockpitCommandValidator" />.
    /// </summary>
    public class UpdateBalanceCockpitCommandValidator
      : AbstractValidator<UpdateBalanceCockpitCommand>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateBalanceCockpitCommandValidator"/> class.
        /// </summary>
        /// <param name="localizer">The localizer<see cref="IStringLocalizer{UpdateBalanceCockpitCommandValidator}"/>.</param>
        public UpdateBalanceCockpitCommandValidator(IStringLocalizer<UpdateBalanceCockpitCommandValidator> localizer) : base()
        {
            // NotNull rejects a missing cockpit. FluentValidation does not run the nested
            // validator on a null value.
            RuleFor(v => v.Cockpit)
                .NotNull()
                .WithMessage(x => localizer["Cockpit data is required."]);

            RuleFor(x => x.Cockpit)
                 .SetValidator(new UpdateBalanceCockpitValidator(localizer));
        }
    }

    /// <summary>
    /// Defines the <see cref="UpdateBalanceCockpitValidator" />.
    /// </summary>
    public class UpdateBalanceCockpitValidator : AbstractValidator<BalanceCockpitDto>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateBalanceCockpitValidator"/> class.
        /// </summary>
        /// <param name="localizer">The localizer<see cref="IStringLocalizer{UpdateBalanceCockpitCommandValidator}"/>.</param>
        public UpdateBalanceCockpitValidator(IStringLocalizer<UpdateBalanceCockpitCommandValidator> localizer) : base()
        {
            RuleFor(v => v.Id).NotNull().WithMessage(x => localizer["Id is required."]);
            RuleFor(v => v.CategoryId).NotNull().WithMessage(x => localizer["CategoryId is required."]);
            RuleFor(v => v.TenantId).NotNull().WithMessage(x => localizer["TenantId is required."]);
            // Title is checked by the shared localized-string validator. SubTitle and Description
            // have no rule here.
            RuleFor(v => v.Title).SetValidator(new LocalizedStringValidator<UpdateBalanceCockpitCommandValidator>(localizer));
        }
    }

    /// <summary>
    /// Defines the <see cref="UpdateBalanceCockpitCommandHandler" />.
    /// </summary>
    /// <remarks>
    /// Initializes a new instance of the <see cref="UpdateBalanceCockpitCommandHandler"/> class.
    /// </remarks>
    public class UpdateBalanceCockpitCommandHandler(CockpitDbContext dbContext) : IRequestHandler<UpdateBalanceCockpitCommand>
    {
        #region Fields

        /// <summary>
        /// Defines the _context.
        /// </summary>
        private CockpitDbContext _context = dbContext;

        #endregion Fields

        #region Methods

        /// <summary>
        /// The Handle.
        /// </summary>
        /// <param name="request">The request<see cref="UpdateBalanceCockpitCommand"/>.</param>
        /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/>.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task Handle(UpdateBalanceCockpitCommand request, CancellationToken cancellationToken)
        {
            var cockpit = request.Cockpit;
            // Custom columns are mapped to fresh entity instances from the request DTOs.
            var customColumns = request.Cockpit.CustomColumns.Adapt<List<CustomColumn>>();

            // The entity is loaded tracked, so the assignments below are picked up on save. A
            // missing id throws EntityNotFoundException, and the message carries the requested id.
            var original = await _context.BalanceCockpits.FirstOrDefaultAsync(x => x.Id == request.Cockpit.Id, cancellationToken)
                ?? throw new EntityNotFoundException($"Can't find cockpit with id {request.Cockpit.Id}");

            // Every field below is overwritten from the request, so a value the caller leaves out
            // replaces the stored one instead of keeping it.
            original.Title = Utilities.Localization.LocalizedString.Of(cockpit.Title);
            original.SubTitle = Utilities.Localization.LocalizedString.Of(cockpit.SubTitle);
            original.Description = Utilities.Localization.LocalizedString.Of(cockpit.Description);
            original.CategoryId = cockpit.CategoryId;
            original.IsAutoSaveEnabled = cockpit.IsAutoSaveEnabled;
            original.ShowZeroBalanceAccounts = cockpit.ShowZeroBalanceAccounts;
            original.ChartOfAccountId = cockpit.ChartOfAccountId;
            original.AccountAreasIds = cockpit.AccountAreasIds;
            original.AccountsIds = cockpit.AccountsIds;
            // Replaces the whole collection with the newly mapped columns instead of merging them
            // with the existing ones.
            original.CustomColumns = customColumns;

            // Marks the whole entity as modified. The write happens only when the context is
            // saved.
            _context.BalanceCockpits.Update(original);
        }

        #endregion Methods
    }
}
