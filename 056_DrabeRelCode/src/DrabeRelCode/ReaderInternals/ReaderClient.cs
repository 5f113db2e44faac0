/*
 * Bridges managed images and a native barcode library through one lazily created instance whose
 * creation first deploys the native files, then registers a log callback and routes native logging
 * to the logger's file. Decoding flattens the image onto white, copies it as 24-bit pixels into
 * unmanaged memory, calls the native decoder and rebuilds result structs from the parallel arrays
 * it returns. Encoding reads back a one-byte-per-pixel matrix, and filtering threads a single
 * unmanaged buffer through native filters, each freeing its input and returning a new buffer. A
 * failing native return leads to an exception carrying the native error text.
 */
using Iron.BarCode.Extensions;
using DrabeRelCode.Exceptions;
using DrabeRelCode.Internals;
using DrabeRelCode.Reader;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using DrabeRelCode.Deployment;
using IronSoftware.Deployment;

using IPoint = IronSoftware.Drawing.PointF;
using Image = SixLabors.ImageSharp.Image;
using Color = IronSoftware.Drawing.Color;
using Rectangle = IronSoftware.Drawing.Rectangle;

namespace DrabeRelCode.ReaderInternals
{
    [System.Serializable]
    internal class ReaderClient
	{
		/// <summary>
		/// Size facts of one unmanaged pixel buffer. ApplyFilters builds a single instance and
		/// reuses it for every filter and for the conversion back to an image, so every filter
		/// output is read with the input's width, height and bits per pixel.
		/// </summary>
		private struct ImageMetadata
		{
			internal readonly uint _dataLength; // number of bytes of array that is returned from plain interop function
            internal readonly uint _width;
            internal readonly uint _height;
            internal readonly uint _bpp;    // bits per pixel

			internal ImageMetadata(uint dataLength, uint width, uint height, uint bpp)
			{
				_dataLength = dataLength;
                _width = width;
                _height = height;
                _bpp = bpp;
            }
		}
		
		/// <summary>
		/// Create runs on the first read of Instance. Lazy's default thread-safe mode makes
		/// concurrent first callers share one deployment and one native initialisation, and an
		/// exception thrown by Create is cached and rethrown on later reads.
		/// </summary>
		private static readonly System.Lazy<ReaderClient> instance = new(() => Create());
        public static ReaderClient Instance => instance?.Value;

		private bool disposed = false;
		/// <summary>
		/// Static so the delegate handed to native code stays referenced for the life of the
		/// process and is not collected while the native side may still call it.
		/// </summary>
		private static InteropLogEvent eventLog = null;

		internal static ReaderClient Create()
        {
            // Deployment has to come before the constructor, because the constructor's first
            // action is a call into the native library.
            DeploymentEngine.Deploy<ReaderDeployment>(Installation.DeploymentOptions, false);

            return new ReaderClient();
        }

        /// <summary>
        /// Runs on the finalizer thread; Dispose only sets the flag, so nothing native is released
        /// here.
        /// </summary>
        ~ReaderClient()
        {
	        Dispose();
        }
		
		/// <summary>
		/// Initialisation goes through a virtual method, so an override in a subclass runs from
		/// inside this constructor.
		/// </summary>
		internal ReaderClient()
        {
            ReaderClientInit();
        }

		[HandleProcessCorruptedStateExceptions]
        protected virtual void ReaderClientInit()
        {
            // The field is assigned before registration so the same delegate instance that native
            // code receives is the one kept alive.
            eventLog = OnLog;
            NativeMethods.RegisterLogEvent(eventLog);

            // Always put log in log by default - if users wish to configure this, DrabeRelCode.Suppress.Logging method should be called by users
            int logResult = NativeMethods.ConfigureLogOutput(IronSoftware.Logger.LogFilePath);
            // Unlike the other native calls in this class, which report failure as -1, this call
            // reports failure with a return value of 0.
            if (logResult == 0)
            {
                RetrieveNativeErrorAndThrow("Error while initializing Reader interop");
            }
        }

        /// <summary>
        /// Loads the file and decodes it through the Image overload; the loaded image is disposed
        /// once decoding returns or throws. Errors from loading a missing or unreadable file
        /// propagate unchanged.
        /// </summary>
        internal ReaderClient_GR[] DecodeBarcodes(string filePath, bool[] originalBoolOptions, bool getROI, int minScanLines, BarcodeEncoding expectedEncodings = BarcodeEncoding.All)
        {
            using (Image bmp = Image.Load(filePath))
            {
                return DecodeBarcodes(bmp, originalBoolOptions, getROI, minScanLines, expectedEncodings);
            }
        }

