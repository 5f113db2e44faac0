/*
 * Groups three byte encoding codes, 0 through 2, as constants in an abstract class.
 */
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions {
internal abstract class EncodingCodes {
	public const byte Code0 = 0;
	public const byte Code1 = 1;
	public const byte Code2 = 2;
protected EncodingCodes() { } // empty initializer
}
}
