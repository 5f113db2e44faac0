/*
 * Supplies a seeded hash object, 64-bit bit helpers and a class attribute. Hash128 takes its seed
 * from the caller or from random bytes read as a 32-bit integer, and ToGuid turns HashBytes into a
 * Guid. TypeReferenceAttribute stores either a Type or a type name, and DecodeConstant maps
 * integer keys to values computed from wcrmye.sqfrgc results.
 */
using System;
using wcrmye = DrabeRelCode.Extensions.wcrmye;
namespace DrabeRelCode.Extensions {
internal sealed partial class Hash128 {private uint seed;private ulong state0;private ulong state1;public Hash128() {System.Random random = new System.Random();byte[] buffer = new byte[wcrmye.sqfrgc(10)];random.NextBytes(buffer);seed = (uint) System.BitConverter.ToInt32(buffer, wcrmye.sqfrgc(3));}public Hash128(int seedValue) {seed = (uint) seedValue;}public System.Guid ToGuid() {return new System.Guid(HashBytes);}private static readonly ulong Multiplier1 = (ulong)wcrmye.sqfrgd(2);private static readonly ulong Multiplier2 = (ulong)wcrmye.sqfrgd(3);}
/// <summary>
/// RotateLeft masks both shift counts with the same sqfrgc value and ORs the two shifted halves
/// together. ReadUInt64 reads eight bytes at offset in machine byte order and throws if fewer
/// remain.
/// </summary>
internal static class BitHelper {public static ulong RotateLeft(ulong value, int count) {return value << (count & wcrmye.sqfrgc(196)) | value >> (wcrmye.sqfrgc(49) - count & wcrmye.sqfrgc(196));}public static ulong ReadUInt64(byte[] buffer, int offset) {return System.BitConverter.ToUInt64(buffer, offset);}}
/// <summary>
/// Each constructor sets at most one of DeclaredType or TypeName, and the parameterless one sets
/// neither. DecodeConstant adds the difference of two sqfrgc values to the key before switching on
/// it. Any key that matches no case returns ~v + v, which is -1 for every int v.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]internal sealed class TypeReferenceAttribute : System.Attribute {private System.Type referencedType;private string referencedTypeName;public System.Type DeclaredType {get {return referencedType;}}public string TypeName {get {return referencedTypeName;}}public TypeReferenceAttribute() {}public TypeReferenceAttribute(System.Type type) {referencedType = type;}public TypeReferenceAttribute(string typeName) {referencedTypeName = typeName;}public override int GetHashCode() {return base.GetHashCode();}internal static int DecodeConstant(int key) {int a = key;switch (a - -(wcrmye.sqfrgc(1242) - wcrmye.sqfrgc(1243))) {case 8:return ~(wcrmye.sqfrgc(158) >> wcrmye.sqfrgc(2));case 2:return (wcrmye.sqfrgc(1244) ^ wcrmye.sqfrgc(1245)) >> wcrmye.sqfrgc(47);case 0:return -~(wcrmye.sqfrgc(1246) >> wcrmye.sqfrgc(20)) >> wcrmye.sqfrgc(29);case 6:return (wcrmye.sqfrgc(1247) ^ wcrmye.sqfrgc(1248)) << wcrmye.sqfrgc(10) >> wcrmye.sqfrgc(29);case 7:return -wcrmye.sqfrgc(50) >> wcrmye.sqfrgc(2);case 5:return ~wcrmye.sqfrgc(1249) - wcrmye.sqfrgc(1250);case 4:return wcrmye.sqfrgc(1251) + wcrmye.sqfrgc(1252) >> wcrmye.sqfrgc(9);case 9:return - wcrmye.sqfrgc(1253) + wcrmye.sqfrgc(1254) - wcrmye.sqfrgc(1255) ^ wcrmye.sqfrgc(1256);default:return ~wcrmye.sqfrgc(1257) + wcrmye.sqfrgc(1257);}}}
}
