/*
 * Builds a new ObbenixContext on each GetContext call, wired to the SQL Server connection and
 * transaction that the injected accessor exposes. Every context it returns works inside the
 * caller's open transaction instead of starting its own.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Obbenix.Core.Infrastructure
{
    public class ObbenixContextProvider : IObbenixContextProvider
    {
        private readonly IDbContextAccessor _context;
        private readonly ILoggerFactory _loggerFactory;

        public ObbenixContextProvider(IDbContextAccessor context, ILoggerFactory loggerFactory)
        {
            _context = context;
            _loggerFactory = loggerFactory;
        }

        public ObbenixContext GetContext()
        {
            var optionsBuilder = new DbContextOptionsBuilder<ObbenixContext>();
            optionsBuilder.UseSqlServer(_context.Connection, o => o.UseCompatibilityLevel(100));

            var db = new ObbenixContext(optionsBuilder.Options);
            db.Database.UseTransaction(_context.Transaction);
            // 300 seconds gives each command up to five minutes before it times out.
            db.Database.SetCommandTimeout(TimeSpan.FromSeconds(300));

            return db;
        }
    }
}
