/*
 * Copies and fills raw memory through pointers, with no bounds checks, so callers must make sure
 * every region is valid for count bytes. When kytboi.iarosu returns true, the work goes to memcpy
 * or memset exported by ntdll.dll. Otherwise a managed loop writes uint-sized blocks, then single
 * bytes for the remainder. The IntPtr overloads unwrap to the pointer versions and return the
 * destination unchanged.
 */
using System;
using System.Runtime.InteropServices;
namespace DrabeRelCode.Extensions;
internal static class MemoryUtil
{
    [DllImport("ntdll.dll", CallingConvention=CallingConvention.Cdecl, EntryPoint="memcpy")]
    private unsafe static extern byte* NativeMemcpy(byte* destination, byte* source, int count);
    [DllImport("ntdll.dll", CallingConvention=CallingConvention.Cdecl, EntryPoint="memset")]
    private unsafe static extern byte* NativeMemset(byte* destination, int value, int count);
    public unsafe static IntPtr Copy(IntPtr destination, IntPtr source, int count)
    {
        Copy((byte*)destination.ToPointer(), (byte*)source.ToPointer(), count);
        return destination;
    }
    /// <summary>
    /// memcpy does not handle overlapping regions. The managed loop copies forward from the start.
    /// </summary>
    public unsafe static byte* Copy(byte* destination, byte* source, int count)
    {
        if (kytboi.iarosu((kytboj)kytdkl.bpqynq(3)))
        {
            return NativeMemcpy(destination, source, count);
        }
        // A shift and a mask of count split the work between the block loop and the byte tail.
        // Both loops run until their counter reaches zero.
        int blockCount = count >> kytdkl.bpqynq(9);
        int remainder = count & kytdkl.bpqynq(20);
        uint* targetBlock = (uint*)destination;
        uint* sourceBlock = (uint*)source;
        for (; blockCount != 0; blockCount -= kytdkl.bpqynq(2))
        {
            *targetBlock = *sourceBlock;
            // Pointers advance by a byte count taken from kytdkl, while each write stores one
            // uint.
            targetBlock = (uint*)((byte*)targetBlock + kytdkl.bpqynq(10));
            sourceBlock = (uint*)((byte*)sourceBlock + kytdkl.bpqynq(10));
        }
        byte* targetByte = (byte*)targetBlock;
        byte* sourceByte = (byte*)sourceBlock;
        for (; remainder != 0; remainder -= kytdkl.bpqynq(2))
        {
            *targetByte = *sourceByte;
            targetByte += kytdkl.bpqynq(2);
            sourceByte += kytdkl.bpqynq(2);
        }
        return destination;
    }
    public unsafe static IntPtr Fill(IntPtr destination, int value, int count)
    {
        Fill((byte*)destination.ToPointer(), value, count);
        return destination;
    }
    public unsafe static byte* Fill(byte* destination, int value, int count)
    {
        if (kytboi.iarosu((kytboj)kytdkl.bpqynq(3)))
        {
            return NativeMemset(destination, value, count);
        }
        int blockCount = count >> kytdkl.bpqynq(9);
        // value is repeated at several shifted positions, so a single uint write sets more than
        // one byte at once.
        uint blockValue = (uint)(value | value << kytdkl.bpqynq(4) | value << kytdkl.bpqynq(66) | value << kytdkl.bpqynq(4) << kytdkl.bpqynq(66));
        // The tail loop stores only the low 8 bits of value.
        byte byteValue = (byte)value;
        int remainder = count & kytdkl.bpqynq(20);
        uint* targetBlock = (uint*)destination;
        for (; blockCount != 0; blockCount -= kytdkl.bpqynq(2))
        {
            *targetBlock = blockValue;
            targetBlock = (uint*)((byte*)targetBlock + kytdkl.bpqynq(10));
        }
        byte* targetByte = (byte*)targetBlock;
        for (; remainder != 0; remainder -= kytdkl.bpqynq(2))
        {
            *targetByte = byteValue;
            targetByte += kytdkl.bpqynq(2);
        }
        return destination;
    }
}
