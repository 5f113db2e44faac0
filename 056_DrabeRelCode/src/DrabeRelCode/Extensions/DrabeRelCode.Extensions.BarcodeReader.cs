/*
 * Reads barcodes from images, multi-frame images and PDF documents, driven by an optional
 * BarcodeReaderOptions object whose absence falls back to fixed defaults. Public entry points turn
 * each input into Bitmaps, either directly or by rendering PDF pages, and send every single image
 * through InternalRead(Bitmap). That method crops, trims, pads, decodes and, at slower speeds,
 * retries with resized copies. Batch and page loops can run under Parallel.ForEach and add to one
 * shared result list under a lock. Results are then sorted by page number and filtered for false
 * positives by re-reading each one-dimensional barcode from its cropped image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DrabeRelCode;
using DrabeRelCode.Exceptions;

namespace DrabeRelCode.Extensions
{
	internal class BarcodeReader
	{
		internal BarcodeReader()
		{
		}

		/// <summary>
		/// Stores the options object without copying it, so each accessor below reads its current
		/// values on every call.
		/// </summary>
		internal BarcodeReader(BarcodeReaderOptions BarcodeReaderOptions)
		{
			this.BarcodeReaderOptions = BarcodeReaderOptions;
		}

		/// <summary>
		/// Every accessor below checks this for null and falls back to a default, so the
		/// parameterless constructor gives a single-threaded reader that scans with the fuller
		/// decoding mode and removes false positives.
		/// </summary>
		private BarcodeReaderOptions BarcodeReaderOptions { get; set; }

		/// <summary>
		/// Each element of PdfStreams is one PDF, given as a Stream, byte array or file path. Every
		/// result it yields is numbered by the input's position plus one, which replaces the PDF
		/// page number. For example, every barcode in the second PDF gets page 2, whatever page it
		/// sat on.
		/// </summary>
		internal BarcodeResult[] ReadAllBarcodeFromPdf(IEnumerable<object> PdfStreams)
		{
			object[] pdfStreams = PdfStreams.ToArray<object>();
			List<BarcodeResult> ret = new List<BarcodeResult>();
			if (this.Multithreaded())
			{
				// When this runs, each PDF may also render and scan its pages in parallel, and
				// each level applies MaxDegreeOfParallelism on its own.
				Parallel.ForEach<int>(Enumerable.Range(0, pdfStreams.Count<object>()), new ParallelOptions
				{
					MaxDegreeOfParallelism = this.MaxDegreeOfParallelism()
				}, delegate(int pnum)
				{
					this.InternalReadPdfImages(ret, pnum, pdfStreams);
				});
			}
			else
			{
				for (int i = 0; i < pdfStreams.Length; i++)
				{
					this.InternalReadPdfImages(ret, i, pdfStreams);
				}
			}
			// LINQ OrderBy is stable, so results on the same page keep the order in which they
			// were added, and in multithreaded mode that order depends on thread timing.
			return (from b in ret
			orderby b.PageNumber
			select b).ToArray<BarcodeResult>();
		}

		internal BarcodeResult[] ReadBarcodeFromPdf(object PdfData)
		{
			Stream stream;
			Stream inputStream = PdfData as Stream;
			if (inputStream != null)
			{
				// Each branch converts its input type to a Stream through StreamConverter, so the
				// caller's own stream is not the one disposed below.
				stream = StreamConverter.StreamConv(inputStream);
			}
			else
			{
				byte[] array = PdfData as byte[];
				if (array != null)
				{
					stream = StreamConverter.StreamConv(array);
				}
				else
				{
					string filePath = PdfData as string;
					if (filePath == null)
					{
						throw new NotSupportedException("Input type not supported");
					}
					stream = StreamConverter.StreamConv(filePath);
				}
			}
			if (stream == null)
			{
				// Returns null rather than an empty array when conversion yields no stream.
				return null;
			}
			BarcodeResult[] array2 = this.InternalReadPdf(stream);
			stream.Dispose();
			return array2;
		}

		/// <summary>
		/// Works like ReadAllBarcodeFromPdf but takes any input ReadBarcode accepts, and numbers
		/// pages by input position plus one. So frame numbers inside a multi-frame image are
		/// replaced by its position in the batch.
		/// </summary>
		internal BarcodeResult[] ReadAllBarcodes(IEnumerable<object> InputImages)
		{
			object[] inputImages = InputImages.ToArray<object>();
			List<BarcodeResult> ret = new List<BarcodeResult>();
			if (this.Multithreaded())
			{
				Parallel.ForEach<int>(Enumerable.Range(0, inputImages.Count<object>()), new ParallelOptions
				{
					MaxDegreeOfParallelism = this.MaxDegreeOfParallelism()
				}, delegate(int pnum)
				{
					this.InternalReadImages(ret, pnum, inputImages);
				});
			}
			else
			{
				for (int i = 0; i < inputImages.Length; i++)
				{
					this.InternalReadImages(ret, i, inputImages);
				}
			}
			return (from b in ret
			orderby b.PageNumber
			select b).ToArray<BarcodeResult>();
		}

		/// <summary>
		/// A string ending in ".pdf" in any letter case is opened as a PDF. Any other input goes
		/// through BitmapConv and is read as one image, or frame by frame when it has several
		/// frames.
		/// </summary>
		internal BarcodeResult[] ReadBarcode(object InputImage)
		{
			BarcodeResult[] result = null;
			string text = InputImage as string;
			if (text != null && text.ToLower().EndsWith(".pdf"))
			{
				using (Stream stream = StreamConverter.StreamConv(text))
				{
					result = this.InternalReadPdf(stream);
				}
				// The PDF path returns early because InternalReadPdf has already run
				// PostCorrectionByRules, so the filter is not applied twice.
				return result.ToArray<BarcodeResult>();
			}
			Bitmap bitmap = InputImage.BitmapConv();
			if (bitmap.ImageHasMultipleFrames())
			{
				result = this.InternalReadWithMultiframe(bitmap);
			}
			else
			{
				result = this.InternalRead(bitmap);
			}
			// A Bitmap built here from a path, stream or bytes is owned and disposed here, while
			// an Image passed in by the caller is left for the caller to dispose.
			if (!(InputImage is Image) && !(InputImage is Bitmap))
			{
				bitmap.Dispose();
			}
			return this.PostCorrectionByRules(result.ToList<BarcodeResult>()).ToArray();
		}

		private void InternalReadImages(List<BarcodeResult> BarcodeResults, int imageNumber, object[] InputImages)
		{
			BarcodeResult[] results = this.ReadBarcode(InputImages[imageNumber]);
			for (int i = 0; i < results.Length; i++)
			{
				BarcodeResult barcodeResult = results[i];
				// The lock guards both the page-number assignment and the Add, because several of
				// these loops can write to the same list at once.
				lock (BarcodeResults)
				{
					barcodeResult.PageNumber = imageNumber + 1;
					BarcodeResults.Add(barcodeResult);
				}
			}
		}

		private void InternalReadPdfImages(List<BarcodeResult> PdfResults, int pageNumber, object[] PdfStreams)
		{
			BarcodeResult[] results = this.ReadBarcodeFromPdf(PdfStreams[pageNumber]);
			for (int i = 0; i < results.Length; i++)
			{
				BarcodeResult barcodeResult = results[i];
				lock (PdfResults)
				{
					barcodeResult.PageNumber = pageNumber + 1;
					PdfResults.Add(barcodeResult);
				}
			}
		}

		/// <summary>
		/// Frames are numbered from one by their index. When multiple barcodes are not expected,
		/// only the first frame, index 0, is scanned.
		/// </summary>
		private BarcodeResult[] InternalReadWithMultiframe(Bitmap InputBitmap)
		{
			List<BarcodeResult> ret = new List<BarcodeResult>();
			List<Image> bitmaps = InputBitmap.GetAllPages();
			if (this.ExpectMultipleBarcodes)
			{
				if (this.Multithreaded())
				{
					Parallel.ForEach<int>(Enumerable.Range(0, bitmaps.Count<Image>()), new ParallelOptions
					{
						MaxDegreeOfParallelism = this.MaxDegreeOfParallelism()
					}, delegate(int pageindex)
					{
						this.Parallel_Multiframe_BarcodesScan(ret, pageindex, bitmaps);
					});
				}
				else
				{
					for (int i = 0; i < bitmaps.Count; i++)
					{
						this.Parallel_Multiframe_BarcodesScan(ret, i, bitmaps);
					}
				}
			}
			else
			{
				this.Parallel_Multiframe_BarcodesScan(ret, 0, bitmaps);
			}
			return (from b in ret
			orderby b.PageNumber
			select b).ToArray<BarcodeResult>();
		}

		private bool Multithreaded()
		{
			BarcodeReaderOptions barcodeReaderOptions = this.BarcodeReaderOptions;
			if (barcodeReaderOptions != null)
			{
				return barcodeReaderOptions.Multithreaded;
			}
			// Multithreading is off unless options turn it on.
			return false;
		}

		private int MaxDegreeOfParallelism()
		{
			BarcodeReaderOptions barcodeReaderOptions = this.BarcodeReaderOptions;
			if (barcodeReaderOptions != null && barcodeReaderOptions.MaxParallelThreads > 0)
			{
				return this.BarcodeReaderOptions.MaxParallelThreads;
			}
			// A MaxParallelThreads of zero or less, or missing options, gives four threads.
			return 4;
		}

		private Rectangle? InternalCropArea()
		{
			BarcodeReaderOptions barcodeReaderOptions = this.BarcodeReaderOptions;
			Rectangle? result;
			if (barcodeReaderOptions == null)
			{
				result = null;
			}
			else
			{
				result = barcodeReaderOptions.CropArea;
			}
			Rectangle? a = result;
			// A crop area of width 0 and height 0 counts as no crop. One with only one zero side
			// is still returned and used.
			if (a != null && a.Value.Height == 0 && a.Value.Width == 0)
			{
				return null;
			}
			return a;
		}

		private bool ExpectMultipleBarcodes
		{
			get
			{
				if (this.BarcodeReaderOptions != null)
				{
					return this.BarcodeReaderOptions.ExpectMultipleBarcodes;
				}
				return false;
			}
		}

		private BarcodeEncoding ExpectBarcodeTypes
		{
			get
			{
				BarcodeReaderOptions barcodeReaderOptions = this.BarcodeReaderOptions;
				if (barcodeReaderOptions == null)
				{
					return default(BarcodeEncoding);
				}
				return barcodeReaderOptions.ExpectBarcodeTypes;
			}
		}

		private ReadingSpeed? Speed
		{
			get
			{
				BarcodeReaderOptions barcodeReaderOptions = this.BarcodeReaderOptions;
				if (barcodeReaderOptions != null)
				{
					return new ReadingSpeed?(barcodeReaderOptions.Speed);
				}
				return null;
			}
		}

		private bool UseCode39ExtendedMode
		{
			get
			{
				if (this.BarcodeReaderOptions != null)
				{
					return this.BarcodeReaderOptions.UseCode39ExtendedMode;
				}
				return false;
			}
		}

		private bool RemoveFalsePos
		{
			get
			{
				if (this.BarcodeReaderOptions != null)
				{
					return this.BarcodeReaderOptions.RemoveFalsePositive;
				}
				return true;
			}
		}

		private bool TryHarder
		{
			get
			{
				ReadingSpeed? speed = this.Speed;
				// Returns true unless Speed has a value and it is Faster, so missing options also
				// select the fuller decoding mode.
				return !(speed.GetValueOrDefault() == ReadingSpeed.Faster && speed.HasValue);
			}
		}

		private string PdfPassword
		{
			get
			{
				PdfBarcodeReaderOptions pdfBarcodeReaderOptions = this.BarcodeReaderOptions as PdfBarcodeReaderOptions;
				if (pdfBarcodeReaderOptions != null)
				{
					return pdfBarcodeReaderOptions.Password;
				}
				return null;
			}
		}

		private int PdfDPI
		{
			get
			{
				PdfBarcodeReaderOptions pdfBarcodeReaderOptions = this.BarcodeReaderOptions as PdfBarcodeReaderOptions;
				if (pdfBarcodeReaderOptions != null && pdfBarcodeReaderOptions.DPI > 0)
				{
					return pdfBarcodeReaderOptions.DPI;
				}
				// PdfDPI and PdfScale both fall back to 300 when the options are not PDF options
				// or their value is zero or negative.
				return 300;
			}
		}

		private double PdfScale
		{
			get
			{
				PdfBarcodeReaderOptions pdfBarcodeReaderOptions = this.BarcodeReaderOptions as PdfBarcodeReaderOptions;
				if (pdfBarcodeReaderOptions != null && pdfBarcodeReaderOptions.Scale > 0.0)
				{
					return pdfBarcodeReaderOptions.Scale;
				}
				return 300.0;
			}
		}

		private IEnumerable<int> PdfPageNumbers
		{
			get
			{
				// Returns null for plain reader options, which IntToZeroIndex passes on as null.
				PdfBarcodeReaderOptions pdfBarcodeReaderOptions = this.BarcodeReaderOptions as PdfBarcodeReaderOptions;
				if (pdfBarcodeReaderOptions == null)
				{
					return null;
				}
				return pdfBarcodeReaderOptions.PageNumbers;
			}
		}

		/// <summary>
		/// Disposes the frame after scanning, so each entry in bitmaps can be scanned only once.
		/// </summary>
		private void Parallel_Multiframe_BarcodesScan(List<BarcodeResult> results, int pageindex, List<Image> bitmaps)
		{
			Image image = bitmaps[pageindex];
			BarcodeResult[] array = this.InternalRead((Bitmap)image);
			for (int i = 0; i < array.Length; i++)
			{
				BarcodeResult barcodeResult = array[i];
				lock (results)
				{
					barcodeResult.PageNumber = pageindex + 1;
					results.Add(barcodeResult);
				}
			}
			image.Dispose();
		}

		private BarcodeResult[] InternalReadPdf(Stream PdfStream)
		{
			List<BarcodeResult> ret = new List<BarcodeResult>();
			// PDF pages are rendered to bitmaps with the password, scale, DPI and a fixed 96.0,
			// and the requested page numbers are converted to zero-based indexes first.
			List<PdfConvert.PdfiumPageExtractedData> bitmaps = PdfConvert.PdfToImage(PdfStream, this.PdfPassword, this.PdfScale, 96.0, this.IntToZeroIndex(this.PdfPageNumbers), this.PdfDPI);
			if (this.Multithreaded())
			{
				Parallel.ForEach<int>(Enumerable.Range(0, bitmaps.Count<PdfConvert.PdfiumPageExtractedData>()), new ParallelOptions
				{
					MaxDegreeOfParallelism = this.MaxDegreeOfParallelism()
				}, delegate(int pnum)
				{
					this.Parallel_PdfPage_BarcodesScan(ret, bitmaps[pnum]);
				});
			}
			else
			{
				for (int i = 0; i < bitmaps.Count; i++)
				{
					this.Parallel_PdfPage_BarcodesScan(ret, bitmaps[i]);
				}
			}
			// Here the false-positive filter runs across every page of the PDF together, so it can
			// apply when each page has only one result.
			return this.PostCorrectionByRules((from b in ret
			orderby b.PageNumber
			select b).ToList<BarcodeResult>()).ToArray();
		}

		/// <summary>
		/// Subtracts one from each page number, so {1, 3} becomes {0, 2}. A null or empty input
		/// returns null and no zero-length array. Count and ElementAt are called on the sequence
		/// inside the loop, so it is enumerated again each time.
		/// </summary>
		private int[] IntToZeroIndex(IEnumerable<int> ints)
		{
			int[] result = null;
			if (ints == null || ints.Count<int>() <= 0)
			{
				return result;
			}
			result = new int[ints.Count<int>()];
			for (int i = 0; i < ints.Count<int>(); i++)
			{
				result[i] = ints.ElementAt<int>(i) - 1;
			}
			return result;
		}

		private void Parallel_PdfPage_BarcodesScan(List<BarcodeResult> results, PdfConvert.PdfiumPageExtractedData pageExtractedData)
		{
			BarcodeResult[] array = this.InternalRead(pageExtractedData.bitmap);
			for (int i = 0; i < array.Length; i++)
			{
				BarcodeResult barcodeResult = array[i];
				lock (results)
				{
					// Drops results whose text is empty after trimming commas, so ",," or "" is
					// never added. The page number comes from the rendered page data.
					if (barcodeResult.Text.Trim(new char[]
					{
						','
					}).Length > 0)
					{
						barcodeResult.PageNumber = pageExtractedData.pageNumber;
						results.Add(barcodeResult);
					}
				}
			}
			try
			{
				// Any exception from disposing the page bitmap is swallowed, so it cannot undo the
				// results already added.
				pageExtractedData.bitmap.Dispose();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Turns raw decoder hits into BarcodeResults. originalImage is the image that was decoded,
		/// possibly padded or resized, and Pad is the border added around it. An empty or null
		/// barcodes sequence yields an empty list, never null.
		/// </summary>
		private List<BarcodeResult> ExtractBarcode(IEnumerable<TISensor.Barcode> barcodes, Bitmap originalImage, int Pad)
		{
			Bitmap bitmap = null;
			List<BarcodeResult> list = new List<BarcodeResult>();
			if (barcodes != null && barcodes.Count<TISensor.Barcode>() > 0)
			{
				foreach (TISensor.Barcode barcode in barcodes)
				{
					Dictionary<string, int> dictionary = barcode.FindBarcodeLocations(originalImage, Pad);
					// Crops with the found rectangle only when all four keys are present and
					// height is positive. Otherwise CropImageFromOriginal gets null.
					if (dictionary.ContainsKey("top") && dictionary.ContainsKey("left") && dictionary.ContainsKey("width") && dictionary.ContainsKey("height") && dictionary["height"] > 0)
					{
						bitmap = barcode.CropImageFromOriginal(originalImage, new Rectangle?(new Rectangle(dictionary["top"], dictionary["left"], dictionary["width"], dictionary["height"])));
					}
					else
					{
						bitmap = barcode.CropImageFromOriginal(originalImage, null);
					}
					// The crop above uses coordinates in the decoded image, so the dictionary is
					// adjusted for Pad only after cropping.
					BarcodeLocationExtension.ReCalculatedToOriginalLocation(ref dictionary, Pad);
					BarcodeResult barcodeResult = new BarcodeResult
					{
						BarcodeType = barcode.eBarcodeFormat.FromZXing()
					};
					barcodeResult.Value = (this.UseCode39ExtendedMode ? BarcodeValueDecoderExtension.DecodeExtended(barcode.Text) : barcode.Text);
					barcodeResult.BinaryValue = barcode.RawBytes;
					barcodeResult.BarcodeImage = bitmap;
					barcodeResult.PageOrientation = this.InternalGetPageOrientation(originalImage);
					barcodeResult.Rotation = barcode.GetBarcodeRotation();
					// Each coordinate and size stays null when its key is missing from the
					// location dictionary.
					barcodeResult.X1 = ((!dictionary.ContainsKey("top")) ? null : new int?(dictionary["top"]));
					barcodeResult.Y1 = ((!dictionary.ContainsKey("left")) ? null : new int?(dictionary["left"]));
					barcodeResult.X2 = ((!dictionary.ContainsKey("bottom")) ? null : new int?(dictionary["bottom"]));
					barcodeResult.Y2 = ((!dictionary.ContainsKey("right")) ? null : new int?(dictionary["right"]));
					barcodeResult.Width = ((!dictionary.ContainsKey("width")) ? null : new int?(dictionary["width"]));
					barcodeResult.Height = ((!dictionary.ContainsKey("height")) ? null : new int?(dictionary["height"]));
					try
					{
						// Replaces RawBytes with bytes decoded from the text. If that decoding
						// throws, the RawBytes value set above remains.
						barcodeResult.BinaryValue = GeneratedBarcode.DecodeFromDefaultCharacterEncoding(barcode.Text);
					}
					catch
					{
					}
					list.Add(barcodeResult);
				}
			}
			return list;
		}

		/// <summary>
		/// Retries decoding at resize percentages taken from NumericConstants, each tried only if
		/// the one before found nothing. The first needs the shorter side above one threshold and
		/// the next two need it above 70. A fixed 50 by 50 resize is tried last whenever nothing
		/// was found, even on small images.
		/// </summary>
		private List<BarcodeResult> InternalReadWithResizing(Bitmap OriginalImage, int Pad = 0)
		{
			List<BarcodeResult> list = null;
			if (Math.Min(OriginalImage.Width, OriginalImage.Height) > NumericConstants.Int32(42))
			{
				list = this.InternalRead(NumericConstants.Int32(103), OriginalImage, Pad);
				if (list == null || list.Count == 0)
				{
					if (Math.Min(OriginalImage.Width, OriginalImage.Height) > 70)
					{
						list = this.InternalRead(NumericConstants.Int32(40), OriginalImage, Pad);
						if (list == null || list.Count == 0)
						{
							list = this.InternalRead(NumericConstants.Int32(81), OriginalImage, Pad);
						}
					}
				}
			}
			if (list == null || list.Count == 0)
			{
				list = this.InternalRead(50, 50, OriginalImage, Pad);
			}
			return list;
		}

		/// <summary>
		/// Tries three resize percentages in turn, the middle one fixed at 300, and stops at the
		/// first that finds anything.
		/// </summary>
		private List<BarcodeResult> InternalRead_NonTreatment(Bitmap OriginalImage, int Pad = 0)
		{
			List<BarcodeResult> list = this.InternalRead(NumericConstants.Int32(105), OriginalImage, Pad);
			if (list == null || list.Count == 0)
			{
				list = this.InternalRead(300, OriginalImage, Pad);
			}
			if (list == null || list.Count == 0)
			{
				list = this.InternalRead(NumericConstants.Int32(106), OriginalImage, Pad);
			}
			return list;
		}

		private List<BarcodeResult> InternalReadDirect(Bitmap SourceBitmap, int Pad = 0)
		{
			// ReadMany is used when multiple barcodes are expected and ReadOne otherwise. The
			// result then goes through ExtractBarcode with Pad, so locations are mapped back
			// through the border.
			TISensor.Barcode[] barcodes = this.ExpectMultipleBarcodes ? TISensor.BarcodeReaderExtension.ReadMany(SourceBitmap, this.ExpectBarcodeTypes, this.TryHarder) : TISensor.BarcodeReaderExtension.ReadOne(SourceBitmap, this.ExpectBarcodeTypes, this.TryHarder);
			return this.ExtractBarcode(barcodes, SourceBitmap, Pad);
		}

		private List<BarcodeResult> InternalRead(int newWidth, int newHeight, Bitmap OriginalImage, int Pad = 0)
		{
			List<BarcodeResult> result;
			// The resized copy is disposed on leaving the block, but each result's BarcodeImage is
			// cropped from it in ExtractBarcode before that happens.
			using (Bitmap sourceBitmap = OriginalImage.Resize(newWidth, newHeight))
			{
				TISensor.Barcode[] barcodes = this.ExpectMultipleBarcodes ? TISensor.BarcodeReaderExtension.ReadMany(sourceBitmap, this.ExpectBarcodeTypes, this.TryHarder) : TISensor.BarcodeReaderExtension.ReadOne(sourceBitmap, this.ExpectBarcodeTypes, this.TryHarder);
				result = this.ExtractBarcode(barcodes, sourceBitmap, Pad);
			}
			return result;
		}

		private List<BarcodeResult> InternalRead(int percent, Bitmap OriginalImage, int Pad = 0)
		{
			List<BarcodeResult> result;
			using (Bitmap sourceBitmap = OriginalImage.Resize(percent))
			{
				TISensor.Barcode[] barcodes = this.ExpectMultipleBarcodes ? TISensor.BarcodeReaderExtension.ReadMany(sourceBitmap, this.ExpectBarcodeTypes, this.TryHarder) : TISensor.BarcodeReaderExtension.ReadOne(sourceBitmap, this.ExpectBarcodeTypes, this.TryHarder);
				result = this.ExtractBarcode(barcodes, sourceBitmap, Pad);
			}
			return result;
		}

		private Bitmap InternalCropImage(Bitmap SourceBitmap, Rectangle? CropRectangle)
		{
			if (CropRectangle != null)
			{
				// Returns null when no crop is set, and the caller then uses the uncropped bitmap.
				return SourceBitmap.CropImage(CropRectangle.Value);
			}
			return null;
		}

		private void ExceptProHasnotBeenIncluded(BarcodeEncoding barcodeEncoding)
		{
			// Throws when the expected encoding is listed in ReaderNotSupports, naming that
			// encoding in the message.
			if (BarcodeReaderOptions.ReaderNotSupports.Contains(barcodeEncoding))
			{
				throw new DrabeRelCodeEncodingException(string.Format("{0} found", barcodeEncoding));
			}
		}

		private void ValidateLicenseIsValid()
		{
			// Throws unless the product is licensed or in valid development use.
			// LicenseValidator.CheckLicense runs in either accepted case.
			bool isLicensed = License.IsLicensed;
			if (!isLicensed)
			{
				if (!License.IsValidDevelopmentUse)
				{
					throw new Exception("Please make use of License.LicenseKey in DrabeRelcode namespace with a valid license to use this product");
				}
			}
			LicenseValidator.CheckLicense();
		}

		private void ExceptNonProfessionalLicensingVersion()
		{
			bool isLicensed = License.IsLicensed;
			// Runs only when a license is active, and throws an exception with an empty message if
			// the license method check fails.
			if (isLicensed && !LicensingHelper<DrabeRelCodeLicenseHelper>.CheckClassMethodName(License.GetActiveLicense(), "DiscoverStringFromLicense", typeof(GeneratedBarcode).Assembly))
			{
				throw new Exception("");
			}
		}

		private PageOrientation InternalGetPageOrientation(Bitmap barcode)
		{
			return BarcodeLocationExtension.GetPageOrientation(barcode);
		}

		/// <summary>
		/// Does nothing when RemoveFalsePos is off or there is at most one result. Otherwise
		/// two-dimensional barcodes are always kept. Each other result is re-read from its own
		/// cropped image, first at 0.25 scale and then at 0.5 scale if that finds nothing. It is
		/// kept only if the re-read text and type match, so an empty list can come back.
		/// </summary>
		private List<BarcodeResult> PostCorrectionByRules(List<BarcodeResult> BarcodeResults)
		{
			if (!this.RemoveFalsePos)
			{
				return BarcodeResults;
			}
			if (BarcodeResults.Count<BarcodeResult>() > 1)
			{
				List<BarcodeResult> result = new List<BarcodeResult>();
				foreach (BarcodeResult barcodeResult in BarcodeResults)
				{
					if (barcodeResult.BarcodeType.IsTwoDBarcode())
					{
						result.Add(barcodeResult);
					}
					else
					{
						TISensor.Barcode barcode;
						using (Bitmap bitmap = barcodeResult.BarcodeImage.Resize(0.25f))
						{
							barcode = TISensor.BarcodeReaderExtension.Read(bitmap, barcodeResult.BarcodeType, true);
						}
						if (barcode == null)
						{
							using (Bitmap bitmap2 = barcodeResult.BarcodeImage.Resize(0.5f))
							{
								barcode = TISensor.BarcodeReaderExtension.Read(bitmap2, barcodeResult.BarcodeType, true);
							}
						}
						if (barcode != null && barcodeResult.Text == barcode.Text && barcodeResult.BarcodeType == barcode.eBarcodeFormat.FromZXing())
						{
							result.Add(barcodeResult);
						}
					}
				}
				return result;
			}
			return BarcodeResults;
		}

		/// <summary>
		/// Runs the license and encoding checks first on each image, page or frame. It then crops,
		/// trims and adds a white border of pad pixels, where pad is the larger of a constant and
		/// the trimmed width divided by another constant.
		/// </summary>
		private BarcodeResult[] InternalRead(Bitmap InputBitmap)
		{
			this.ValidateLicenseIsValid();
			this.ExceptProHasnotBeenIncluded(this.ExpectBarcodeTypes);
			Bitmap croppedBitmap = this.InternalCropImage(InputBitmap, this.InternalCropArea());
			Bitmap trimmedBitmap = (croppedBitmap ?? InputBitmap).Trim();
			int pad = Math.Max(NumericConstants.Int32(40), trimmedBitmap.Width / NumericConstants.Int32(41));
			Bitmap borderedBitmap = trimmedBitmap.AddBorder(Color.White, pad);
			// The cropped bitmap can be disposed here because Trim has already produced
			// trimmedBitmap, which later steps use in its place.
			if (croppedBitmap != null)
			{
				croppedBitmap.Dispose();
			}
			List<BarcodeResult> results = this.InternalReadDirect(borderedBitmap, pad);
			if (results == null || results.Count == 0)
			{
				// The resize retries run without padding, on trimmedBitmap, and only at Detailed
				// speed or slower. With no options Speed is null, and the lifted comparison is
				// false, so the retries are skipped.
				if (this.Speed >= ReadingSpeed.Detailed)
				{
					results = this.InternalReadWithResizing(trimmedBitmap, 0);
					if (results == null || results.Count == 0)
					{
						results = this.InternalRead_NonTreatment(trimmedBitmap, 0);
					}
				}
			}
			trimmedBitmap.Dispose();
			borderedBitmap.Dispose();
			// This check runs after decoding, so an exception here discards results that were
			// already found.
			this.ExceptNonProfessionalLicensingVersion();
			return results.ToArray();
		}
	}
}
