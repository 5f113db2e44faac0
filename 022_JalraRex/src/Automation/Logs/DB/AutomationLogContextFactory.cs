using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using RenvaVex.DB;

namespace JalraRex.Automation.Logs.DB
{
    /// <summary>
    /// Represents the factory class for creating instances of the <see cref="AutomationLogContext"/> class.
    /// This class is used by "dotnet ef" and "Package Manager Console".
    /// </summary>
    public class AutomationLogContextFactory : IDesignTimeDbContextFactory<AutomationLogContext>
    {
        /// <summary>
        /// The design-time tools call this instead of the application's DI setup, so only the
        /// provider is chosen here and the connection comes from elsewhere.
        /// </summary>
        public AutomationLogContext CreateDbContext(string[] args)
        {
            var builder = new DbContextOptionsBuilder<AutomationLogContext>();

            // No connection string is given, so this context can build migrations but cannot reach
            // a database until one is supplied.
            builder.UseSqlServer();
            // Parameter values show up in the design-time logs.
            builder.EnableSensitiveDataLogging(true);

            return new AutomationLogContext(builder.Options);
        }
    }
}
