/*
 * Supplies EF Core design-time tools, such as migrations, with a TenantReportingDbContext
 * configured for SQL Server but given no connection string.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

public class TenantReportingContextFactory : IDesignTimeDbContextFactory<TenantReportingDbContext>
{
    public TenantReportingDbContext CreateDbContext(string[] args)
    {
        var optionsBuilder = new DbContextOptionsBuilder<TenantReportingDbContext>();
        optionsBuilder.UseSqlServer();
        // Sensitive data logging lets logged SQL include parameter values.
        optionsBuilder.EnableSensitiveDataLogging();

        return new TenantReportingDbContext(optionsBuilder.Options);
    }
}
