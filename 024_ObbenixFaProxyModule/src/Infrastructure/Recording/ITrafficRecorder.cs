/*
 * Receives HTTP and legacy traffic entries, and reports whether recording is currently on.
 */
using System;

namespace Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

public interface ITrafficRecorder
{
    bool IsRecording { get; }

    void Record(HttpTrafficEntry entry, TimeSpan? duration = null);

    void Record(LegacyTrafficEntry entry);
}
