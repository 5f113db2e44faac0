namespace Obbenix.Fa.Vats.Domain.Read.Calculations;

/// <summary>
/// Rounds to the nearest 0.05 (5 Rappen), midpoints away from zero: 1.024 gives 1.00, 1.025 gives
/// 1.05.
/// </summary>
public static class SwissRounding
{
	public static decimal Round(decimal value) =>
		Math.Round(value * 20, 0, MidpointRounding.AwayFromZero) / 20;
}
