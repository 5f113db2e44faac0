/*
 * Mutable holder pairing a header with four arrays, each sized by a wcrmye.sqfrgc call when an
 * instance is constructed.
 */
using System.Linq.Expressions;
namespace DrabeRelCode.Extensions
{
internal sealed class CodewordBlock{
  public wcrivn Header;
  public int[] DataCodewords = new int[wcrmye.sqfrgc(96)];
  public int[] DataBlock = new int[wcrmye.sqfrgc(98)];
  public int[] ErrorWords = new int[wcrmye.sqfrgc(17)];
  public byte[] ErrorBytes = new byte[wcrmye.sqfrgc(17)];
}
}
