using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;

namespace Obbenix.Fa.Tenants.Application.Infrastructure.Persistence;

/// <summary>
/// The module's tables in the master database, schema "tenants".
/// </summary>
public class TenantsDbContext(DbContextOptions<TenantsDbContext> options) : DbContext(options)
{
    public DbSet<OutboxMessage> OutboxMessages => Set<OutboxMessage>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OutboxMessage>(builder =>
        {
            builder.ToTable("OutboxMessages", SchemaInfo.Schema);
            builder.HasKey(x => x.Id);
            // The event's own Id is the key, so the same event is never queued twice.
            builder.Property(x => x.Id).ValueGeneratedNever();
        });
    }
}
