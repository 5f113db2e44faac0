/*
 * Creates a runtime TenantReportingDbContext for a given connection string. It can first ask the
 * server's master database whether the target database exists, and returns null when it does not.
 * The context uses SQL Server with up to 5 retries and a 60-second command timeout. Its migrations
 * are kept in this assembly, with their history table in the tenant_reporting schema.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

internal static class TenantReportingDbContextFactory
{
    public static TenantReportingDbContext? Create(string connectionString, bool checkDatabaseExists = false)
    {
        // Callers passing true must handle a null result; with false no existence check is made.
        if (checkDatabaseExists && !DatabaseExists(connectionString))
        {
            return null;
        }

        var optionsBuilder = new DbContextOptionsBuilder<TenantReportingDbContext>();

        optionsBuilder.UseSqlServer(connectionString, b =>
        {
            b.EnableRetryOnFailure(5, Const.SQL_MAX_RETRY_DELAY, null);
            b.CommandTimeout(60);
            b.MigrationsAssembly(typeof(TenantReportingDbContext).Assembly.FullName);
            b.MigrationsHistoryTable("__EFMigrationsHistory", schema: "tenant_reporting");
        });

        return new TenantReportingDbContext(optionsBuilder.Options);
    }

    private static bool DatabaseExists(string connectionString)
    {
        // Any failure, including a malformed connection string, an unreachable server or missing
        // rights on master, falls through to the catch and reports the database as existing.
        try
        {
            var builder = new SqlConnectionStringBuilder(connectionString);
            string databaseName = builder.InitialCatalog;
            
            // Point to master to check for the database
            builder.InitialCatalog = "master";

            using var connection = new SqlConnection(builder.ConnectionString);
            connection.Open();
            
            using var command = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @databaseName", connection);
            command.Parameters.AddWithValue("@databaseName", databaseName);
            
            return (int)command.ExecuteScalar() > 0;
        }
        catch
        {
            return true; // Fail safe: assume it exists and let EF handle the actual connection error later if it doesn't
        }
    }
}