        /// <summary>
        /// The flags in originalBoolOptions are sent one byte per flag, and expectedEncodings is
        /// mapped to a single native format code. The result array has one entry per barcode the
        /// native side reports, in the order it reports them.
        /// </summary>
        internal ReaderClient_GR[] DecodeBarcodes(Image input, bool[] originalBoolOptions, bool getROI, int minScanLines,
            BarcodeEncoding expectedEncodings = BarcodeEncoding.All)
        {
            // The converted image is disposed at the end of this block. It is always a copy, so
            // the caller's own image stays usable.
            using (Image<Rgb24> bmp = ConvertTo24bpp(input))
            {
                // make unmanageable context resources manageable
                IntPtr intPtrData = IntPtr.Zero;
                // Filled by GetImageData; these describe the pixel buffer the native decoder
                // reads.
                uint dataLength, width, height, bpp;
                IntPtr intPtrBoolOptions = IntPtr.Zero;
                int format;
                // These five pointers are allocated by the native decoder and are released with
                // ReaderFreeMemory. The data and option buffers are released with FreeHGlobal
                // instead.
                IntPtr intPtrResults = IntPtr.Zero, intPtrLengths = IntPtr.Zero, intPtrConfLevel = IntPtr.Zero, intPtrTypes = IntPtr.Zero;
                IntPtr intPtrROIs = IntPtr.Zero;
                // Count of barcodes found; every array read below is sized from it.
                int resultQuantity;
                try
                {
                    // The buffer is a copy of the converted image's pixels, so the copied image
                    // can be disposed independently of it.
                    GetImageData(bmp, out intPtrData, out dataLength, out bpp, out width, out height);
                    GetOptions(originalBoolOptions, expectedEncodings, out intPtrBoolOptions, out format);
                    // RetrieveNativeErrorAndThrow always throws, so no output pointer is read
                    // after a -1 return. The finally block still frees any pointers the native
                    // call did set.
                    if (NativeMethods.ReaderDecodeBytes(intPtrData, dataLength, width, height, bpp, intPtrBoolOptions, format, minScanLines, out intPtrResults, out intPtrLengths, out intPtrTypes, out intPtrConfLevel, out intPtrROIs, out resultQuantity, getROI, false) == -1)
                    {
                        RetrieveNativeErrorAndThrow("Error while decoding barcodes");
                    }

                    // Holds the character count of each barcode's text, not the text itself.
                    int[] results = new int[resultQuantity];
                    Marshal.Copy(intPtrLengths, results, 0, resultQuantity);

                    int[] types = new int[resultQuantity];
                    Marshal.Copy(intPtrTypes, types, 0, resultQuantity);

                    float[] confAmount = new float[resultQuantity];
                    Marshal.Copy(intPtrConfLevel, confAmount, 0, resultQuantity);

                    // Eight ints per barcode: four corners, each an x and a y. For example, two
                    // barcodes give 16 ints.
                    int[] ROIs = new int[8 * resultQuantity];
                    Marshal.Copy(intPtrROIs, ROIs, 0, 8 * resultQuantity);

                    // get all found messages
                    int totalLength = 0;
                    // Negative lengths count as zero. For example, lengths {5, -1, 3} give a total
                    // of 8 characters to read.
                    foreach (var l in results)
                    {
                        totalLength += Math.Max(l, 0);
                    }

                    // All barcode texts arrive back to back in one buffer and are read as a single
                    // string of totalLength characters.
                    string allFoundValues = StringMarshaler.PointerToStringByCharCount(intPtrResults, totalLength);

                    // obtain barcode value strings
                    var foundValues = new List<string>();
                    // Running offset into allFoundValues where the next barcode's text starts.
                    int ind = 0;
                    // Each length is clamped to what is left of the string, so a too-long value
                    // cannot slice past its end. For example, lengths {5, 3} over "HELLOABC" give
                    // "HELLO" and "ABC".
                    foreach (var l in results)
                    {
                        // Ensure safe slicing with surrogate pair awareness
                        int safeLength = Math.Min(Math.Max(l, 0), allFoundValues.Length - ind);
                        
                        // If we're in the middle of a surrogate pair, adjust the length
                        if (safeLength > 0 && char.IsHighSurrogate(allFoundValues[ind + safeLength - 1]))
                        {
                            // Check if we have the low surrogate
                            if (ind + safeLength < allFoundValues.Length && char.IsLowSurrogate(allFoundValues[ind + safeLength]))
                            {
                                safeLength++; // Include the low surrogate
                            }
                            else
                            {
                                // Unpaired high surrogate - skip it to avoid issues
                                safeLength--;
                            }
                        }
                        
                        // An empty entry still keeps foundValues aligned with resultQuantity. In
                        // that case ind does not move, so the next barcode starts at the same
                        // offset.
                        if (safeLength <= 0)
                        {
                            foundValues.Add(string.Empty);
                        }
                        else
                        {
                            foundValues.Add(allFoundValues.Substring(ind, safeLength));
                            // The offset moves by the adjusted length. When a low surrogate was
                            // pulled in, the next slice therefore starts one character later.
                            ind += safeLength;
                        }
                    }

                    // obtain ROI info
                    var roiCoordinates = new List<IPoint>();
                    // Consecutive int pairs become points. For example, {10, 20, 30, 20} gives
                    // (10, 20) and (30, 20).
                    for (int i = 0; i < ROIs.Length; i += 2)
                    {
                        roiCoordinates.Add(new IPoint(ROIs[i], ROIs[i + 1]));
                    }

                    var rois = new List<IPoint[]>();
                    // Every four consecutive points form one barcode's region: points 0 to 3 go to
                    // rois[0], points 4 to 7 go to rois[1], and so on.
                    for (int i = 0; i < roiCoordinates.Count; i++)
                    {
                        if (i % 4 == 0)
                        {
                            rois.Add(new IPoint[4]);
                        }

                        // Last() is the array opened when i % 4 was 0, so index i % 4 fills
                        // corners 0 to 3 in order.
                        rois.Last()[i % 4] = roiCoordinates[i];
                    }

                    var wrappedResults = new ReaderClient_GR[resultQuantity];
                    // The same index i selects the text, the type, the confidence and the region,
                    // because all four sequences follow the native result order.
                    for (int i = 0; i < resultQuantity; i++)
                    {
                        // FromNativeFormat turns the native type id into the managed encoding
                        // enum.
                        wrappedResults[i] = new ReaderClient_GR(foundValues[i], EncodingMapper.FromNativeFormat(types[i]), confAmount[i], rois[i]);
                    }

                    return wrappedResults;
                }
                finally
                {
                    // free up unmanaged resources
                    if (intPtrData != IntPtr.Zero)
                    {
                        // The data buffer and the options buffer were allocated with AllocHGlobal,
                        // so they are released with FreeHGlobal rather than through the native
                        // free call.
                        Marshal.FreeHGlobal(intPtrData);
                        intPtrData = IntPtr.Zero;
                    }

                    if (intPtrBoolOptions != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(intPtrBoolOptions);
                        intPtrBoolOptions = IntPtr.Zero;
                    }

                    // Buffers returned by the native decoder go back through the native library's
                    // own free function.
                    if (intPtrResults != IntPtr.Zero)
                    {
                        NativeMethods.ReaderFreeMemory(intPtrResults, 1);
                        intPtrResults = IntPtr.Zero;
                    }

                    if (intPtrLengths != IntPtr.Zero)
                    {
                        NativeMethods.ReaderFreeMemory(intPtrLengths, 1);
                        intPtrLengths = IntPtr.Zero;
                    }

                    if (intPtrConfLevel != IntPtr.Zero)
                    {
                        NativeMethods.ReaderFreeMemory(intPtrConfLevel, 1);
                        intPtrConfLevel = IntPtr.Zero;
                    }

                    if (intPtrTypes != IntPtr.Zero)
                    {
                        NativeMethods.ReaderFreeMemory(intPtrTypes, 1);
                        intPtrTypes = IntPtr.Zero;
                    }

                    if (intPtrROIs != IntPtr.Zero)
                    {
                        NativeMethods.ReaderFreeMemory(intPtrROIs, 1);
                        intPtrROIs = IntPtr.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Renders data as a barcode image in which every pixel is either opaque black or opaque
        /// white. desiredWidth and desiredHeight are passed to native code, but the image is built
        /// from the width and height the native side reports back.
        /// </summary>
        internal Image<Rgba32> EncodeBarcode(string data,
            BarcodeWriterEncoding encoding, int desiredWidth, int desiredHeight, bool addQuietZone = false, int ecLevel = 4,
            int qrVersion = 0, int dataMatrixShape = 0, int eciMode = 0)
        {
            // make unmanageable context resources manageable
            IntPtr intPtrData = IntPtr.Zero;
            IntPtr intPtrString = IntPtr.Zero;
            try
            {
                // The returned pointer is owned here and released with FreeHGlobal in the finally
                // block, whether encoding succeeds or fails.
                intPtrString = StringMarshaler.StringToPointer(data);

                int widthData, heightData;
                // The writer encoding enum is mapped to the native format id before the call.
                int format = EncodingMapper.ToNativeWriterFormat(encoding);
                if (NativeMethods.ReaderEncodeBytes(intPtrString, format, desiredWidth, desiredHeight, addQuietZone, ecLevel, qrVersion, dataMatrixShape, eciMode,
                        out intPtrData, out widthData, out heightData) == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while encoding barcode");
                }
                
                // data points to a one-byte-per-pixel buffer where 0 is black and anything else is white
                byte[] rawData = new byte[widthData * heightData];
                // One byte per pixel. For example, an output of 100 by 50 needs 5000 bytes.
                Marshal.Copy(intPtrData, rawData, 0, widthData * heightData);

                var newImage = new Image<Rgba32>(widthData, heightData);

                for (var h = 0; h < heightData; h++)
                {
                    for (var w = 0; w < widthData; w++)
                    {
                        // Row-major index. For example, with widthData 100, the pixel at h = 2 and
                        // w = 3 is byte 203.
                        var index = (h * widthData) + w;

                        // The float Rgba32 constructor takes components from 0 to 1, so these
                        // become (0, 0, 0, 255) and (255, 255, 255, 255).
                        Rgba32 col = rawData[index] == 0 ? new Rgba32(0f, 0f, 0f, 1f) : new Rgba32(1f, 1f, 1f, 1f);
                        newImage[w, h] = col;
                    }
                }

                return newImage;
            }
            finally
            {
                // free up unmanaged resources
                if (intPtrString != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(intPtrString);
                    intPtrString = IntPtr.Zero;
                }

                if (intPtrData != IntPtr.Zero)
                {
                    // The pixel matrix was allocated by the native encoder, so it is released with
                    // the native free call.
                    NativeMethods.ReaderFreeMemory(intPtrData, 1);
                    intPtrData = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Returns the bit-matrix width and height that the native encoder reports for these
        /// inputs, without rendering an image. It takes the same options as EncodeBarcode, but no
        /// target size.
        /// </summary>
        internal (int bitMatrixWidth, int bitMatrixHeight) GetBaseBarcodeMatrixSize(string data,
            BarcodeWriterEncoding encoding, bool addQuietZone = false, int ecLevel = 4, int qrVersion = 0, int dataMatrixShape = 0, int eciMode = 0)
        {
            // make unmanageable context resources manageable
            IntPtr intPtrString = IntPtr.Zero;
            try
            {
                // Released with FreeHGlobal in the finally block, including when the native call
                // fails.
                intPtrString = StringMarshaler.StringToPointer(data);

                int bitMatrixWidth, bitMatrixHeight;
                int format = EncodingMapper.ToNativeWriterFormat(encoding);
                // A return of -1 throws before the out values are used.
                if (NativeMethods.ReaderGetBarcodeSizeInformation(intPtrString, format, addQuietZone, ecLevel, qrVersion, dataMatrixShape, eciMode,
                        out bitMatrixWidth, out bitMatrixHeight) == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while getting base barcode size");
                }

                return (bitMatrixWidth, bitMatrixHeight);
            }
            finally
            {
                // free up unmanaged resources
                if (intPtrString != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(intPtrString);
                    intPtrString = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Runs the filters in collection order over one unmanaged copy of the image and returns
        /// the last result as a new Rgba32 image. An empty collection returns the converted
        /// original pixels.
        /// </summary>
        internal Image<Rgba32> ApplyFilters(Image input, ImageFilterCollection filters)
        {
            var intPtrData = IntPtr.Zero;

            try
            {
                uint dataLength, width, height, bpp;

                // The converted copy is only needed to fill the unmanaged buffer; the using block
                // disposes it after the filters finish.
                using (Image<Rgb24> bmp = ConvertTo24bpp(input))
                {
                    // From here on intPtrData owns the pixel buffer. Ownership passes into each
                    // Apply call and comes back as its output.
                    GetImageData(bmp, out intPtrData, out dataLength, out bpp, out width, out height);

                    var metadata = new ImageMetadata(dataLength, width, height, bpp);

                    // Filters run in sequence, each receiving the previous filter's output buffer.
                    foreach (var filter in filters)
                    {
                        // Each Apply method frees the buffer it is given, also when it fails, so
                        // intPtrData is cleared first and the finally block does not free it again.
                        var current = intPtrData;
                        intPtrData = IntPtr.Zero;
                        switch (filter)
                        {
                            case AdaptiveThresholdFilter f:
                                intPtrData = ApplyAdaptiveThresholdFilter(current, metadata, f.Threshold, f.Upper, f.Lower, f.Rectangle);
                                break;
                            case BinaryThresholdFilter f:
                                intPtrData = ApplyBinaryThresholdFilter(current, metadata, f.Threshold, f.Upper, f.Lower, f.Rectangle, f.BinarizationMethod);
                                break;
                            case BrightnessFilter f:
                                intPtrData = ApplyBrightnessFilter(current, metadata, f.Amount);
                                break;
                            case ContrastFilter f:
                                intPtrData = ApplyContrastFilter(current, metadata, f.Amount);
                                break;
                            case InvertFilter f:
                                intPtrData = ApplyInvertFilter(current, metadata, f.Rectangle);
                                break;
                            case SharpenFilter f:
                                intPtrData = ApplySharpenFilter(current, metadata, f.Sigma);
                                break;
                            case GaussianBlurFilter f:
                                intPtrData = ApplyGaussianBlurFilter(current, metadata, f.KernelWidth, f.KernelHeight, f.Sigma);
                                break;
                            case MedianBlurFilter f:
                                intPtrData = ApplyMedianBlurFilter(current, metadata, f.KernelSize);
                                break;
                            case BilateralFilter f:
                                intPtrData = ApplyBilateralFilter(current, metadata, f.NeighborhoodDiameter, f.SigmaColor, f.SigmaSpace);
                                break;
                            case HistogramEqualizationFilter _:
                                intPtrData = ApplyHistogramEqualizationFilter(current, metadata);
                                break;
                            case ErodeFilter f:
                                intPtrData = ApplyErodeFilter(current, metadata, f.KernelSize);
                                break;
                            case DilateFilter f:
                                intPtrData = ApplyDilateFilter(current, metadata, f.KernelSize);
                                break;
                            default:
                                // No filter took ownership of the buffer, so it is handed back
                                // before throwing, and the finally block frees it.
                                intPtrData = current;
                                throw new DrabeRelCodeException("Selected filter is not recognized.");
                        }

                        // ConvertDataBackToImage copies the buffer into a new image, so the buffer
                        // is still valid for the next filter.
                        if (filters.CacheAtEachIteration)
                        {
                            // The list is created only when it is null. Snapshots from earlier
                            // calls on the same collection stay and new ones are appended.
                            filters.CachedFilterBitmaps ??= new List<AnyBitmap>();
                            filters.CachedFilterBitmaps.Add(ConvertDataBackToImage(intPtrData, metadata));
                        }
                    }

                    // The final image is a managed copy, so the finally block can release the last
                    // buffer afterwards.
                    return ConvertDataBackToImage(intPtrData, metadata);
                }
            }
            finally
            {
                // Frees whichever buffer is current: the original copy if no filter ran, or the
                // last filter's output.
                if (intPtrData != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(intPtrData);
                    intPtrData = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// A null rectangle covers the whole image. For example, a 640 by 480 image is processed
        /// from (0, 0) with width 640 and height 480. The colors are sent to native code as their
        /// text form.
        /// </summary>
        private IntPtr ApplyAdaptiveThresholdFilter(IntPtr input, ImageMetadata metadata, float threshold, Color upperColor, Color lowerColor, Rectangle rectangle)
        {
            try
            {
                int x = rectangle?.X ?? 0;
                int y = rectangle?.Y ?? 0;
                int width = (int)(rectangle?.Width ?? (int)metadata._width);
                int height = (int)(rectangle?.Height ?? (int)metadata._height);
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderAdaptiveMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, threshold, upperColor.ToString(), lowerColor.ToString(), x, y, width, height);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying adaptive threshold filter");
                }

                return output;
            }
            finally
            {
                // The input buffer is freed on both success and failure. This is why ApplyFilters
                // clears its own pointer before calling.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Takes the same region and color handling as the adaptive filter, and also passes the
        /// BinarizationMethod enum to native code as its integer value.
        /// </summary>
        private IntPtr ApplyBinaryThresholdFilter(IntPtr input, ImageMetadata metadata, float threshold, Color upperColor,
            Color lowerColor, Rectangle rectangle, BinarizationMethod method)
        {
            try
            {
                var x = (int)(rectangle?.X ?? 0);
                var y = (int)(rectangle?.Y ?? 0);
                var width = (int)(rectangle?.Width ?? (int)metadata._width);
                var height = (int)(rectangle?.Height ?? (int)metadata._height);
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                // A -1 return throws. The finally block below still frees the input.
                var result = NativeMethods.ReaderBinarizeMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, threshold, upperColor.ToString(), lowerColor.ToString(), x, y, width, height, (int)method);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying binary threshold filter");
                }

                return output;
            }
            finally
            {
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Covers the whole image; amount is passed to native code unchanged.
        /// </summary>
        private IntPtr ApplyBrightnessFilter(IntPtr input, ImageMetadata metadata, float amount)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderBrightnessMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, amount);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying brightness filter");
                }
                
                return output;
            }
            finally
            {
                // Frees the caller's buffer whatever the outcome, because ownership was handed
                // over.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Covers the whole image with a single amount; buffer ownership works as in the other
        /// filters.
        /// </summary>
        private IntPtr ApplyContrastFilter(IntPtr input, ImageMetadata metadata, float amount)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderContrastMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, amount);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying contrast filter");
                }

                return output;
            }
            finally
            {
                // The input is consumed here on both success and failure.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// A null rectangle means the whole image is inverted; otherwise only the given region is
        /// inverted.
        /// </summary>
        private IntPtr ApplyInvertFilter(IntPtr input, ImageMetadata metadata, Rectangle rectangle)
        {
            try
            {
                int x = (int)(rectangle?.X ?? 0);
                int y = (int)(rectangle?.Y ?? 0);
                int width = (int)(rectangle?.Width ?? (int)metadata._width);
                int height = (int)(rectangle?.Height ?? (int)metadata._height);
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderInvertColorMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, x, y, width, height);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying invert filter");
                }

                return output;
            }
            finally
            { 
                // The input is freed even when the native call fails.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Only a sigma value is forwarded, and it applies to the whole image.
        /// </summary>
        private IntPtr ApplySharpenFilter(IntPtr input, ImageMetadata metadata, float sigma)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderSharpenMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, sigma);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying sharpen filter");
                }
                
                return output;
            }
            finally
            {
                // The input is freed on every path once the native call returns or throws.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero; 
                }
            }
        }

        /// <summary>
        /// The kernel width, kernel height and sigma are forwarded unchecked; any validation of
        /// them happens natively.
        /// </summary>
        private IntPtr ApplyGaussianBlurFilter(IntPtr input, ImageMetadata metadata, int kernelWidth, int kernelHeight,
    float sigma)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderGaussianMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, kernelWidth, kernelHeight, sigma);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying gaussian blur filter");
                }

                return output;
            }
            finally
            {
                // The input is released regardless of outcome, matching the ownership rule used by
                // ApplyFilters.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// A single kernel size is forwarded without validation on the managed side.
        /// </summary>
        private IntPtr ApplyMedianBlurFilter(IntPtr input, ImageMetadata metadata, int kernelSize)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderMedianMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, kernelSize);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying median blur filter");
                }

