/*
 * Static gateway to a native barcode library. A NativeLibrary handed to SetLibrary is kept in one
 * static field that every wrapper shares, so SetLibrary has to run before any other call. Each
 * wrapper obtains a typed delegate through LoadFunction, using the name that orrbkm.jcomod returns
 * for its own key, invokes it with its arguments unchanged, and returns the native int status or
 * out values to the caller without inspecting them. The nested delegate types fix how each
 * argument is marshaled across the boundary.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using DrabeRelCode.Reader;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
	internal static class NativeBarcodeInterop
	{
		/// <summary>
		/// Delegate signatures for the native exports. Parameter order and types here decide how
		/// arguments are marshaled, so each must stay in step with its export.
		/// </summary>
		internal class Delegates
		{
			internal delegate void PointerIntAction(IntPtr pointer, int value);

			/// <summary>
			/// The StringBuilder is marshaled as a writable buffer that is copied back after the
			/// call. The native side sees only a pointer, so the capacity travels as a separate
			/// argument.
			/// </summary>
			internal delegate void StringBufferAction(StringBuilder buffer, int capacity);

			/// <summary>
			/// All four ints are passed by reference, so values written natively are visible to the
			/// caller afterward.
			/// </summary>
			internal delegate void FourIntRefAction(ref int value1, ref int value2, ref int value3, ref int value4);

			/// <summary>
			/// The text goes through StringMarshaler as a zero-terminated UTF-8 buffer that the
			/// marshaler frees with FreeHGlobal once the call returns.
			/// </summary>
			internal delegate int StringFunction([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(StringMarshaler))] string text);

			internal delegate int LogCallbackFunction(InteropLogEvent callback);

			/// <summary>
			/// Most image delegates share one prefix: an image pointer followed by four uint
			/// arguments. The native side returns a status and hands back a pointer through out.
			/// </summary>
			internal delegate int PrepareFunction(IntPtr image, uint arg1, uint arg2, uint arg3, uint arg4, out IntPtr result);

			internal delegate int ReadFunction(IntPtr image, uint arg1, uint arg2, uint arg3, uint arg4, IntPtr options, int option1, int option2, out IntPtr results, out int count, out float score, out IntPtr extra, bool flag1, bool flag2);

			/// <summary>
			/// Unlike ReadFunction, this hands back five separate result pointers plus a count,
			/// with no score.
			/// </summary>
			internal delegate int ReadDetailedFunction(IntPtr image, uint arg1, uint arg2, uint arg3, uint arg4, IntPtr options, int option1, int option2, out IntPtr results1, out IntPtr results2, out IntPtr results3, out IntPtr results4, out IntPtr results5, out int count, bool flag1, bool flag2);

			internal delegate int EncodeFunction(IntPtr data, int value1, int value2, int value3, bool flag, int value4, int value5, int value6, int value7, out IntPtr result, out int resultWidth, out int resultHeight);

			internal delegate int MeasureFunction(IntPtr data, int value1, bool flag, int value2, int value3, int value4, int value5, out int resultWidth, out int resultHeight);

			/// <summary>
			/// text1 and text2 carry no MarshalAs attribute, so they follow the default string
			/// marshaling rules, not StringMarshaler.
			/// </summary>
			internal delegate int TextOperationFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount, string text1, string text2, int value1, int value2, int value3, int value4);

			internal delegate int TextOperationExtendedFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount, string text1, string text2, int value1, int value2, int value3, int value4, int value5);

			/// <summary>
			/// FloatOperationA, B and C have identical signatures. Each wrapper pairs one of them
			/// with its own export name.
			/// </summary>
			internal delegate int FloatOperationAFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount);

			internal delegate int FloatOperationBFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount);

			internal delegate int FourIntOperationFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value1, int value2, int value3, int value4);

			internal delegate int FloatOperationCFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount);

			internal delegate int TwoIntFloatOperationFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value1, int value2, float amount);

			/// <summary>
			/// IntOperationA, B and C are likewise identical in shape and differ only in the export
			/// each is loaded for.
			/// </summary>
			internal delegate int IntOperationAFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value);

			internal delegate int IntTwoFloatOperationFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value, float amount1, float amount2);

			internal delegate int OperationFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4);

			internal delegate int IntOperationBFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value);

			internal delegate int IntOperationCFunction(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value);
		}

		/// <summary>
		/// Shared by all wrappers and null until SetLibrary runs. Any wrapper called before then
		/// fails when it dereferences this field.
		/// </summary>
		private static NativeLibrary nativeLibrary;

		/// <summary>
		/// Null is rejected with ArgumentNullException. A later call replaces the library for every
		/// subsequent wrapper call, and nothing synchronizes the write.
		/// </summary>
		public static void SetLibrary(NativeLibrary library)
		{
			if (library == null)
			{
				throw new ArgumentNullException(orrbkm.jcomod(43961), orrbkm.jcomod(43965));
			}
			nativeLibrary = library;
		}

		public static void CallPointerInt(IntPtr pointer, int value)
		{
			// Like every wrapper below, this resolves the function through LoadFunction on each
			// call, then invokes it directly.
			nativeLibrary.LoadFunction<Delegates.PointerIntAction>(orrbkm.jcomod(42083))(pointer, value);
		}

		public static void CallStringBuffer(StringBuilder buffer, int capacity)
		{
			nativeLibrary.LoadFunction<Delegates.StringBufferAction>(orrbkm.jcomod(42105))(buffer, capacity);
		}

		public static void CallFourIntRef(ref int value1, ref int value2, ref int value3, ref int value4)
		{
			nativeLibrary.LoadFunction<Delegates.FourIntRefAction>(orrbkm.jcomod(42102))(ref value1, ref value2, ref value3, ref value4);
		}

		public static int CallString(string text)
		{
			// The returned int is the native result, passed back untouched.
			return nativeLibrary.LoadFunction<Delegates.StringFunction>(orrbkm.jcomod(42050))(text);
		}

		/// <summary>
		/// The callback is handed to native code to be invoked from there. The int returned is the
		/// native status.
		/// </summary>
		public static int RegisterLogCallback(InteropLogEvent callback)
		{
			return nativeLibrary.LoadFunction<Delegates.LogCallbackFunction>(orrbkm.jcomod(42073))(callback);
		}

		public static int Prepare(IntPtr image, uint arg1, uint arg2, uint arg3, uint arg4, out IntPtr result)
		{
			// Only the status and the out pointer come back. Interpreting either is left to the
			// caller.
			return nativeLibrary.LoadFunction<Delegates.PrepareFunction>(orrbkm.jcomod(42069))(image, arg1, arg2, arg3, arg4, out result);
		}

		public static int Read(IntPtr image, uint arg1, uint arg2, uint arg3, uint arg4, IntPtr options, int option1, int option2, out IntPtr results, out int count, out float score, out IntPtr extra, bool flag1, bool flag2)
		{
			// Every out argument is assigned by the native call and returned as is, whatever the
			// status code says.
			return nativeLibrary.LoadFunction<Delegates.ReadFunction>(orrbkm.jcomod(42020))(image, arg1, arg2, arg3, arg4, options, option1, option2, out results, out count, out score, out extra, flag1, flag2);
		}

		public static int ReadDetailed(IntPtr image, uint arg1, uint arg2, uint arg3, uint arg4, IntPtr options, int option1, int option2, out IntPtr results1, out IntPtr results2, out IntPtr results3, out IntPtr results4, out IntPtr results5, out int count, bool flag1, bool flag2)
		{
			// The five result pointers and the count are returned together. Reading them is up to
			// the caller.
			return nativeLibrary.LoadFunction<Delegates.ReadDetailedFunction>(orrbkm.jcomod(42038))(image, arg1, arg2, arg3, arg4, options, option1, option2, out results1, out results2, out results3, out results4, out results5, out count, flag1, flag2);
		}

		public static int Encode(IntPtr data, int value1, int value2, int value3, bool flag, int value4, int value5, int value6, int value7, out IntPtr result, out int resultWidth, out int resultHeight)
		{
			// Besides the status, the caller receives a result pointer along with its width and
			// height.
			return nativeLibrary.LoadFunction<Delegates.EncodeFunction>(orrbkm.jcomod(41985))(data, value1, value2, value3, flag, value4, value5, value6, value7, out result, out resultWidth, out resultHeight);
		}

		public static int Measure(IntPtr data, int value1, bool flag, int value2, int value3, int value4, int value5, out int resultWidth, out int resultHeight)
		{
			// Produces a width and height through out parameters without returning any result
			// buffer.
			return nativeLibrary.LoadFunction<Delegates.MeasureFunction>(orrbkm.jcomod(42218))(data, value1, flag, value2, value3, value4, value5, out resultWidth, out resultHeight);
		}

		public static int TextOperation(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount, string text1, string text2, int value1, int value2, int value3, int value4)
		{
			return nativeLibrary.LoadFunction<Delegates.TextOperationFunction>(orrbkm.jcomod(42186))(image, out result, arg1, arg2, arg3, arg4, amount, text1, text2, value1, value2, value3, value4);
		}

		public static int TextOperationExtended(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount, string text1, string text2, int value1, int value2, int value3, int value4, int value5)
		{
			// Same as TextOperation with one extra trailing int argument.
			return nativeLibrary.LoadFunction<Delegates.TextOperationExtendedFunction>(orrbkm.jcomod(42199))(image, out result, arg1, arg2, arg3, arg4, amount, text1, text2, value1, value2, value3, value4, value5);
		}

		public static int FloatOperationA(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount)
		{
			return nativeLibrary.LoadFunction<Delegates.FloatOperationAFunction>(orrbkm.jcomod(42162))(image, out result, arg1, arg2, arg3, arg4, amount);
		}

		public static int FloatOperationB(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount)
		{
			return nativeLibrary.LoadFunction<Delegates.FloatOperationBFunction>(orrbkm.jcomod(42116))(image, out result, arg1, arg2, arg3, arg4, amount);
		}

		public static int FourIntOperation(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value1, int value2, int value3, int value4)
		{
			// Four signed ints follow the shared image prefix.
			return nativeLibrary.LoadFunction<Delegates.FourIntOperationFunction>(orrbkm.jcomod(42344))(image, out result, arg1, arg2, arg3, arg4, value1, value2, value3, value4);
		}

		public static int FloatOperationC(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, float amount)
		{
			return nativeLibrary.LoadFunction<Delegates.FloatOperationCFunction>(orrbkm.jcomod(42366))(image, out result, arg1, arg2, arg3, arg4, amount);
		}

		public static int TwoIntFloatOperation(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value1, int value2, float amount)
		{
			// Two ints and a float follow the shared prefix, in that order.
			return nativeLibrary.LoadFunction<Delegates.TwoIntFloatOperationFunction>(orrbkm.jcomod(42317))(image, out result, arg1, arg2, arg3, arg4, value1, value2, amount);
		}

		public static int IntOperationA(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value)
		{
			return nativeLibrary.LoadFunction<Delegates.IntOperationAFunction>(orrbkm.jcomod(42325))(image, out result, arg1, arg2, arg3, arg4, value);
		}

		public static int IntTwoFloatOperation(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value, float amount1, float amount2)
		{
			// One int and two floats follow the shared prefix.
			return nativeLibrary.LoadFunction<Delegates.IntTwoFloatOperationFunction>(orrbkm.jcomod(42303))(image, out result, arg1, arg2, arg3, arg4, value, amount1, amount2);
		}

		public static int Operation(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4)
		{
			// Takes only the shared image prefix, with no extra parameters.
			return nativeLibrary.LoadFunction<Delegates.OperationFunction>(orrbkm.jcomod(42240))(image, out result, arg1, arg2, arg3, arg4);
		}

		public static int IntOperationB(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value)
		{
			return nativeLibrary.LoadFunction<Delegates.IntOperationBFunction>(orrbkm.jcomod(42465))(image, out result, arg1, arg2, arg3, arg4, value);
		}

		public static int IntOperationC(IntPtr image, out IntPtr result, uint arg1, uint arg2, uint arg3, uint arg4, int value)
		{
			// The last of the three identically shaped int operations. Its export name alone
			// distinguishes it.
			return nativeLibrary.LoadFunction<Delegates.IntOperationCFunction>(orrbkm.jcomod(42486))(image, out result, arg1, arg2, arg3, arg4, value);
		}
	}
}
