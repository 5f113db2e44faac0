/*
 * Holds a fixed sequence of unsigned, signed, pointer-sized and float fields whose memory layout
 * follows their declaration order. The constructor gives every field a starting value: integer
 * fields from ConstantProvider.GetInt(1), float fields from ConstantProvider.GetFloat(0), and
 * pointer fields zero. Code that builds the struct with default(...) or as array elements skips
 * that constructor and gets all-zero fields instead.
 */
using System;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Sequential layout fixes each field's offset by declaration order plus alignment padding, so
    /// inserting, removing or reordering a field moves every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeDetectionParameters
    {
		#pragma warning disable CS0649				
				#pragma warning disable CS0414				
        internal uint UnsignedValue1;
        internal uint UnsignedValue2;
        internal int IntValue1;
        /// <summary>
        /// Pointer-sized fields make the layout depend on the process bitness. On a 64-bit process
        /// IntValue1 sits at offset 8 and Pointer1 is aligned up to 16, leaving 4 padding bytes; on
        /// a 32-bit process Pointer1 follows directly at 12.
        /// </summary>
        internal nint Pointer1;
        internal int IntValue2;
        internal nint Pointer2;
        internal int IntValue3;
        internal nint Pointer3;
        internal int IntValue4;
        internal nint Pointer4;
        internal int IntValue5;
        internal nint Pointer5;
        internal int IntValue6;
        internal nint Pointer6;
        internal int IntValue7;
        internal int IntValue8;
        internal int IntValue9;
        internal nint Pointer7;
        internal int IntValue10;
        internal int IntValue11;
        internal int IntValue12;
        internal int IntValue13;
        /// <summary>
        /// Float fields are 4 bytes, like the int fields, so a run of them adds no padding unless a
        /// pointer-sized field follows.
        /// </summary>
        internal float FloatValue1;
        internal float FloatValue2;
        internal float FloatValue3;
        internal int IntValue14;
        internal float FloatValue4;
        internal float FloatValue5;
        internal float FloatValue6;
        internal float FloatValue7;
        internal float FloatValue8;
        internal float FloatValue9;
        internal float FloatValue10;
        internal int IntValue15;
        internal nint Pointer8;
        internal int IntValue16;
        internal nint Pointer9;
        internal int IntValue17;
        internal nint Pointer10;
        internal int IntValue18;
        internal nint Pointer11;
        internal int IntValue19;
        internal nint Pointer12;
        internal int IntValue20;
        internal nint Pointer13;
        internal int IntValue21;
        internal nint Pointer14;
        internal int IntValue22;
        internal nint Pointer15;
        internal int IntValue23;
        internal nint Pointer16;
        internal int IntValue24;
        internal nint Pointer17;
        internal int IntValue25;
        internal nint Pointer18;
        internal int IntValue26;
        internal nint Pointer19;
        internal int IntValue27;
        internal int IntValue28;
        internal int IntValue29;
        internal nint Pointer20;
        internal int IntValue30;
        internal int IntValue31;
        internal int IntValue32;

        /// <summary>
        /// This parameterless struct constructor runs only on an explicit new call, not for default
        /// values.
        /// </summary>
        public NativeDetectionParameters()
        {
// The explicit int-to-uint cast is unchecked outside a checked context, so a negative result
// wraps; for example -1 would become 4294967295.
UnsignedValue1 = (uint)ConstantProvider.GetInt(1);
UnsignedValue2 = (uint)ConstantProvider.GetInt(1);
IntValue1 = ConstantProvider.GetInt(1);
// default(nint) is zero, so each pointer field starts as a null pointer until a caller assigns it.
Pointer1 = default(nint);
IntValue2 = ConstantProvider.GetInt(1);
Pointer2 = default(nint);
IntValue3 = ConstantProvider.GetInt(1);
Pointer3 = default(nint);
IntValue4 = ConstantProvider.GetInt(1);
Pointer4 = default(nint);
IntValue5 = ConstantProvider.GetInt(1);
Pointer5 = default(nint);
IntValue6 = ConstantProvider.GetInt(1);
Pointer6 = default(nint);
IntValue7 = ConstantProvider.GetInt(1);
IntValue8 = ConstantProvider.GetInt(1);
IntValue9 = ConstantProvider.GetInt(1);
Pointer7 = default(nint);
IntValue10 = ConstantProvider.GetInt(1);
IntValue11 = ConstantProvider.GetInt(1);
IntValue12 = ConstantProvider.GetInt(1);
IntValue13 = ConstantProvider.GetInt(1);
// Each float field gets its value from ConstantProvider.GetFloat(0), while the integer fields use
// GetInt(1).
FloatValue1 = ConstantProvider.GetFloat(0);
FloatValue2 = ConstantProvider.GetFloat(0);
FloatValue3 = ConstantProvider.GetFloat(0);
IntValue14 = ConstantProvider.GetInt(1);
FloatValue4 = ConstantProvider.GetFloat(0);
FloatValue5 = ConstantProvider.GetFloat(0);
FloatValue6 = ConstantProvider.GetFloat(0);
FloatValue7 = ConstantProvider.GetFloat(0);
FloatValue8 = ConstantProvider.GetFloat(0);
FloatValue9 = ConstantProvider.GetFloat(0);
FloatValue10 = ConstantProvider.GetFloat(0);
IntValue15 = ConstantProvider.GetInt(1);
Pointer8 = default(nint);
IntValue16 = ConstantProvider.GetInt(1);
Pointer9 = default(nint);
IntValue17 = ConstantProvider.GetInt(1);
Pointer10 = default(nint);
IntValue18 = ConstantProvider.GetInt(1);
Pointer11 = default(nint);
IntValue19 = ConstantProvider.GetInt(1);
Pointer12 = default(nint);
IntValue20 = ConstantProvider.GetInt(1);
Pointer13 = default(nint);
IntValue21 = ConstantProvider.GetInt(1);
Pointer14 = default(nint);
IntValue22 = ConstantProvider.GetInt(1);
Pointer15 = default(nint);
IntValue23 = ConstantProvider.GetInt(1);
Pointer16 = default(nint);
IntValue24 = ConstantProvider.GetInt(1);
Pointer17 = default(nint);
IntValue25 = ConstantProvider.GetInt(1);
Pointer18 = default(nint);
IntValue26 = ConstantProvider.GetInt(1);
Pointer19 = default(nint);
IntValue27 = ConstantProvider.GetInt(1);
IntValue28 = ConstantProvider.GetInt(1);
IntValue29 = ConstantProvider.GetInt(1);
Pointer20 = default(nint);
IntValue30 = ConstantProvider.GetInt(1);
IntValue31 = ConstantProvider.GetInt(1);
IntValue32 = ConstantProvider.GetInt(1);

        }
    }


}
