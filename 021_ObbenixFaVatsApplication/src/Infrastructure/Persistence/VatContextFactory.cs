/*
 * Builds a VatDbContext for EF Core design-time tools such as migrations, selecting the SQL Server
 * provider without a connection string and with sensitive data logging on.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

public class VatContextFactory : IDesignTimeDbContextFactory<VatDbContext>
{
    public VatDbContext CreateDbContext(string[] args)
    {
       Microsoft.EntityFrameworkCore.DbContextOptionsBuilder<VatDbContext> optionsBuilder = new DbContextOptionsBuilder<VatDbContext>();
        optionsBuilder.UseSqlServer();
        optionsBuilder.EnableSensitiveDataLogging();
        return new VatDbContext(optionsBuilder.Options);
    }
}
