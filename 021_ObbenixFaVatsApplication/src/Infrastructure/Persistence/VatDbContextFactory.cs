/*
 * Creates runtime VatDbContext instances for a SQL Server connection string and runs
 * database-level checks against the master database. Create can first ask master whether the
 * database exists, and returns null when it does not. Otherwise it builds options with retries, a
 * command timeout and migration settings. EnsureRowVersioningAsync turns on read-committed
 * snapshot isolation once and only logs a warning when that fails.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

internal static class VatDbContextFactory
{
    private const int ROW_VERSIONING_TIMEOUT_SEC = 30;

    public static VatDbContext? Create(string connectionString, bool checkDatabaseExists = false)
    {
        // DatabaseExists answers true when its own query fails, so null here means master was
        // reached and listed no database of that name.
        if (checkDatabaseExists && !DatabaseExists(connectionString))
            return null;

        DbContextOptionsBuilder<VatDbContext> optionsBuilder = new();

        optionsBuilder.UseSqlServer(connectionString, b =>
        {
            // errorNumbersToAdd is null, so only the error numbers the SQL Server provider already
            // treats as transient are retried.
            b.EnableRetryOnFailure(maxRetryCount: BuildingBlocks.Application.Const.SQL_MAX_RETRY_COUNT, maxRetryDelay: BuildingBlocks.Application.Const.SQL_MAX_RETRY_DELAY, errorNumbersToAdd: null);
            // Timeout in seconds for each command issued through this context.
            b.CommandTimeout(60);
            b.MigrationsAssembly(typeof(VatDbContext).Assembly.FullName);
            // The migration history table lives in the vat schema instead of the default schema.
            b.MigrationsHistoryTable("__EFMigrationsHistory", schema: "vat");
        });

        return new VatDbContext(optionsBuilder.Options);
    }

    /// <summary>
    ///     Enables READ_COMMITTED_SNAPSHOT on the database of the connection string if it is not yet on. Readers then get a
    ///     consistent snapshot without taking shared locks. The statement needs exclusive access to the database; if it
    ///     fails, a warning is logged and the error is ignored.
    /// </summary>
    public static async Task EnsureRowVersioningAsync(string connectionString, ILogger logger, CancellationToken cancellationToken)
    {
        SqlConnectionStringBuilder builder = new(connectionString);
        string databaseName = builder.InitialCatalog;
        // Without a database name in the connection string there is nothing to alter, so the
        // method returns without logging.
        if (string.IsNullOrWhiteSpace(databaseName))
            return;

        // READ_COMMITTED_SNAPSHOT cannot be changed while the target database is in use, so run the statement against master.
        builder.InitialCatalog = "master";

        try
        {
            await using SqlConnection connection = new(builder.ConnectionString);
            await connection.OpenAsync(cancellationToken);

            await using (SqlCommand readCommand = connection.CreateCommand())
            {
                readCommand.CommandText = "SELECT is_read_committed_snapshot_on FROM sys.databases WHERE name = @name";
                readCommand.Parameters.AddWithValue("@name", databaseName);
                object? snapshotIsOn = await readCommand.ExecuteScalarAsync(cancellationToken);
                // The bit column arrives as a bool. A null result, when no database row matches,
                // also falls through to the ALTER.
                if (snapshotIsOn is true)
                    return;
            }

            await using SqlCommand alterCommand = connection.CreateCommand();
            alterCommand.CommandTimeout = ROW_VERSIONING_TIMEOUT_SEC;
            // A database name cannot be passed as a parameter to ALTER DATABASE, so it is
            // bracket-quoted; for example a]b becomes [a]]b].
            alterCommand.CommandText = $"ALTER DATABASE {Quote(databaseName)} SET READ_COMMITTED_SNAPSHOT ON";
            await alterCommand.ExecuteNonQueryAsync(cancellationToken);
            logger.LogInformation("Enabled READ_COMMITTED_SNAPSHOT on {Database}", databaseName);
        }
        catch (Exception ex)
        {
            // Any failure, including cancellation, is logged as a warning and swallowed, so the
            // caller continues.
            logger.LogWarning(ex,
                "Could not enable READ_COMMITTED_SNAPSHOT on {Database}; it needs exclusive access to the database. Readers and the posting sync will keep blocking each other until it is set during a maintenance window.",
                databaseName);
        }
    }

    private static string Quote(string identifier) => "[" + identifier.Replace("]", "]]") + "]";

    private static bool DatabaseExists(string connectionString)
    {
        try
        {
            SqlConnectionStringBuilder builder = new(connectionString);
            string databaseName = builder.InitialCatalog;
            builder.InitialCatalog = "master";

            using SqlConnection connection = new(builder.ConnectionString);
            connection.Open();

            using SqlCommand command = new("SELECT COUNT(*) FROM sys.databases WHERE name = @databaseName", connection);
            command.Parameters.AddWithValue("@databaseName", databaseName);

            // COUNT(*) returns an int, so the unboxing cast matches; any count above zero means
            // the database exists.
            return (int)command.ExecuteScalar() > 0;
        }
        catch
        {
            return true;
        }
    }
}
