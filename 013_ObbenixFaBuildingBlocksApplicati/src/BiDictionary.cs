namespace Obbenix.Fa.BuildingBlocks.Application;

/// <summary>
/// A one-to-one map that can be read from either side.
/// </summary>
public class BiDictionary<TFirst, TSecond>
    where TFirst : notnull
    where TSecond : notnull
{
    private readonly Dictionary<TFirst, TSecond> _byFirst = new();
    private readonly Dictionary<TSecond, TFirst> _bySecond = new();

    /// <summary>
    /// Throws ArgumentException when either value is already mapped, leaving both sides unchanged.
    /// </summary>
    public void Add(TFirst first, TSecond second)
    {
        if (_byFirst.ContainsKey(first) || _bySecond.ContainsKey(second))
        {
            throw new ArgumentException($"Duplicate entry: {first} / {second}");
        }

        _byFirst.Add(first, second);
        _bySecond.Add(second, first);
    }

    public bool TryGetByFirst(TFirst first, out TSecond second) => _byFirst.TryGetValue(first, out second!);

    public bool TryGetBySecond(TSecond second, out TFirst first) => _bySecond.TryGetValue(second, out first!);
}
