/*
 * Copies and fills raw memory given as pointers or IntPtr values. The IntPtr overloads convert to
 * byte pointers and forward to the pointer overloads. Those call memcpy or memset from ntdll.dll
 * when the check at their start holds, and otherwise run a managed loop that writes whole uint
 * words and then the trailing bytes. Every path returns the destination it was given.
 */
using System;
using System.Runtime.InteropServices;
using DrabeRelCode;

#nullable disable
namespace DrabeRelCode.Extensions;

internal static class UnsafeMemory
{
  [DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
  private static extern unsafe byte* NativeCopy(byte* destination, byte* source, int count);

  [DllImport("ntdll.dll", EntryPoint = "memset", CallingConvention = CallingConvention.Cdecl)]
  private static extern unsafe byte* NativeSet(byte* destination, int value, int count);

  public static unsafe IntPtr Copy(IntPtr destination, IntPtr source, int count)
  {
    UnsafeMemory.Copy((byte*) destination.ToPointer(), (byte*) source.ToPointer(), count);
    return destination;
  }

  /// <summary>
  /// Callers must pass a non-negative count and regions each valid for count bytes; memcpy is
  /// undefined when source and destination overlap.
  /// </summary>
  public static unsafe byte* Copy(byte* destination, byte* source, int count)
  {
    if (shyfqm.kyxbdu((shyfqn) shyhmb.dpdmfl(3)))
      return UnsafeMemory.NativeCopy(destination, source, count);
    // count is split into a number of uint-sized writes and a remainder of leftover bytes, handled
    // by the two loops below, with each pointer advancing by a fixed byte step per word.
    int words = count >> shyhmb.dpdmfl(9);
    int remaining = count & shyhmb.dpdmfl(20);
    uint* wordDestination = (uint*) destination;
    uint* wordSource = (uint*) source;
    for (; words != 0; words -= shyhmb.dpdmfl(2))
    {
      *wordDestination = *wordSource;
      wordDestination = (uint*) ((byte*) wordDestination + shyhmb.dpdmfl(10));
      wordSource = (uint*) ((byte*) wordSource + shyhmb.dpdmfl(10));
    }
    byte* byteDestination = (byte*) wordDestination;
    byte* byteSource = (byte*) wordSource;
    for (; remaining != 0; remaining -= shyhmb.dpdmfl(2))
    {
      *byteDestination = *byteSource;
      byteDestination += shyhmb.dpdmfl(2);
      byteSource += shyhmb.dpdmfl(2);
    }
    return destination;
  }

  public static unsafe IntPtr Set(IntPtr destination, int value, int count)
  {
    UnsafeMemory.Set((byte*) destination.ToPointer(), value, count);
    return destination;
  }

  public static unsafe byte* Set(byte* destination, int value, int count)
  {
    if (shyfqm.kyxbdu((shyfqn) shyhmb.dpdmfl(3)))
      return UnsafeMemory.NativeSet(destination, value, count);
    int words = count >> shyhmb.dpdmfl(9);
    int remaining = count & shyhmb.dpdmfl(20);
    uint* wordDestination = (uint*) destination;
    byte fillByte = (byte) value;
    // fillWord combines value with shifted copies of itself so one 32-bit store covers several
    // bytes, while the trailing loop stores only fillByte, the low byte of value.
    uint fillWord = (uint) (value | value << shyhmb.dpdmfl(4) | value << shyhmb.dpdmfl(74) | value << shyhmb.dpdmfl(4) << shyhmb.dpdmfl(74));
    for (; words != 0; words -= shyhmb.dpdmfl(2))
    {
      *wordDestination = fillWord;
      wordDestination = (uint*) ((byte*) wordDestination + shyhmb.dpdmfl(10));
    }
    byte* byteDestination = (byte*) wordDestination;
    for (; remaining != 0; remaining -= shyhmb.dpdmfl(2))
    {
      *byteDestination = fillByte;
      byteDestination += shyhmb.dpdmfl(2);
    }
    return destination;
  }
}
