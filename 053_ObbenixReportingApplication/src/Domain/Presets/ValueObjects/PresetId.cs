/*
 * Value object wrapping the Guid that identifies a preset. The constructor is private, so
 * instances come from Of or from the shared Empty, which holds Guid.Empty.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Presets.ValueObjects;

public class PresetId : ValueObject
{
    public static PresetId Empty { get; } = new PresetId(Guid.Empty);

    public static PresetId Of(Guid value)
    {
        return new PresetId(value);
    }
    private PresetId(Guid value)
    {
        Value = value;
    }
    public Guid Value { get; }
}
