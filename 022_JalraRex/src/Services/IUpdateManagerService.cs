/*
 * Checking for and applying updates, each returning text through an out message, plus a factory
 * that creates the service.
 */
using System;

namespace JalraRex.Services
{
    public interface IUpdateManagerService : IDisposable
    {
        Version CheckUpdates(out string message);
        bool Update(bool runSetup, out string message);
    }

    public interface IUpdateManagerServiceFactory
    {
        IUpdateManagerService Create(bool downloadBothVersions);
    }
}
