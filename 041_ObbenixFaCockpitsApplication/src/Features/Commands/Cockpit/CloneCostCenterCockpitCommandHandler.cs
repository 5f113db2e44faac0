namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit
{
    using MediatR;
    using Microsoft.EntityFrameworkCore;
    using Domain;
    using Domain.Entities;
    using Infrastructure.Persistence;

    using Utilities.Inspectors;

    /// <summary>
    /// Clone a cost center cockpit.
    /// </summary>
    /// <remarks>Initializes a new instance of the <see cref="CloneCostCenterCockpitCommandHandler"/> class.</remarks>
    /// <param name="dbContext">The dbContext<see cref="CockpitDbContext"/>.</param>
    public class CloneCostCenterCockpitCommandHandler(CockpitDbContext dbContext) : IRequestHandler<CloneCostCenterCockpitCommand, Guid>
    {
        /// <summary>
        /// Defines the _context.
        /// </summary>
        private CockpitDbContext _context = dbContext;

        /// <summary>
        /// The Handle.
        /// </summary>
        /// <param name="request">The request<see cref="CloneCostCenterCockpitCommand"/>.</param>
        /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/>.</param>
        /// <returns>The <see cref="Task{Guid}"/>.</returns>
        public async Task<Guid> Handle(CloneCostCenterCockpitCommand request, CancellationToken cancellationToken)
        {
            // AsNoTracking keeps the loaded source out of the change tracker, so the context
            // tracks only the clone that is added below.
            var cockpit_source = _context.CostCenterCockpits.AsNoTracking().FirstOrDefault(x => x.Id == request.Id);

            // Throws when no cost-center cockpit has the requested id, so Clone is never called on
            // null.
            Throw.IfEntityNull(cockpit_source);

            var cloned_cockpit = cockpit_source.Clone();

            var new_cockpit = await _context.CostCenterCockpits.AddAsync(cloned_cockpit, cancellationToken);

            // The id is read from the added entry. Nothing is written until the context is saved.
            return new_cockpit.Entity.Id;
        }
    }
}
