/*
 * Wraps a natively loaded barcode library as static C# methods. Initialize stores a NativeLibrary,
 * and every other method binds a named export from it to the matching delegate in Functions, then
 * forwards its arguments unchanged. Initialize therefore has to run before any other call, because
 * every wrapper reads the stored library. Export names come from dobulm.cqlxam with fixed numeric
 * keys. Each wrapper returns the native int, or the native out values, as is, and the image
 * operations hand back native pointers through out parameters.
 */
namespace DrabeRelCode.Drawing.Core.Reader.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using DrabeRelCode;
    using DrabeRelCode.Reader;
    using IronSoftware.Deployment;
    using System.Text;
    

    internal static class NativeBarcodeInterop
    {
        /// <summary>
        /// Read by every wrapper. Only Initialize assigns it, and a later Initialize call replaces
        /// it.
        /// </summary>
        static NativeLibrary deploymentInfo;

        /// <summary>
        /// A null argument throws ArgumentNullException before the assignment, so a library stored
        /// earlier stays in place.
        /// </summary>
        public static void Initialize(NativeLibrary imageReaderDeployment)
        {
            if (imageReaderDeployment == null)
                throw new System.ArgumentNullException(dobulm.cqlxam(37836), dobulm.cqlxam(37840));
            deploymentInfo = imageReaderDeployment;
        }

        /// <summary>
        /// The export is resolved on every call because no delegate is cached here, and the same
        /// applies to every wrapper below.
        /// </summary>
        public static void SetFormat(System.IntPtr image, int format)
        {
            deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.SetFormatFunction>(dobulm.cqlxam(37378))(image, format);
        }

        /// <summary>
        /// The StringBuilder is marshaled as a writable ANSI buffer sized from its capacity, so
        /// length should not exceed that capacity. The native text is copied back into the builder.
        /// </summary>
        public static void GetLastMessage(StringBuilder image, int length)
        {
            deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.GetLastMessageFunction>(dobulm.cqlxam(37388))(image, length);
        }

        /// <summary>
        /// All four values are passed by reference, so the native function can read them and
        /// overwrite them. The caller sees any updated numbers after the call returns.
        /// </summary>
        public static void GetBounds(ref int w, ref int h, ref int x, ref int y)
        {
            deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.GetBoundsFunction>(dobulm.cqlxam(37399))(ref w, ref h, ref x, ref y);
        }

        /// <summary>
        /// The string passes through the custom marshaler named on SetValueFunction instead of
        /// default string marshaling.
        /// </summary>
        public static int SetValue(string value)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.SetValueFunction>(dobulm.cqlxam(37475))(value);
        }

        /// <summary>
        /// The delegate becomes a native function pointer for this call only. The caller must keep
        /// the delegate referenced for as long as native code may invoke it, or the garbage
        /// collector can reclaim it.
        /// </summary>
        public static int SetLogCallback(DrabeRelCode.Reader.InteropLogEvent action)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.SetLogCallbackFunction>(dobulm.cqlxam(37484))(action);
        }

        /// <summary>
        /// Passes raw image memory and four size values through as given, and receives the created
        /// native image handle in skImage.
        /// </summary>
        public static int CreateImage(System.IntPtr image, uint width, uint height, uint pixel_width, uint pixel_height, out System.IntPtr skImage)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.CreateImageFunction>(dobulm.cqlxam(37496))(image, width, height, pixel_width, pixel_height, out skImage);
        }

        /// <summary>
        /// Single-barcode read. The decoded data comes back as the native pointers result and
        /// barcode_data, and the format and rotation come back as plain out values. support_formats
        /// is forwarded as an untouched pointer.
        /// </summary>
        public static int ReadBarcode(System.IntPtr image, uint width, uint height, uint pixel_width, uint pixel_height, System.IntPtr support_formats, int try_harder, out System.IntPtr result, out int result_format, out float result_rotation, out System.IntPtr barcode_data, bool autoRotate, bool try_rotate)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.ReadBarcodeFunction>(dobulm.cqlxam(37449))(image, width, height, pixel_width, pixel_height, support_formats, try_harder, out result, out result_format, out result_rotation, out barcode_data, autoRotate, try_rotate);
        }

        /// <summary>
        /// Multi-barcode read. Each multi_result_* out value is a pointer into native memory, and
        /// multi_result_length is the count the caller needs to walk that data.
        /// </summary>
        public static int ReadBarcodes(System.IntPtr image, uint width, uint height, uint pixel_width, uint pixel_height, System.IntPtr support_formats, int try_harder, out System.IntPtr multi_result, out System.IntPtr multi_result_format, out System.IntPtr multi_result_rotation, out System.IntPtr multi_result_texts, out System.IntPtr multi_result_binary, out int multi_result_length, bool autoRotate, bool try_rotate)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.ReadBarcodesFunction>(dobulm.cqlxam(37463))(image, width, height, pixel_width, pixel_height, support_formats, try_harder, out multi_result, out multi_result_format, out multi_result_rotation, out multi_result_texts, out multi_result_binary, out multi_result_length, autoRotate, try_rotate);
        }

        /// <summary>
        /// Returns the generated image pointer plus its width and height through out parameters.
        /// The error correction level travels as a plain int.
        /// </summary>
        public static int GenerateQrCode(System.IntPtr skImage, int width, int height, int x, bool xinv, int y, int yinv, int qr_error_correction_level, out System.IntPtr result, out int result_width, out int result_height)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.GenerateQrCodeFunction>(dobulm.cqlxam(37540))(skImage, width, height, x, xinv, y, yinv, qr_error_correction_level, out result, out result_width, out result_height);
        }

        /// <summary>
        /// Works on an existing image handle and reports two sizes back through result_size and
        /// result_real_size.
        /// </summary>
        public static int StyleQrCode(System.IntPtr skImage, int size, bool dot, int pen_width, int margin, int background, out int result_size, out int result_real_size)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.StyleQrCodeFunction>(dobulm.cqlxam(37554))(skImage, size, dot, pen_width, margin, background, out result_size, out result_real_size);
        }

        /// <summary>
        /// Returns a new image pointer through result. The font settings and color travel as plain
        /// ints, and decryptionCode is forwarded unchanged.
        /// </summary>
        public static int DrawText(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float rotation, string value, string decryptionCode, int fontFamily, int fontSize, int fontStyle, int color)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.DrawTextFunction>(dobulm.cqlxam(37517))(image, out result, width, height, pixel_width, pixel_height, rotation, value, decryptionCode, fontFamily, fontSize, fontStyle, color);
        }

        /// <summary>
        /// Uses the same argument order as DrawText plus a trailing sizeLevel. The wrapper, the
        /// delegate and the native export must keep this order in step.
        /// </summary>
        public static int DrawSizedText(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float rotation, string value, string decryptionCode, int fontFamily, int fontSize, int fontStyle, int color, int sizeLevel)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.DrawSizedTextFunction>(dobulm.cqlxam(37608))(image, out result, width, height, pixel_width, pixel_height, rotation, value, decryptionCode, fontFamily, fontSize, fontStyle, color, sizeLevel);
        }

        /// <summary>
        /// Rotate and RotateCanvas share one signature and differ only in the export they bind.
        /// </summary>
        public static int Rotate(System.IntPtr image, out IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float rotation)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.RotateFunction>(dobulm.cqlxam(37573))(image, out result, width, height, pixel_width, pixel_height, rotation);
        }

        public static int RotateCanvas(System.IntPtr image, out IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float rotation)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.RotateCanvasFunction>(dobulm.cqlxam(37595))(image, out result, width, height, pixel_width, pixel_height, rotation);
        }

        /// <summary>
        /// The four coordinates are forwarded as given, with no range check on this side.
        /// </summary>
        public static int Crop(System.IntPtr image, out IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, int x, int y, int x2, int y2)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.CropFunction>(dobulm.cqlxam(40239))(image, out result, width, height, pixel_width, pixel_height, x, y, x2, y2);
        }

        /// <summary>
        /// margin is a float here. AddBorder takes an integer border width and padding together
        /// with a float margin.
        /// </summary>
        public static int AddMargin(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float margin)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.AddMarginFunction>(dobulm.cqlxam(40193))(image, out result, width, height, pixel_width, pixel_height, margin);
        }

        public static int AddBorder(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, int border_width, int border_padding, float margin)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.AddBorderFunction>(dobulm.cqlxam(40210))(image, out result, width, height, pixel_width, pixel_height, border_width, border_padding, margin);
        }

        public static int SetBackground(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, int background)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.SetBackgroundFunction>(dobulm.cqlxam(40298))(image, out result, width, height, pixel_width, pixel_height, background);
        }

        /// <summary>
        /// r and theta are forwarded as floats next to an int background.
        /// </summary>
        public static int ApplyPolarTransform(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, int background, float r, float theta)
        {
            return deploymentInfo.LoadFunction<NativeBarcodeInterop.Functions.ApplyPolarTransformFunction>(dobulm.cqlxam(40256))(image, out result, width, height, pixel_width, pixel_height, background, r, theta);
        }

        /// <summary>
        /// These delegate signatures must match the native exports exactly. A mismatch in parameter
        /// count, order or type compiles but corrupts the call at runtime.
        /// </summary>
        internal class Functions
        {
            /// <summary>
            /// Cdecl means the caller cleans the stack, which has to agree with how the native
            /// library exports these functions.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate void SetFormatFunction(System.IntPtr image, int format);

            /// <summary>
            /// CharSet.Ansi makes the StringBuilder buffer use single-byte characters.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            internal delegate void GetLastMessageFunction(StringBuilder image, int length);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate void GetBoundsFunction(ref int w, ref int h, ref int x, ref int y);

            /// <summary>
            /// MarshalType is a type name resolved at runtime. Renaming or moving StringMarshaler
            /// breaks this call only when it runs, not at compile time.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            internal delegate int SetValueFunction([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "DrabeRelCode.Reader.StringMarshaler")] string value);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            internal delegate int SetLogCallbackFunction(DrabeRelCode.Reader.InteropLogEvent action);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int CreateImageFunction(System.IntPtr image, uint width, uint height, uint pixel_width, uint pixel_height, out IntPtr skImage);

            /// <summary>
            /// bool parameters use default marshaling as a four-byte value, so the native side must
            /// expect that width for autoRotate and try_rotate.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int ReadBarcodeFunction(System.IntPtr image, uint width, uint height, uint pixel_width, uint pixel_height, IntPtr support_formats, int try_harder, out IntPtr result, out int result_format, out float result_rotation, out IntPtr barcode_data, bool autoRotate, bool try_rotate);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int ReadBarcodesFunction(System.IntPtr image, uint width, uint height, uint pixel_width, uint pixel_height, IntPtr support_formats, int try_harder, out IntPtr multi_result, out IntPtr multi_result_format, out IntPtr multi_result_rotation, out IntPtr multi_result_texts, out IntPtr multi_result_binary, out int multi_result_length, bool autoRotate, bool try_rotate);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int GenerateQrCodeFunction(System.IntPtr skImage, int width, int height, int x, bool xinv, int y, int yinv, int qr_error_correction_level, out IntPtr result, out int result_width, out int result_height);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int StyleQrCodeFunction(System.IntPtr skImage, int size, bool dot, int pen_width, int margin, int background, out int result_size, out int result_real_size);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int DrawTextFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float rotation, string value, string decryptionCode, int fontFamily, int fontSize, int fontStyle, int color);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int DrawSizedTextFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float rotation, string value, string decryptionCode, int fontFamily, int fontSize, int fontStyle, int color, int sizeLevel);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int RotateFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float rotation);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int RotateCanvasFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float rotation);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int CropFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, int x, int y, int x2, int y2);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int AddMarginFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, float margin);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int AddBorderFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, int border_width, int border_padding, float margin);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int SetBackgroundFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, int background);
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate int ApplyPolarTransformFunction(System.IntPtr image, out System.IntPtr result, uint width, uint height, uint pixel_width, uint pixel_height, int background, float r, float theta);
        }
    }
}
