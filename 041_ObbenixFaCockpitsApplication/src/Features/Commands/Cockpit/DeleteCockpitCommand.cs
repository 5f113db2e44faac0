namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit
{
    using FluentValidation;
    using MediatR;
    using Microsoft.EntityFrameworkCore;
    using Contracts;
    using Domain;
    using Domain.Entities;
    using Infrastructure.Persistence;
    using Microsoft.Extensions.Localization;
    using Utilities.Inspectors;

    /// <summary>
    /// Defines the <see cref="DeleteCockpitCommand" />.
    /// </summary>
    public sealed record DeleteCockpitCommand
      : ICommandRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteCockpitCommand"/> class.
        /// </summary>
        /// <param name="Id">The Id<see cref="Guid"/>.</param>
        public DeleteCockpitCommand(Guid Id)
        {
            this.Id = Id;
        }

        /// <summary>
        /// Gets the Id.
        /// </summary>
        public Guid Id { get; init; }
    }

    /// <summary>
    /// Defines the <see cref="DeleteCockpitCommandValidator" />.
    /// </summary>
    public class DeleteCockpitCommandValidator
      : AbstractValidator<DeleteCockpitCommand>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteCockpitCommandValidator"/> class.
        /// </summary>
        /// <param name="localizer">The localizer<see cref="IStringLocalizer{DeleteCockpitCommandValidator}"/>.</param>
        public DeleteCockpitCommandValidator(IStringLocalizer<DeleteCockpitCommandValidator> localizer) : base()
        {
            // NotEmpty rejects Guid.Empty, so a command built with a default id fails validation.
            RuleFor(v => v.Id).NotEmpty().WithMessage(x => localizer["Id is required."]);
        }
    }

    /// <summary>
    /// Defines the <see cref="DeleteCockpitCommandHandler" />.
    /// </summary>
    /// <remarks>
    /// Initializes a new instance of the <see cref="DeleteCockpitCommandHandler"/> class.
    /// </remarks>
    public class DeleteCockpitCommandHandler(CockpitDbContext dbContext) : IRequestHandler<DeleteCockpitCommand>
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
        /// <param name="request">The request<see cref="DeleteCockpitCommand"/>.</param>
        /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/>.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task Handle(DeleteCockpitCommand request, CancellationToken cancellationToken)
        {
            // SingleOrDefaultAsync throws if more than one cockpit matches the id, rather than
            // silently picking one.
            var cockpit = await _context.Cockpits.SingleOrDefaultAsync(x => x.Id == request.Id, cancellationToken);

            if (cockpit == null)
            {
                // This is reached only when the lookup found nothing, and it reports the missing
                // cockpit instead of letting the IsDefault check dereference null.
                Throw.IfEntityNull(cockpit);
            }

            // The default cockpit must always remain, so the request is refused here, before
            // Remove is reached.
            if (cockpit.IsDefault)
            {
                Throw.Exception(new Exception("You can not delete the default cockpit"));
                // This return stops execution from falling through to Remove if the throw helper
                // ever returns.
                return;
            }

            // This only marks the cockpit as deleted. The row is removed when the context is
            // saved.
            _context.Remove(cockpit);
        }

        #endregion Methods
    }
}
