/*
 * Defines three byte quality levels as constants, from Low at 1 to High at 3.
 */
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions {
internal abstract class QualityLevels {
	public const byte Low = 1;
	public const byte Medium = 2;
	public const byte High = 3;
protected QualityLevels() { } // empty initializer
}
}
