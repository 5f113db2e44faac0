/*
 * Entity Framework Core context for the cockpit schema that stamps audit data before each save and
 * turns duplicate-key failures into a concurrency exception. Both save overloads first give added
 * auditable entities a created stamp. They then give an updated stamp to each auditable entity
 * whose own state, or whose reachable navigation graph, is not Unchanged, and then call the base
 * save. Stamping needs the execution context accessor, so a context built with the options-only
 * constructor saves without stamps. The change check walks collection and reference navigations
 * recursively and shares one visited set per walk.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Reflection;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Abstractions;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence
{
    public class CockpitDbContext : DbContext
    {
        /// <summary>
        /// SQL Server error numbers for a duplicate key in a unique index (2601) and in a unique
        /// constraint (2627); CheckForConcurrentException maps both to
        /// EntityConcurrentAccessException.
        /// </summary>
        private const int SqlServerViolationOfUniqueIndex = 2601;
        private const int SqlServerViolationOfUniqueConstraint = 2627;
        private readonly IExecutionContextAccessor? _currentUserService;
        /// <summary>
        /// Reference comparison keeps entities that override Equals apart, so cycle detection in
        /// IsChanged stops only on the very same instance.
        /// </summary>
        private readonly HashSet<object> _visitedEntities = new HashSet<object>(ReferenceEqualityComparer.Instance);

        public DbSet<Category> Categories { get; set; } = null!;
        public DbSet<Domain.Entities.Cockpit> Cockpits { get; set; } = null!;
        public DbSet<CustomColumn> CustomColumns { get; set; } = null!;
        public DbSet<BalanceCockpit> BalanceCockpits { get; set; } = null!;
        public DbSet<CostCenterCockpit> CostCenterCockpits { get; set; } = null!;
        public DbSet<UserCockpitFavouriteItem> CockpitFavouriteItems { get; set; } = null!;
        public DbSet<PostingColumn> PostingColumns { get; set; } = null!;
        public DbSet<PostingCheckpoint> PostingCheckpoints => Set<PostingCheckpoint>();
        public DbSet<Balance> Balances => Set<Balance>();
        public DbSet<DailyBalance> DailyBalances => Set<DailyBalance>();
        public DbSet<AnnualBalance> AnnualBalances => Set<AnnualBalance>();

        public CockpitDbContext(DbContextOptions<CockpitDbContext> options) : base(options)
        {
        }
        public CockpitDbContext(
            DbContextOptions<CockpitDbContext> options,
            IExecutionContextAccessor currentUserService)
            : base(options)
        {
            _currentUserService = currentUserService;
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            modelBuilder.HasDefaultSchema("cockpit");
            modelBuilder.ApplyConfigurationsFromAssembly(this.GetType().Assembly);
        }

        public override async Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
        {
            // Created stamps run before updated stamps. An Added entry also counts as changed in
            // IsChanged, so a new entity receives both stamps.
            TrackCreatedEntities();
            TrackUpdatedEntities();
            try
            {
                return await base.SaveChangesAsync(cancellationToken);
            }
            catch (Exception e)
            {
                // Throws the mapped exception for duplicate-key errors; for any other error it
                // returns, and the original exception is rethrown unchanged.
                CheckForConcurrentException(e);
                throw;
            }
        }

        public override int SaveChanges()
        {
            TrackCreatedEntities();
            TrackUpdatedEntities();
            try
            {
                return base.SaveChanges();
            }
            catch (Exception e)
            {
                CheckForConcurrentException(e);
                throw;
            }
        }

        private void TrackCreatedEntities()
        {
            foreach (var entity in ChangeTracker.Entries().Where(t => t.State == EntityState.Added).Select(t => t.Entity).ToArray())
            {
                if (entity is IAuditableEntity trackableEntity && _currentUserService != null)
                {
                    trackableEntity.TrackCreatedEntity(_currentUserService.UserId);
                }
            }
        }

        private void TrackUpdatedEntities()
        {
            foreach (var entry in ChangeTracker
                .Entries()
                .Where(x => x.Entity is IAuditableEntity)
                .ToArray())
            {
                // An auditable entity whose whole reachable graph is Unchanged keeps its existing
                // updated stamp.
                if (entry.Entity is IAuditableEntity entity && _currentUserService != null && IsChanged(entity))
                {
                    entity.TrackUpdatedEntity(_currentUserService.UserId);
                }
            }
        }

        private static void CheckForConcurrentException(Exception e)
        {
            switch (e)
            {
                case SqlException
                { Number: SqlServerViolationOfUniqueIndex or SqlServerViolationOfUniqueConstraint }:
                    throw new EntityConcurrentAccessException("More than one process is trying to change the same entity", e);
                // Unwraps one level per call, so a SqlException 2627 wrapped in a
                // DbUpdateException still becomes EntityConcurrentAccessException with the
                // SqlException as its inner exception. A null inner exception matches no case and
                // ends the check.
                case DbUpdateException u:
                    CheckForConcurrentException(u.InnerException);
                    break;
            }
        }

        private bool IsChanged<T>(T entity) where T : class
        {
            // The set is a field of the context, so it is cleared at the start of each top-level
            // walk.
            _visitedEntities.Clear();
            return IsChanged(entity, null);
        }

        /// <summary>
        /// Returns true as soon as this entity, a collection member or a reference target is not
        /// Unchanged. The parent is the entity the walk came from and is skipped, so the walk does
        /// not step straight back.
        /// </summary>
        private bool IsChanged<T>(T entity, T? parent) where T : class
        {
            var entry = Entry(entity);
            if (entry.State != EntityState.Unchanged) return true;
            // An entity that was already visited returns false, which ends cycles that run through
            // links other than the parent link.
            if (!_visitedEntities.Add(entity)) return false;

            var children = entry.Navigations
                .OfType<CollectionEntry>()
                .Where(entry => entry.CurrentValue != null)
                .SelectMany(entry => entry.CurrentValue!.Cast<object>())
                .Where(collectionObject => collectionObject != null)
                .Select(Entry)
                .Where(entry => entry.Entity != parent);

            var parents = entry.References
                .Select(entry => entry.TargetEntry)
                .Where(entry => entry != null && entry.Entity != parent);

            // Any stops at the first changed entry, and the recursion passes this entity as the
            // parent. For example, for an unchanged order with unchanged lines, each line is
            // checked and its reference back to the order is skipped.
            return children.Concat(parents)
                .Any(entry => entry.State != EntityState.Unchanged || IsChanged(entry.Entity, entity));
        }
    }
}
