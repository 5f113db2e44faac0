namespace Obbenix.Fa.BuildingBlocks.Presets.Logger;

/// <summary>
/// The log category of the attachments API: its controller logs through ILogger&lt;ObbenixLogger&gt;.
/// </summary>
public sealed class ObbenixLogger;
