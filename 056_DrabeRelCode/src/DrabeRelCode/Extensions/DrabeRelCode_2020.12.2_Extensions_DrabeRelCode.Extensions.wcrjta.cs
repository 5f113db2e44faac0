/*
 * Holds two byte result codes and IsAccepted, which decides acceptance by comparing the code with
 * values returned by wcrmye.sqfrgc.
 */
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions {
internal abstract class ResultCodes {
	public const byte First = 1;
	public const byte Second = 2;
	public static bool IsAccepted(byte code) {
		if (code >= wcrmye.sqfrgc(2)) {
			return (code > wcrmye.sqfrgc(9) ? 1 : 0) == wcrmye.sqfrgc(3);
		}
		// A code below wcrmye.sqfrgc(2) is accepted only when wcrmye.sqfrgc(3) is nonzero.
		return wcrmye.sqfrgc(3) != 0;
	}
protected ResultCodes() { } // empty initializer
}
}
