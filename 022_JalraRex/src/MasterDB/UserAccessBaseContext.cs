/*
 * Defines the Entity Framework Core context for user accounts, groups, license data and outbox
 * messages in the users schema, plus a design-time factory that tooling uses to build it for SQL
 * Server.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using IxtaVik;

namespace JalraRex.MasterDB
{
	/// <summary>
	/// Database context for managing user access data in the master database.
	/// </summary>
	public class UserAccessContext : DbContext
	{
		public UserAccessContext(DbContextOptions<UserAccessContext> options) : base(options) { }
		public DbSet<UserAccount> UserAccount { get; set; } = null!;
		public DbSet<UserGroup> UserGroup { get; set; } = null!;
		public DbSet<LicenseData> LicenseData { get; set; } = null!;
		public DbSet<MasterOutboxMessage> MasterOutbox { get; set; } = null!;

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// Entities without their own table mapping fall into the users schema.
			modelBuilder.HasDefaultSchema("users");
			modelBuilder.Entity<MasterOutboxMessage>(b =>
			{
				b.ToTable("MasterOutbox", "users");
				b.HasKey(x => x.Id);
				// Outbox ids are set by the caller, so the database must not generate them.
				b.Property(x => x.Id).ValueGeneratedNever();
			});
		}
	}

	public class UserAccessContextFactory : IDesignTimeDbContextFactory<UserAccessContext>
	{
		public UserAccessContext CreateDbContext(string[] args)
		{
			var optionsBuilder = new DbContextOptionsBuilder<UserAccessContext>();
			optionsBuilder.UseSqlServer();
			optionsBuilder.EnableSensitiveDataLogging(true);
			return new UserAccessContext(optionsBuilder.Options);
		}
	}
}