                return output;
            }
            finally
            {
                // The input is released whatever the native call does.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// The neighborhood diameter and the two sigmas are forwarded unchanged to the native
        /// filter.
        /// </summary>
        private IntPtr ApplyBilateralFilter(IntPtr input, ImageMetadata metadata, int neighborhoodDiameter,
            float sigmaColor, float sigmaSpace)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int) metadata._dataLength);
                var result = NativeMethods.ReaderBilateralMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, neighborhoodDiameter, sigmaColor, sigmaSpace);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying bilateral filter");
                }

                return output;
            }
            finally
            {
                // The input is released whether or not the filter succeeds.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero; 
                }
            }
        }

        /// <summary>
        /// Takes no parameters besides the buffer and its metadata.
        /// </summary>
        private IntPtr ApplyHistogramEqualizationFilter(IntPtr input, ImageMetadata metadata)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderHistEqualizeMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying histogram equalization filter");
                }

                return output;
            }
            finally
            {
                // The input is released on every path.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero; 
                }
            }
        }

        /// <summary>
        /// Erosion with a single kernel size, forwarded unchanged.
        /// </summary>
        private IntPtr ApplyErodeFilter(IntPtr input, ImageMetadata metadata, int kernelSize)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderErodeMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, kernelSize);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying erode filter");
                }

                return output;
            }
            finally
            {
                // The input is released on every path, like the other filters.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero; 
                }
            }
        }

        /// <summary>
        /// Dilation with a single kernel size, forwarded unchanged.
        /// </summary>
        private IntPtr ApplyDilateFilter(IntPtr input, ImageMetadata metadata, int kernelSize)
        {
            try
            {
                var output = Marshal.AllocHGlobal((int)metadata._dataLength);
                var result = NativeMethods.ReaderDilateMethod(input, out output, metadata._dataLength, metadata._width, metadata._height, metadata._bpp, kernelSize);
                if (result == -1)
                {
                    RetrieveNativeErrorAndThrow("Error while applying dilate filter");
                }

                return output;
            }
            finally
            {
                // The input is released on every path, like the other filters.
                if (input != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(input);
                    input = IntPtr.Zero; 
                }
            }
        }

        /// <summary>
        /// Repeated calls return at once. The only effect of the first call is setting the flag; no
        /// native resource is released.
        /// </summary>
        public virtual void Dispose()
        {
            if (disposed)
            {
                return;
            }

	        disposed = true;
        }

		/// <summary>
		/// Writes each flag as one byte, 1 for true and 0 for false; for example, {true, false,
		/// true} becomes 01 00 01. The caller owns the buffer and frees it with FreeHGlobal.
		/// </summary>
		private void GetOptions(bool[] originalBoolOptions, BarcodeEncoding expectedEncodings, out IntPtr boolOptions, out int format)
		{
			boolOptions = Marshal.AllocHGlobal(originalBoolOptions.Length);
			for (int i = 0; i < originalBoolOptions.Length; i++) {
                Marshal.WriteByte(boolOptions, i, (byte)(originalBoolOptions[i] == true ? 1 : 0));
			}

			// Maps the expected encodings to the single native format value the decoder takes.
			format = EncodingMapper.ToNativeFormat(expectedEncodings);
		}

		/// <summary>
		/// Always throws. The message has the form "local text: 'native text'", for example "Error
		/// while decoding barcodes: 'Unknown native error'" when the native side gives no text.
		/// </summary>
		private static void RetrieveNativeErrorAndThrow(string local_error_message)
		{
			string native_error_message = null;
			try
			{
				var errorMessage = new StringBuilder(300);
				// Reads at most 300 characters of the native side's last error into the builder.
				NativeMethods.GetLastErrorMessage(errorMessage, 300);
				native_error_message = errorMessage.ToString().Trim();
			}
			catch (Exception ex)
			{
				// A failure while reading the native text is only logged, so the exception thrown
				// below still reports the original failure.
				IronSoftware.Logger.Log("Error while retrieving native exception from reader interop", ex, ConsoleColor.DarkRed);
			}
			
			if (string.IsNullOrWhiteSpace(native_error_message))
				native_error_message = "Unknown native error";

			throw new DrabeRelCodeNativeException(ErrorMessageBuilder.Build(local_error_message + ": '" + native_error_message + "'", "DRABERELCODE-NATIVE-EXCEPTION", null, null));
		}

		
		/// <summary>
		/// Invoked from native code through the registered delegate, and writes the native text to
		/// the shared logger.
		/// </summary>
		private static void OnLog(string text)
		{
			try
			{
				IronSoftware.Logger.Log(text, ConsoleColor.DarkYellow);
			}
			catch
			{
				//Do not let a failed logging function cause a crash!
			}
		}

		// analysis disable once SuggestBaseTypeForParameter - Rgb24 is the only supported image pixel format, others formats should be converted

		private void GetImageData(Image<Rgb24> bmp, out IntPtr intPtrData, out uint dataLength, out uint bpp, out uint width, out uint height)
		{
			int length;
			// The returned buffer is unmanaged and owned by the caller.
			intPtrData = GetFirstPixelData(bmp, out length);
			dataLength = (uint)length;
			// Always 24 here, because the parameter type is Rgb24.
			bpp = (uint) bmp.PixelType.BitsPerPixel;
			width = (uint) bmp.Width;
			height = (uint) bmp.Height;
		}

		// analysis disable once SuggestBaseTypeForParameter - Rgb24 is the only supported image pixel format, others formats should be converted
	    private IntPtr GetFirstPixelData(Image<Rgb24> bmp, out int count)
		{
			// Works only for 24bpp bitmaps
			int depth = bmp.PixelType.BitsPerPixel / 8; //bytes
			// Each row is rounded up to a multiple of 4 bytes. For example, width 10 at 3 bytes
			// per pixel is 30 bytes, which becomes 32; with height 5 the count is 160. The pixel
			// copy below fills only the leading width × height × 3 bytes, so any remaining bytes
			// stay zero.
			count = 4 * ((bmp.Width * depth + 3) / 4) * bmp.Height;

			byte[] data = new byte[count];
            bmp.CopyPixelDataTo(data);
            
            // This copy is what the native side reads. It is freed with FreeHGlobal by
            // DecodeBarcodes or by the first filter that consumes it.
            IntPtr result = Marshal.AllocHGlobal(data.Length);
			Marshal.Copy(data, 0, result, data.Length);
			
			return result;
		}

		private Image<Rgb24> ConvertTo24bpp(Image bitmap)
		{
            // Mutate changes the image that was passed in, so the caller's own image is flattened
            // onto white as well, not only the copy.
            bitmap.Mutate(x => x.BackgroundColor(SixLabors.ImageSharp.Color.White)); // ensure that transparent pixels will be converted to white pixels

			// An image already in Rgb24 is returned as a copy too, so disposing the result leaves
			// the caller's image intact.
			if (bitmap as Image<Rgb24> == null)
            {
                // CloneAs converts the pixel format into a new image.
                var converted = bitmap.CloneAs<Rgb24>();

                return converted;
            }

            // Cloning also when the format already matches keeps the returned image separately
            // disposable.
            return ((Image<Rgb24>)bitmap).Clone();
        }

        /// <summary>
        /// Reads packed rows with no padding: width × height × channels bytes. For example, a 2 by
        /// 2 image with 3 channels reads 12 bytes, in the order red, green, blue.
        /// </summary>
        private Image<Rgba32> ConvertDataBackToImage(IntPtr data, ImageMetadata metadata)
		{
            // the interop function returns a buffer with either 1, 3, or 4 channels

            var channels = (int)(metadata._bpp / 8);
            byte[] managedData = new byte[metadata._width * metadata._height * channels];
            Marshal.Copy(data, managedData, 0, (int)(metadata._width * metadata._height * channels));

            var image = new Image<Rgba32>((int)metadata._width, (int)metadata._height);

            int dataIndex = 0;
            for (int h = 0; h < metadata._height; h++)
            {
                for (int w = 0; w < metadata._width; w++)
                {
                    Rgba32 pixel;
                    switch (channels)
                    {
                        // Single-channel data is gray, so the one value is copied into red, green
                        // and blue, with full alpha.
                        case 1:
                            byte val = managedData[dataIndex++];
                            pixel.R = val;
                            pixel.G = val;
                            pixel.B = val;
                            pixel.A = 255;
                            break;
                        case 3:
                            pixel.R = managedData[dataIndex++];
                            pixel.G = managedData[dataIndex++];
                            pixel.B = managedData[dataIndex++];
                            pixel.A = 255;
                            break;
                        case 4:
                            pixel.R = managedData[dataIndex++];
                            pixel.G = managedData[dataIndex++];
                            pixel.B = managedData[dataIndex++];
                            pixel.A = managedData[dataIndex++];
                            break;
                        // Any other bits-per-pixel value, such as 16, which gives 2 channels,
                        // throws instead of being read.
                        default:
                            throw new DrabeRelCodeException("Invalid number of channels for filtered image");
                    }

                    image[w, h] = pixel;
                }
            }

			return image;
		}
    }
}
