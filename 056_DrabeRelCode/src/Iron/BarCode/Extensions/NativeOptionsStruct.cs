/*
 * Declares a value type of 64 fields that mixes uint, int, IntPtr and float, and whose
 * parameterless constructor sets every field to zero.
 */
using System;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// No StructLayout attribute is applied, so the C# default of sequential layout holds: fields
    /// sit in declaration order, and adding, removing, reordering or retyping any field moves the
    /// offset of every field after it.
    /// </summary>
    internal struct NativeOptionsStruct
    {
        /// <summary>
        /// A parameterless struct constructor runs for new NativeOptionsStruct() but not for
        /// default(NativeOptionsStruct) or for array elements; here both paths give the same
        /// all-zero value, so code may rely on either.
        /// </summary>
        public NativeOptionsStruct()
        {
            Field01 = 0;
            Field02 = 0;
            Field03 = 0;
            // new IntPtr() is the zero pointer, the same value as IntPtr.Zero.
            Field04 = new IntPtr();
            Field05 = 0;
            Field06 = new IntPtr();
            Field07 = 0;
            Field08 = new IntPtr();
            Field09 = 0;
            Field10 = new IntPtr();
            Field11 = 0;
            Field12 = new IntPtr();
            Field13 = 0;
            Field14 = new IntPtr();
            Field15 = 0;
            Field16 = 0;
            Field17 = 0;
            Field18 = new IntPtr();
            Field19 = 0;
            Field20 = 0;
            Field21 = 0;
            Field22 = 0;
            Field23 = 0.0f;
            Field24 = 0.0f;
            Field25 = 0.0f;
            Field26 = 0;
            Field27 = 0.0f;
            Field28 = 0.0f;
            Field29 = 0.0f;
            Field30 = 0.0f;
            Field31 = 0.0f;
            Field32 = 0.0f;
            Field33 = 0.0f;
            Field34 = 0;
            Field35 = new IntPtr();
            Field36 = 0;
            Field37 = new IntPtr();
            Field38 = 0;
            Field39 = new IntPtr();
            Field40 = 0;
            Field41 = new IntPtr();
            Field42 = 0;
            Field43 = new IntPtr();
            Field44 = 0;
            Field45 = new IntPtr();
            Field46 = 0;
            Field47 = new IntPtr();
            Field48 = 0;
            Field49 = new IntPtr();
            Field50 = 0;
            Field51 = new IntPtr();
            Field52 = 0;
            Field53 = new IntPtr();
            Field54 = 0;
            Field55 = new IntPtr();
            Field56 = 0;
            Field57 = new IntPtr();
            Field58 = 0;
            Field59 = 0;
            Field60 = 0;
            Field61 = new IntPtr();
            Field62 = 0;
            Field63 = 0;
            Field64 = 0;
        }

        /// <summary>
        /// IntPtr fields take 4 bytes in a 32-bit process and 8 in a 64-bit one, so the struct's
        /// size and the offsets after each pointer differ between the two.
        /// </summary>
        internal uint Field01;
        internal uint Field02;
        internal int Field03;
        internal IntPtr Field04;
        internal int Field05;
        internal IntPtr Field06;
        internal int Field07;
        internal IntPtr Field08;
        internal int Field09;
        internal IntPtr Field10;
        internal int Field11;
        internal IntPtr Field12;
        internal int Field13;
        internal IntPtr Field14;
        internal int Field15;
        internal int Field16;
        internal int Field17;
        internal IntPtr Field18;
        internal int Field19;
        internal int Field20;
        internal int Field21;
        internal int Field22;
        /// <summary>
        /// The run of floats from Field23 to Field33 is broken by the int Field26, so that int must
        /// stay in its place when this run is edited.
        /// </summary>
        internal float Field23;
        internal float Field24;
        internal float Field25;
        internal int Field26;
        internal float Field27;
        internal float Field28;
        internal float Field29;
        internal float Field30;
        internal float Field31;
        internal float Field32;
        internal float Field33;
        internal int Field34;
        internal IntPtr Field35;
        internal int Field36;
        internal IntPtr Field37;
        internal int Field38;
        internal IntPtr Field39;
        internal int Field40;
        internal IntPtr Field41;
        internal int Field42;
        internal IntPtr Field43;
        internal int Field44;
        internal IntPtr Field45;
        internal int Field46;
        internal IntPtr Field47;
        internal int Field48;
        internal IntPtr Field49;
        internal int Field50;
        internal IntPtr Field51;
        internal int Field52;
        internal IntPtr Field53;
        internal int Field54;
        internal IntPtr Field55;
        internal int Field56;
        internal IntPtr Field57;
        internal int Field58;
        internal int Field59;
        internal int Field60;
        /// <summary>
        /// Field61 is the last pointer; the three ints after it end the struct.
        /// </summary>
        internal IntPtr Field61;
        internal int Field62;
        internal int Field63;
        internal int Field64;
    }
}
