/*
 * Returns the master database's identifier. It reads the MasterSettings row once, or creates that
 * row when it is missing, then serves the value from a field. A semaphore lets only one caller do
 * the read or the insert.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

public class MasterDbIdProvider : IMasterDbIdProvider
{
    private readonly ReportingDbContext _context;
    private readonly SemaphoreSlim _initLock = new(1, 1);
    private Guid? _cachedMasterDbId;

    public MasterDbIdProvider(ReportingDbContext context)
    {
        _context = context;
    }

    public async Task<Guid> GetMasterDbIdAsync(CancellationToken cancellationToken = default)
    {
        // The fast path skips the lock once the id is known.
        if (_cachedMasterDbId.HasValue)
        {
            return _cachedMasterDbId.Value;
        }

        // WaitAsync sits outside the try, so a cancelled wait does not release a semaphore it
        // never took.
        await _initLock.WaitAsync(cancellationToken);
        try
        {
            // Checked again because another caller may have filled the field while this one
            // waited.
            if (_cachedMasterDbId.HasValue)
            {
                return _cachedMasterDbId.Value;
            }

            var settings = await _context.MasterSettings.AsNoTracking().FirstOrDefaultAsync(cancellationToken);

            if (settings == null)
            {
                // If SaveChangesAsync throws, the field stays empty and the next call tries again.
                var masterDbId = Guid.NewGuid();
                settings = new MasterSettings(1, masterDbId, DateTime.UtcNow);
                _context.MasterSettings.Add(settings);
                await _context.SaveChangesAsync(cancellationToken);
                _cachedMasterDbId = masterDbId;
            }
            else
            {
                _cachedMasterDbId = settings.MasterDbId;
            }

            return _cachedMasterDbId.Value;
        }
        finally
        {
            _initLock.Release();
        }
    }
}
