/*
 * Binds managed calls to functions exported by a native library loaded through
 * IronSoftware.Deployment. SetNativeLibrary must run first: it stores the library in a static
 * field that every wrapper shares. Each wrapper asks that library for a function by a looked-up
 * name and casts it to the matching delegate type from the nested Delegates class. It then invokes
 * it at once with its arguments unchanged. Most wrappers return the native int status and deliver
 * results through out parameters, often as raw pointers to native memory.
 */
using System;
using System.Runtime.InteropServices;
using DrabeRelCode.Reader;
using System.Text;
using IronSoftware.Deployment;
#nullable enable
namespace Iron.BarCode.Extensions;
internal static class DetectionNativeMethods
{
    /// <summary>
    /// Null until SetNativeLibrary runs; any wrapper called before then fails with a
    /// NullReferenceException on its LoadFunction call.
    /// </summary>
    private static NativeLibrary library;
    /// <summary>
    /// Null is rejected with ArgumentNullException before the store, so the field only changes to a
    /// non-null library. No wrapper caches a function, so a later call swaps the library for every
    /// call after it.
    /// </summary>
    public static void SetNativeLibrary(NativeLibrary nativeLibrary)
    {
        if (nativeLibrary == null)
        {
            throw new ArgumentNullException(cntiij.hvdwhf(41084), cntiij.hvdwhf(41024));
        }
        library = nativeLibrary;
    }
    /// <summary>
    /// Hands a native buffer and its length back through the library's release export; both are
    /// passed as given.
    /// </summary>
    public static void ReleaseBuffer(IntPtr buffer, int length)
    {
        library.LoadFunction<DetectionNativeMethods.Delegates.ReleaseBufferDelegate>(cntiij.hvdwhf(41010)).Invoke(buffer, length);
    }
    /// <summary>
    /// Under Ansi marshaling the runtime sizes the native buffer from the StringBuilder's own
    /// capacity, so capacity should not exceed buffer.Capacity. The filled text appears in buffer
    /// after the call.
    /// </summary>
    public static void GetVersionString(StringBuilder buffer, int capacity)
    {
        library.LoadFunction<DetectionNativeMethods.Delegates.GetVersionStringDelegate>(cntiij.hvdwhf(41020)).Invoke(buffer, capacity);
    }
    /// <summary>
    /// The four parts come back through ref parameters, so callers pass initialized variables and
    /// read them after the call.
    /// </summary>
    public static void GetVersion(ref int major, ref int minor, ref int build, ref int revision)
    {
        library.LoadFunction<DetectionNativeMethods.Delegates.GetVersionDelegate>(cntiij.hvdwhf(40967)).Invoke(ref major, ref minor, ref build, ref revision);
    }
    /// <summary>
    /// The settings string goes through StringMarshaler, the custom marshaler named on
    /// ConfigureDelegate, rather than the default string conversion.
    /// </summary>
    public static int Configure(string settings)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.ConfigureDelegate>(cntiij.hvdwhf(40979)).Invoke(settings);
    }
    /// <summary>
    /// The native side holds only a function pointer to the callback. The caller must keep the
    /// InteropLogEvent delegate referenced for as long as native code may call it, because that
    /// pointer stops being valid once the delegate is garbage collected.
    /// </summary>
    public static int SetLogCallback(InteropLogEvent callback)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.SetLogCallbackDelegate>(cntiij.hvdwhf(40988)).Invoke(callback);
    }
    /// <summary>
    /// Takes a raw pixel buffer described by width, height, row stride and channel count, and
    /// returns a new native buffer through result.
    /// </summary>
    public static int ConvertImage(IntPtr pixels, uint width, uint height, uint stride, uint channels, out IntPtr result)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.ConvertImageDelegate>(cntiij.hvdwhf(41192)).Invoke(pixels, width, height, stride, channels, out result);
    }
    /// <summary>
    /// Reads from a raw pixel buffer using the model handle, forwarding detectionLimit, mode,
    /// readMultiple and fastMode unchanged. The results pointer, the count, a single confidence
    /// value and the corners pointer come back through out parameters.
    /// </summary>
    public static int ReadBarcodes(IntPtr pixels, uint width, uint height, uint stride, uint channels, IntPtr model, int detectionLimit, int mode, out IntPtr results, out int resultCount, out float confidence, out IntPtr corners, bool readMultiple, bool fastMode)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.ReadBarcodesDelegate>(cntiij.hvdwhf(41209)).Invoke(pixels, width, height, stride, channels, model, detectionLimit, mode, out results, out resultCount, out confidence, out corners, readMultiple, fastMode);
    }
    /// <summary>
    /// Detailed form: instead of one confidence it returns separate pointers for texts, formats,
    /// confidences, corners and lengths, plus one resultCount shared by all of them.
    /// </summary>
    public static int ReadBarcodesDetailed(IntPtr pixels, uint width, uint height, uint stride, uint channels, IntPtr model, int detectionLimit, int mode, out IntPtr texts, out IntPtr formats, out IntPtr confidences, out IntPtr corners, out IntPtr lengths, out int resultCount, bool readMultiple, bool fastMode)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.ReadBarcodesDetailedDelegate>(cntiij.hvdwhf(41159)).Invoke(pixels, width, height, stride, channels, model, detectionLimit, mode, out texts, out formats, out confidences, out corners, out lengths, out resultCount, readMultiple, fastMode);
    }
    /// <summary>
    /// Unlike the other image calls, this one takes signed int dimensions and stride. The output
    /// buffer comes back with its own width and height.
    /// </summary>
    public static int ScaleImage(IntPtr pixels, int width, int height, int stride, bool grayscale, int left, int top, int size, out IntPtr result, out int resultWidth, out int resultHeight)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.ScaleImageDelegate>(cntiij.hvdwhf(41172)).Invoke(pixels, width, height, stride, grayscale, left, top, size, out result, out resultWidth, out resultHeight);
    }
    /// <summary>
    /// The parameter order puts grayscale between width and height, matching
    /// FindOptimalSizeDelegate; reordering only one side would shift every later argument.
    /// </summary>
    public static int FindOptimalSize(IntPtr pixels, int width, bool grayscale, int height, int stride, int channels, out int optimalWidth, out int optimalHeight)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.FindOptimalSizeDelegate>(cntiij.hvdwhf(41122)).Invoke(pixels, width, grayscale, height, stride, channels, out optimalWidth, out optimalHeight);
    }
    /// <summary>
    /// Forwards fontSize, text and fontName plus a left, top, right, bottom rectangle, and returns
    /// a new buffer through result.
    /// </summary>
    public static int RenderWithText(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float fontSize, string text, string fontName, int left, int top, int right, int bottom)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.RenderWithTextDelegate>(cntiij.hvdwhf(41149)).Invoke(pixels, out result, width, height, stride, channels, fontSize, text, fontName, left, top, right, bottom);
    }
    /// <summary>
    /// Same as RenderWithText with one alignment argument appended last, bound to a separate
    /// export.
    /// </summary>
    public static int RenderWithTextEx(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float fontSize, string text, string fontName, int left, int top, int right, int bottom, int alignment)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.RenderWithTextExDelegate>(cntiij.hvdwhf(41112)).Invoke(pixels, out result, width, height, stride, channels, fontSize, text, fontName, left, top, right, bottom, alignment);
    }
    /// <summary>
    /// Sharpen and the filters below share one shape: source pixels, then the out result pointer
    /// second, then width, height, stride and channels, then filter-specific values forwarded
    /// unchanged.
    /// </summary>
    public static int Sharpen(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float amount)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.SharpenDelegate>(cntiij.hvdwhf(41845)).Invoke(pixels, out result, width, height, stride, channels, amount);
    }
    /// <summary>
    /// The amount reaches the native function with no range check on this side.
    /// </summary>
    public static int AdjustContrast(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float amount)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.AdjustContrastDelegate>(cntiij.hvdwhf(41803)).Invoke(pixels, out result, width, height, stride, channels, amount);
    }
    /// <summary>
    /// The left, top, right, bottom values are forwarded as signed integers; nothing here compares
    /// them with width and height.
    /// </summary>
    public static int Binarize(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int left, int top, int right, int bottom)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.BinarizeDelegate>(cntiij.hvdwhf(41823)).Invoke(pixels, out result, width, height, stride, channels, left, top, right, bottom);
    }
    public static int AdjustBrightness(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float amount)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.AdjustBrightnessDelegate>(cntiij.hvdwhf(41777)).Invoke(pixels, out result, width, height, stride, channels, amount);
    }
    /// <summary>
    /// blockSize, offset and factor are forwarded without validation, so any limits on them are
    /// enforced natively, if at all.
    /// </summary>
    public static int AdaptiveThreshold(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int blockSize, int offset, float factor)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.AdaptiveThresholdDelegate>(cntiij.hvdwhf(41730)).Invoke(pixels, out result, width, height, stride, channels, blockSize, offset, factor);
    }
    /// <summary>
    /// kernelSize is forwarded as given, as in Erode and MedianBlur.
    /// </summary>
    public static int Dilate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int kernelSize)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.DilateDelegate>(cntiij.hvdwhf(41754)).Invoke(pixels, out result, width, height, stride, channels, kernelSize);
    }
    /// <summary>
    /// Takes a kernel size and separate X and Y sigma values.
    /// </summary>
    public static int GaussianBlur(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int kernelSize, float sigmaX, float sigmaY)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.GaussianBlurDelegate>(cntiij.hvdwhf(41968)).Invoke(pixels, out result, width, height, stride, channels, kernelSize, sigmaX, sigmaY);
    }
    /// <summary>
    /// Needs nothing beyond the image description itself.
    /// </summary>
    public static int Invert(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.InvertDelegate>(cntiij.hvdwhf(41927)).Invoke(pixels, out result, width, height, stride, channels);
    }
    public static int Erode(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int kernelSize)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.ErodeDelegate>(cntiij.hvdwhf(41894)).Invoke(pixels, out result, width, height, stride, channels, kernelSize);
    }
    public static int MedianBlur(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int kernelSize)
    {
        return library.LoadFunction<DetectionNativeMethods.Delegates.MedianBlurDelegate>(cntiij.hvdwhf(41913)).Invoke(pixels, out result, width, height, stride, channels, kernelSize);
    }
    /// <summary>
    /// Each delegate mirrors one native export and declares the Cdecl calling convention. The
    /// export must use that convention and the same parameter order and types, because a mismatch
    /// corrupts arguments or the stack instead of failing with a clear error.
    /// </summary>
    internal class Delegates
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void ReleaseBufferDelegate(IntPtr buffer, int length);
        /// <summary>
        /// Ansi CharSet makes the StringBuilder marshal as a single-byte character buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal delegate void GetVersionStringDelegate(StringBuilder buffer, int capacity);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void GetVersionDelegate(ref int major, ref int minor, ref int build, ref int revision);
        /// <summary>
        /// The custom marshaler is named by a string, so renaming or moving StringMarshaler only
        /// breaks this binding at run time.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal delegate int ConfigureDelegate([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "DrabeRelCode.Reader.StringMarshaler")] string settings);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal delegate int SetLogCallbackDelegate(InteropLogEvent callback);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int ConvertImageDelegate(IntPtr pixels, uint width, uint height, uint stride, uint channels, out IntPtr result);
        /// <summary>
        /// The bool parameters carry no MarshalAs attribute, so they marshal with the default
        /// four-byte boolean layout.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int ReadBarcodesDelegate(IntPtr pixels, uint width, uint height, uint stride, uint channels, IntPtr model, int detectionLimit, int mode, out IntPtr results, out int resultCount, out float confidence, out IntPtr corners, bool readMultiple, bool fastMode);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int ReadBarcodesDetailedDelegate(IntPtr pixels, uint width, uint height, uint stride, uint channels, IntPtr model, int detectionLimit, int mode, out IntPtr texts, out IntPtr formats, out IntPtr confidences, out IntPtr corners, out IntPtr lengths, out int resultCount, bool readMultiple, bool fastMode);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int ScaleImageDelegate(IntPtr pixels, int width, int height, int stride, bool grayscale, int left, int top, int size, out IntPtr result, out int resultWidth, out int resultHeight);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int FindOptimalSizeDelegate(IntPtr pixels, int width, bool grayscale, int height, int stride, int channels, out int optimalWidth, out int optimalHeight);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int RenderWithTextDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float fontSize, string text, string fontName, int left, int top, int right, int bottom);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int RenderWithTextExDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float fontSize, string text, string fontName, int left, int top, int right, int bottom, int alignment);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int SharpenDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float amount);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int AdjustContrastDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float amount);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int BinarizeDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int left, int top, int right, int bottom);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int AdjustBrightnessDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, float amount);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int AdaptiveThresholdDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int blockSize, int offset, float factor);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int DilateDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int kernelSize);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int GaussianBlurDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int kernelSize, float sigmaX, float sigmaY);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int InvertDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int ErodeDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int kernelSize);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int MedianBlurDelegate(IntPtr pixels, out IntPtr result, uint width, uint height, uint stride, uint channels, int kernelSize);
    }
}
