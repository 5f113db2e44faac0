/*
 * Implements the update manager as a no-op: checking reports no new version (null) and updating
 * reports false, both with an empty message.
 */
using System;

namespace JalraRex.Services
{
    public class NullUpdateManagerService : IUpdateManagerService
    {
        public Version CheckUpdates(out string message)
        {
            message = string.Empty;
            return null;
        }

        public void Dispose()
        {
        }

        public bool Update(bool runSetup, out string message)
        {
            message = string.Empty;
            return false;
        }
    }
}
