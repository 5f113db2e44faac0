/*
 * Named outcomes a recorded legacy frame can carry, with fixed numeric values.
 */
namespace Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

public enum LegacyFrameStatus
{
    Recorded = 0,

    Redacted = 1,

    Unsupported = 2,

    Oversized = 3,
}
