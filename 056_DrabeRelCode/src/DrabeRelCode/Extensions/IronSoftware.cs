/*
 * Copies and fills raw memory through pointers, and provides a Random whose calls are serialized
 * by a lock. On Windows the memory helpers call memcpy and memset as exported by ntdll. On other
 * platforms they loop in 4-byte words and then finish with single bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    static unsafe class NativeMemory
    {
        [DllImport("ntdll.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern byte* memcpy(byte* dest, byte* src, int count);
        [DllImport("ntdll.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern byte* memset(byte* dest, int fill, int count);
        /// <summary>
        /// The IntPtr overloads unwrap to the pointer versions and return the caller's dest.
        /// </summary>
        public static IntPtr CopyMemory(IntPtr dest, IntPtr src, int count) { CopyMemory((byte*)dest.ToPointer(), (byte*)src.ToPointer(), count); return dest; }
        public static byte* CopyMemory(byte* dest, byte* src, int count)
        {
            if (PlatformDetector.IsPlatform(Platform.Windows))
                return memcpy(dest, src, count);
            // A count of 10 splits into i = 2 word copies, which is 8 bytes, and rest = 2 trailing
            // bytes; a count of 0 copies nothing.
            int i = count >> 2;
            int rest = count & 3;
            uint* udest = (uint*)dest, usrc = (uint*)src;
            while (i-- != 0)
                *udest++ = *usrc++;
            byte* bdest = (byte*)udest, bsrc = (byte*)usrc;
            while (rest-- != 0)
                *bdest++ = *bsrc++;
            return dest;
        }
        public static IntPtr FillMemory(IntPtr dest, int fill, int count) { FillMemory((byte*)dest.ToPointer(), fill, count); return dest; }
        public static byte* FillMemory(byte* dest, int fill, int count)
        {
            if (PlatformDetector.IsPlatform(Platform.Windows))
                return memset(dest, fill, count);
            // Repeats the fill byte across a whole word, so fill 0xAB becomes 0xABABABAB for the
            // word loop, while fillByte covers the trailing bytes.
            uint fillUInt = (uint)(fill | (fill << 8) | (fill << 16) | (fill << 24));
            int i = count >> 2;
            int rest = count & 3;
            byte fillByte = (byte)fill;
            uint* udest = (uint*)dest;
            while (i-- != 0)
                *udest++ = fillUInt;
            byte* bdest = (byte*)udest;
            while (rest-- != 0)
                *bdest++ = fillByte;
            return dest;
        }
    }

    sealed class RandomThreadSafe : Random
    {
        /// <summary>
        /// Every override takes this one per-instance lock, so the base generator's state is
        /// advanced by only one of these calls at a time.
        /// </summary>
        private object Lock = new object();
        public RandomThreadSafe() : base() { }
        public RandomThreadSafe(int seed) : base(seed) { }
        public override int Next() { lock (Lock) return base.Next(); }
        public override int Next(int maxValue) { lock (Lock) return base.Next(maxValue); }
        public override int Next(int minValue, int maxValue) { lock (Lock) return base.Next(minValue, maxValue); }
        public override void NextBytes(byte[] buffer) { lock (Lock) base.NextBytes(buffer); }
        public override double NextDouble() { lock (Lock) return base.NextDouble(); }
    }
}
