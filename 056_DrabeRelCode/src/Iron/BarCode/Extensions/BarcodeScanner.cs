/*
 * Reads barcodes from images, multi-frame images and PDF documents under an optional
 * BarcodeReaderOptions object, and returns BarcodeResult arrays sorted by PageNumber. The entry
 * points Read, ReadImages, ReadPdf and ReadPdfs turn their inputs into Image<Rgba32> frames or
 * rendered PDF pages, and pass each one to ReadImage. ReadImage checks licensing and the expected
 * encodings, stores the source size in thread-local storage, prepares a copy of the image and then
 * chooses by scan mode between the detection model, detection only, or BasicScan. BasicScan
 * escalates through cropping, a white border, enhancement, rescaling and repeated read-and-mask
 * passes, depending on the reading speed. ToBarcodeResults turns each decoded ZXing result into a
 * BarcodeResult with corner points and a cropped image, and drops false positives. Batch methods
 * can run in parallel when Multithreaded is set; they append to a shared list under a lock and
 * sort it afterwards.
 */
using DrabeRelCode;
using DrabeRelCode.Exceptions;
using IronSoftware.Exceptions;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AnyBitmap = IronSoftware.Drawing.AnyBitmap;
using PointF = IronSoftware.Drawing.PointF;

namespace Iron.BarCode.Extensions
{
      /// <summary>
      /// Holds one options object plus a detection-model flag, and each options-derived property
      /// below supplies its own default when Options is null: all encodings, multiple barcodes
      /// expected, false-positive removal on, Auto scan mode, a 0.7 confidence threshold, and
      /// single-threaded reading.
      /// </summary>
      internal sealed class BarcodeScanner
      {
            /// <summary>
            /// Set only by the constructors; in Auto scan mode it decides whether ReadImage uses
            /// ReadWithDetectionModel or falls back to BasicScan.
            /// </summary>
            private bool hasDetectionModel;

            private BarcodeReaderOptions options;

            /// <summary>
            /// Thread-local so that parallel reads of different images don't overwrite each other's
            /// source size; ReadImage sets it, and ToBarcodeResults reads it later in the same call
            /// chain on the same thread.
            /// </summary>
            private readonly ThreadLocal<int> sourceWidth = new ThreadLocal<int>();

            private readonly ThreadLocal<int> sourceHeight = new ThreadLocal<int>();

            private BarcodeReaderOptions Options
            {
                  get
                  {
                        return options;
                  }

                  set
                  {
                        options = value;
                  }
            }

            private bool Multithreaded
            {
                  get
                  {
                        // False when there are no options, so a scanner built without options
                        // reads batches sequentially.
                        return Options != null && Options.Multithreaded;
                  }
            }

            private int MaxParallelThreads
            {
                  get
                  {
                        // A zero or negative setting falls back to 4, so MaxParallelThreads = 0
                        // gives a MaxDegreeOfParallelism of 4.
                        return (Options != null && Options.MaxParallelThreads > 0) ? Options.MaxParallelThreads : 4;
                  }
            }

            private IronSoftware.Drawing.Rectangle CropArea
            {
                  get
                  {
                        // The null-conditional access gives null when there are no options, and
                        // CropToArea then leaves the image whole.
                        IronSoftware.Drawing.Rectangle cropArea = Options?.CropArea;

                        // A rectangle with zero width or zero height counts as no crop at all. The
                        // cast to object compares the reference itself rather than any overloaded
                        // equality operator on the rectangle type.
                        if ((object)cropArea != null && (cropArea.Height == 0 || cropArea.Width == 0))
                        {
                              cropArea = null;
                        }

                        return cropArea;
                  }
            }

            private bool ExpectMultipleBarcodes
            {
                  get
                  {
                        // With no options, several barcodes are expected, so Decode uses the
                        // multiple-result path.
                        return Options == null || Options.ExpectMultipleBarcodes;
                  }
            }

            private BarcodeEncoding ExpectBarcodeTypes
            {
                  get
                  {
                        // Defaults to every encoding when options or their value are missing;
                        // ReadImage validates this value before scanning.
                        return Options?.ExpectBarcodeTypes ?? BarcodeEncoding.All;
                  }
            }

            private ReadingSpeed? Speed
            {
                  get
                  {
                        return Options?.Speed;
                  }
            }

            private bool UseCode39ExtendedMode
            {
                  get
                  {
                        return Options != null && Options.UseCode39ExtendedMode;
                  }
            }

            private bool RemoveFalsePositive
            {
                  get
                  {
                        return Options == null || Options.RemoveFalsePositive;
                  }
            }

            private string PdfPassword
            {
                  get
                  {
                        // Only PdfBarcodeReaderOptions carries a password; plain image options
                        // yield null.
                        return (Options is PdfBarcodeReaderOptions pdfBarcodeReaderOptions) ? pdfBarcodeReaderOptions?.Password : null;
                  }
            }

            private int PdfDpi
            {
                  get
                  {
                        // 200 DPI is used unless the options are PDF options with a positive DPI,
                        // e.g. DPI = 0 still renders at 200.
                        int result = 200;

                        if (Options is PdfBarcodeReaderOptions pdfBarcodeReaderOptions)
                        {
                              result = ((pdfBarcodeReaderOptions != null && pdfBarcodeReaderOptions.DPI > 0) ? pdfBarcodeReaderOptions.DPI : result);
                        }

                        return result;
                  }
            }

            private double PdfScale
            {
                  get
                  {
                        // 3.5 unless PDF options give a positive Scale.
                        double result = 3.5;

                        if (Options is PdfBarcodeReaderOptions pdfBarcodeReaderOptions)
                        {
                              result = ((pdfBarcodeReaderOptions.Scale > 0.0) ? pdfBarcodeReaderOptions.Scale : result);
                        }

                        return result;
                  }
            }

            private IEnumerable<int> PdfPageNumbers
            {
                  get
                  {
                        // Null for non-PDF options or when no pages are set, which ReadPdfBytes
                        // treats as no page selection.
                        return (Options is PdfBarcodeReaderOptions pdfBarcodeReaderOptions) ? pdfBarcodeReaderOptions?.PageNumbers : null;
                  }
            }

            private BarcodeScanMode? ScanMode
            {
                  get
                  {
                        // The ?? operator makes the result non-null in every case, so the HasValue
                        // check in ReadImage always passes.
                        return Options?.ScanMode ?? BarcodeScanMode.Auto;
                  }
            }

            private double ConfidenceThreshold
            {
                  get
                  {
                        // 0.7 is used only when there are no options at all; otherwise the options
                        // value is passed through as it is.
                        return (Options != null) ? Options.ConfidenceThreshold : 0.7;
                  }
            }

            internal int SourceWidth
            {
                  get
                  {
                        return sourceWidth.Value;
                  }

                  set
                  {
                        sourceWidth.Value = value;
                  }
            }

            internal int SourceHeight
            {
                  get
                  {
                        return sourceHeight.Value;
                  }

                  set
                  {
                        sourceHeight.Value = value;
                  }
            }

            private bool TryHarder
            {
                  get
                  {
                        ReadingSpeed? speed = Speed;

                        // True unless Speed is exactly Faster, so a null speed also means trying
                        // harder. The & operator evaluates both operands, but the result is the
                        // same as with &&.
                        return !((speed.GetValueOrDefault() == ReadingSpeed.Faster) & speed.HasValue);
                  }
            }

            /// <summary>
            /// Without options every property falls back to its default.
            /// </summary>
            internal BarcodeScanner(bool detectionModelAvailable = false)
            {
                  hasDetectionModel = detectionModelAvailable;
            }

            internal BarcodeScanner(BarcodeReaderOptions readerOptions, bool detectionModelAvailable = false)
            {
                  Options = readerOptions;
                  hasDetectionModel = detectionModelAvailable;
            }

            /// <summary>
            /// Each input is read as a whole PDF by ReadPdf. Every result from input i has its
            /// PageNumber overwritten with i + 1, so after the sort results are grouped by input
            /// position, not by page inside a document.
            /// </summary>
            internal BarcodeResult[] ReadPdfs(IEnumerable<object> inputs)
            {
                  List<BarcodeResult> list = new List<BarcodeResult>();

                  // The inputs are materialized once so that every thread indexes the same stable
                  // array.
                  object[] array = inputs.ToArray();

                  if (Multithreaded)
                  {
                        // List<T> isn't thread-safe, so ReadPdfInto adds to the shared list under
                        // a lock; the append order across inputs then depends on thread timing,
                        // which the sort below evens out.
                        Parallel.ForEach(Enumerable.Range(0, array.Count()), new ParallelOptions
                        {
                              MaxDegreeOfParallelism = MaxParallelThreads
                        }, delegate (int i)
                        {
                              ReadPdfInto(list, i, array);
                        });
                  }
                  else
                  {
                        for (int i = 0; i < array.Length; i++)
                        {
                              ReadPdfInto(list, i, array);
                        }
                  }

                  // OrderBy is stable, so results with the same PageNumber keep the order in which
                  // they were appended.
                  return (from x in list
                          orderby x.PageNumber
                          select x).ToArray();
            }

            /// <summary>
            /// Accepts a Stream (copied from its current position), a byte array, or a file path
            /// string, and hands the bytes to ReadPdfBytes; any other type throws
            /// NotSupportedException.
            /// </summary>
            internal BarcodeResult[] ReadPdf(object input)
            {
                  try
                  {
                        byte[] bytes = null;

                        if (input is Stream)
                        {
                              using (MemoryStream memoryStream = new MemoryStream())
                              {
                                    (input as Stream).CopyTo(memoryStream);

                                    bytes = memoryStream.ToArray();
                              }
                        }
                        else if (input is byte[])
                        {
                              bytes = (byte[])input;
                        }
                        else if (input is string)
                        {
                              bytes = File.ReadAllBytes((string)input);
                        }
                        else
                        {
                              throw new NotSupportedException("Unsupported Imput Type");
                        }

                        if (bytes != null)
                        {
                              return ReadPdfBytes(bytes);
                        }

                        return null;
                  }
                  catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
                  {
                        throw new NotSupportedException("Something is wrong, DrabeRelCode supports .Net 4.6 or above.", ex);
                  }
            }

            /// <summary>
            /// The same batch pattern as ReadPdfs, but each input goes through Read, so a path
            /// ending in .pdf is still rendered as a PDF. Every result's PageNumber becomes its
            /// input position plus one.
            /// </summary>
            internal BarcodeResult[] ReadImages(IEnumerable<object> inputs)
            {
                  List<BarcodeResult> list = new List<BarcodeResult>();

                  object[] array = inputs.ToArray();

                  if (Multithreaded)
                  {
                        Parallel.ForEach(Enumerable.Range(0, array.Count()), new ParallelOptions
                        {
                              MaxDegreeOfParallelism = MaxParallelThreads
                        }, delegate (int i)
                        {
                              ReadImageInto(list, i, array);
                        });
                  }
                  else
                  {
                        for (int i = 0; i < array.Length; i++)
                        {
                              ReadImageInto(list, i, array);
                        }
                  }

                  return (from x in list
                          orderby x.PageNumber
                          select x).ToArray();
            }

            /// <summary>
            /// A path string ending in .pdf, compared after ToLower so ".PDF" also matches, is read
            /// as a PDF. Any other input is turned into frames by mkoues.bnnbnm: more than one
            /// frame goes to ReadFrames, and a single frame goes straight to ReadImage.
            /// </summary>
            internal BarcodeResult[] Read(object input)
            {
                  BarcodeResult[] array = null;

                  if (input is string text && text.ToLower().EndsWith(".pdf"))
                  {
                        array = ReadPdfBytes(File.ReadAllBytes(text));

                        // ToArray hands back a new array rather than the one ReadPdfBytes built.
                        return array.ToArray();
                  }

                  try
                  {
                        List<Image<Rgba32>> list = mkoues.bnnbnm(input);

                        if (list.Count > 1)
                        {
                              array = ReadFrames(list);
                        }
                        else
                        {
                              // An empty frame list makes the indexer throw
                              // ArgumentOutOfRangeException, which the filter below doesn't catch.
                              array = ReadImage(list[0]);
                        }

                        return array.ToArray();
                  }
                  catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
                  {
                        throw new NotSupportedException("Something is wrong, DrabeRelCode supports .Net 4.6 or above. ", ex);
                  }
            }

            /// <summary>
            /// Reads one batch input and stamps its results with the one-based input position; the
            /// lock is taken per item because several threads may add to the same list.
            /// </summary>
            private void ReadImageInto(List<BarcodeResult> results, int index, object[] inputs)
            {
                  object o = inputs[index];

                  foreach (BarcodeResult item in Read(o))
                  {
                        lock (results)
                        {
                              item.PageNumber = index + 1;

                              results.Add(item);
                        }
                  }
            }

            /// <summary>
            /// Reads one batch PDF and replaces the page numbers that ReadPdfBytes assigned with
            /// the one-based input position.
            /// </summary>
            private void ReadPdfInto(List<BarcodeResult> results, int index, object[] inputs)
            {
                  foreach (BarcodeResult item in ReadPdf(inputs[index]))
                  {
                        lock (results)
                        {
                              item.PageNumber = index + 1;

                              results.Add(item);
                        }
                  }
            }

            /// <summary>
            /// When ExpectMultipleBarcodes is false only the first frame is read, so later frames
            /// of a multi-frame image are ignored; otherwise every frame is read, in parallel if
            /// enabled, and stamped with its frame index plus one.
            /// </summary>
            private BarcodeResult[] ReadFrames(List<Image<Rgba32>> frames)
            {
                  List<BarcodeResult> list = new List<BarcodeResult>();

                  if (ExpectMultipleBarcodes)
                  {
                        if (Multithreaded)
                        {
                              Parallel.ForEach(Enumerable.Range(0, frames.Count), new ParallelOptions
                              {
                                    MaxDegreeOfParallelism = MaxParallelThreads
                              }, delegate (int i)
                              {
                                    ReadFrameInto(list, i, frames[i]);
                              });
                        }
                        else
                        {
                              for (int i = 0; i < frames.Count; i++)
                              {
                                    ReadFrameInto(list, i, frames[i]);
                              }
                        }
                  }
                  else
                  {
                        ReadFrameInto(list, 0, frames[0]);
                  }

                  return (from x in list
                          orderby x.PageNumber
                          select x).ToArray();
            }

            private void ReadFrameInto(List<BarcodeResult> results, int index, Image<Rgba32> frame)
            {
                  // Each frame is read through a clone that is disposed once its results are
                  // collected; the frames in the list themselves aren't disposed here.
                  using (Image<Rgba32> frameCopy = frame.Clone())
                  {
                        foreach (BarcodeResult item in ReadImage(frameCopy))
                        {
                              lock (results)
                              {
                                    item.PageNumber = index + 1;

                                    results.Add(item);
                              }
                        }
                  }
            }

            /// <summary>
            /// Renders the selected pages through mkoufa.tusfrt at PdfDpi with PdfPassword, scans
            /// each rendered page image, and sorts the results by the page number each rendered
            /// page carries rather than by loop position.
            /// </summary>
            private BarcodeResult[] ReadPdfBytes(byte[] pdfBytes)
            {
                  List<mkoufa.apfykk> pages;

                  try
                  {
                        // One-based page numbers from the options become zero-based indexes; null
                        // or empty selections stay null, and null is passed on as the page list.
                        int[] pageIndexes = ToZeroBasedPageIndexes(PdfPageNumbers);

                        List<int> pageIndexList = pageIndexes?.ToList();

                        pages = mkoufa.tusfrt(pdfBytes, PdfDpi, pageIndexList, null, null, PdfPassword);
                  }
                  catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
                  {
                        // Only platform-level load failures are turned into NotSupportedException;
                        // wrong passwords or corrupt files surface as whatever mkoufa.tusfrt
                        // throws.
                        throw new NotSupportedException("Reading PDF documents is not supported on this platform.", ex);
                  }

                  List<BarcodeResult> list = new List<BarcodeResult>();

                  if (Multithreaded)
                  {
                        Parallel.ForEach(Enumerable.Range(0, pages.Count()), new ParallelOptions
                        {
                              MaxDegreeOfParallelism = MaxParallelThreads
                        }, delegate (int i)
                        {
                              ReadPdfPageInto(list, pages[i]);
                        });
                  }
                  else
                  {
                        for (int i = 0; i < pages.Count; i++)
                        {
                              ReadPdfPageInto(list, pages[i]);
                        }
                  }

                  return (from x in list
                          orderby x.PageNumber
                          select x).ToArray();
            }

            /// <summary>
            /// Shifts each page number down by one while keeping its order, e.g. {1, 3} becomes {0,
            /// 2}. A null or empty input returns null, never an empty array.
            /// </summary>
            private int[] ToZeroBasedPageIndexes(IEnumerable<int> pageNumbers)
            {
                  int[] array = null;

                  if (pageNumbers != null && pageNumbers.Count() > 0)
                  {
                        array = new int[pageNumbers.Count()];

                        for (int i = 0; i < pageNumbers.Count(); i++)
                        {
                              array[i] = pageNumbers.ElementAt(i) - 1;
                        }
                  }

                  return array;
            }

            /// <summary>
            /// Scans one rendered page and keeps its results under the shared-list lock, stamping
            /// each with page.adrvxb.
            /// </summary>
            private void ReadPdfPageInto(List<BarcodeResult> results, mkoufa.apfykk page)
            {
                  foreach (BarcodeResult item in ReadImage(page.adrvwy))
                  {
                        lock (results)
                        {
                              // Text made only of '0' characters, or empty text, is suspect:
                              // "000".Trim('0') has length 0. Such a result is skipped in
                              // OnlyBasicScan mode, or when it lacks four corner points.
                              // Detection-only results have empty text but four points, so they
                              // survive in the other modes.
                              if (item.Text.Trim('0').Length <= 0)
                              {
                                    BarcodeScanMode? barcodeScanMode = ScanMode;

                                    if (((barcodeScanMode.GetValueOrDefault() == BarcodeScanMode.OnlyBasicScan) && barcodeScanMode.HasValue) || !HasFourPoints(item))
                                    {
                                          continue;
                                    }
                              }

                              item.PageNumber = page.adrvxb;

                              results.Add(item);
                        }
                  }
            }

            /// <summary>
            /// True only when the result exists and has exactly four corner points.
            /// </summary>
            private bool HasFourPoints(BarcodeResult result)
            {
                  if (result != null && result.Points.Length == 4)
                  {
                        return true;
                  }

                  return false;
            }

            /// <summary>
            /// Converts ZXing results decoded from image into BarcodeResults. When region is given,
            /// the rectangle and corners come from that detection region; otherwise bounds are
            /// measured in the image (which may include a border) and mapped back to the source
            /// size for the corner points. A null or empty input yields an empty list.
            /// </summary>
            private List<BarcodeResult> ToBarcodeResults(IEnumerable<ZXing.Result> decoded, Image<Rgba32> image, int border, RectangleF? region = null)
            {
                  List<BarcodeResult> list = new List<BarcodeResult>();

                  if (decoded != null && decoded.Count() > 0)
                  {
                        foreach (ZXing.Result item in decoded)
                        {
                              // A result is dropped only when all three hold: mkoueu.phbxqf is
                              // false for its format, RemoveFalsePositive is on, and mkouev.nqaqbc
                              // rejects it against this image and the options.
                              if (!mkoueu.phbxqf(item.BarcodeFormat) && RemoveFalsePositive && !mkouev.nqaqbc(image, item, Options))
                              {
                                    continue;
                              }

                              PointF[] points;

                              Rectangle? barcodeImageRectangle;

                              if (region.HasValue)
                              {
                                    // Region coordinates are truncated to whole pixels for the
                                    // crop rectangle, e.g. X = 12.8 becomes 12.
                                    barcodeImageRectangle = new Rectangle((int)region.Value.X, (int)region.Value.Y, (int)region.Value.Width, (int)region.Value.Height);

                                    // Null bounds are passed safely here because GetCornerPoints
                                    // reads the region first and never touches bounds when a
                                    // region is present.
                                    points = GetCornerPoints(null, region);
                              }
                              else
                              {
                                    // These bounds are in the coordinates of the image being
                                    // decoded and include any border, which is why they are used
                                    // for cropping before being mapped.
                                    Dictionary<string, int> bounds = mkouev.nqaqbb(item, image, border);

                                    barcodeImageRectangle = GetBarcodeRectangle(bounds);

                                    // Maps the bounds to the original source size stored by
                                    // ReadImage, using the current image size and the border, so
                                    // that the reported points refer to the caller's image.
                                    Dictionary<string, int> sourceBounds = mkouev.nqaqbg(bounds, SourceWidth, SourceHeight, image.Width, image.Height, border);

                                    points = GetCornerPoints(sourceBounds);
                              }

                              BarcodeResult result = new BarcodeResult
                              {
                                    BarcodeType = mkoueu.phbxqg(item.BarcodeFormat),

                                    Value = item.Text,

                                    BinaryValue = item.RawBytes,

                                    BarcodeImage = (AnyBitmap)CropBarcodeImage(image, item, barcodeImageRectangle),

                                    PageOrientation = mkouev.nqaqbl(image),

                                    Rotation = mkouev.nqaqbk(item),

                                    Points = points
                              };

                              // Must run after the result is built, because it reads BarcodeType
                              // and rewrites Value.
                              NormalizeCode128(item, result);

                              try
                              {
                                    // BinaryValue is recomputed from the text by
                                    // GeneratedBarcode.wbawkd. If that call throws, the raw bytes
                                    // from ZXing set above are kept.
                                    result.BinaryValue = GeneratedBarcode.wbawkd(result.Text);
                              }
                              catch
                              {
                              }

                              list.Add(result);
                        }
                  }

                  return list;
            }

            /// <summary>
            /// Needs all four keys and a positive MAX_X, otherwise returns null. For example, MIN_X
            /// 10, MAX_X 110, MIN_Y 20 and MAX_Y 70 give x 10, y 20, width 100 and height 50.
            /// </summary>
            internal Rectangle? GetBarcodeRectangle(Dictionary<string, int> bounds)
            {
                  if (bounds.ContainsKey("MIN_X") && bounds.ContainsKey("MIN_Y") && bounds.ContainsKey("MAX_Y") && bounds.ContainsKey("MAX_X") && bounds["MAX_X"] > 0)
                  {
                        int x = (bounds.ContainsKey("MIN_X") ? bounds["MIN_X"] : 0);

                        int y = (bounds.ContainsKey("MIN_Y") ? bounds["MIN_Y"] : 0);

                        int width = (bounds.ContainsKey("MAX_X") ? bounds["MAX_X"] : 0) - x;

                        int height = (bounds.ContainsKey("MAX_Y") ? bounds["MAX_Y"] : 0) - y;

                        return new Rectangle(x, y, width, height);
                  }

                  return null;
            }

            /// <summary>
            /// Applies only to plain Code128 results. The ZXing symbology identifier "]C1" marks
            /// GS1 data, so the type becomes Code128GS1 and that prefix is removed from the value;
            /// then all control characters are removed from every Code128 value.
            /// </summary>
            private static void NormalizeCode128(ZXing.Result decoded, BarcodeResult result)
            {
                  if (!IsCode128(result))
                  {
                        return;
                  }

                  if (decoded.ResultMetadata.ContainsKey(ZXing.ResultMetadataType.SYMBOLOGY_IDENTIFIER) && decoded.ResultMetadata[ZXing.ResultMetadataType.SYMBOLOGY_IDENTIFIER].Equals("]C1"))
                  {
                        result.BarcodeType = BarcodeEncoding.Code128GS1;

                        result.Value = result.Value.Replace("]C1", "");
                  }

                  // Char.IsControl also matches separators such as the group separator U+001D, so
                  // GS1 field separators disappear from Value.
                  result.Value = new string(result.Value.Where((char c) => !Char.IsControl(c)).ToArray());
            }

            private static bool IsCode128(BarcodeResult result)
            {
                  return result.BarcodeType == BarcodeEncoding.Code128;
            }

            /// <summary>
            /// Returns four corners in the order top-left, top-right, bottom-left, bottom-right,
            /// which isn't clockwise. Region (5, 5, 10, 20) gives (5,5), (15,5), (5,25), (15,25).
            /// Any missing bound key gives null instead of an array.
            /// </summary>
            internal PointF[] GetCornerPoints(Dictionary<string, int> bounds, RectangleF? region = null)
            {
                  float? minX;
                  float? minY;
                  float? maxX;
                  float? maxY;
                  if (region.HasValue)
                  {
                        minX = region.Value.X;
                        minY = region.Value.Y;
                        maxX = region.Value.X + region.Value.Width;
                        maxY = region.Value.Y + region.Value.Height;
                  }
                  else
                  {
                        minX = (bounds.ContainsKey("MIN_X") ? new float?((float)bounds["MIN_X"]) : null);

                        minY = (bounds.ContainsKey("MIN_Y") ? new float?((float)bounds["MIN_Y"]) : null);

                        maxX = (bounds.ContainsKey("MAX_X") ? new float?((float)bounds["MAX_X"]) : null);

                        maxY = (bounds.ContainsKey("MAX_Y") ? new float?((float)bounds["MAX_Y"]) : null);
                  }

                  if (minX.HasValue && maxX.HasValue && minY.HasValue && maxY.HasValue)
                  {
                        return new PointF[]
                        {
                              new PointF(minX.Value, minY.Value), new PointF(maxX.Value, minY.Value), new PointF(minX.Value, maxY.Value), new PointF(maxX.Value, maxY.Value)
                        };
                  }

                  return null;
            }

            /// <summary>
            /// Always returns a new image that the caller owns. The given area is used when its
            /// right and bottom edges fit inside the image; otherwise the rectangle from
            /// mkoues.bnnbno is used; failing both, the whole image is cloned.
            /// </summary>
            internal static Image<Rgba32> CropBarcodeImage(Image<Rgba32> image, ZXing.Result decoded, Rectangle? area)
            {
                  if (area.HasValue && area.Value.Width + area.Value.X <= image.Width && area.Value.Height + area.Value.Y <= image.Height)
                  {
                        return image.Clone(delegate (IImageProcessingContext g)
                        {
                              // Setting a white background before cropping fills any transparent
                              // pixels in the result.
                              g.BackgroundColor(Color.White).Crop(area.Value);
                        });
                  }

                  IronSoftware.Drawing.Rectangle rectangle = mkoues.bnnbno(decoded, image);

                  if (!(rectangle is null))
                  {
                        return image.Clone(delegate (IImageProcessingContext g)
                        {
                              g.BackgroundColor(Color.White).Crop(new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height));
                        });
                  }

                  return image.Clone();
            }

            /// <summary>
            /// Decodes a clone of image, then paints a white box over the axis-aligned extent of
            /// every result with four points and returns that masked copy. Covering barcodes
            /// already found lets the next pass find others. The caller disposes the returned
            /// image, which is always a new clone.
            /// </summary>
            private Image<Rgba32> ReadAndMaskBarcodes(Image<Rgba32> image, out List<BarcodeResult> results, int border = 0)
            {
                  results = new List<BarcodeResult>();

                  using (Image<Rgba32> imageCopy = image.Clone())
                  {
                        results = ToBarcodeResults(Decode(imageCopy), imageCopy, border);
                  }

                  if (results.Count > 0)
                  {
                        SolidBrush solidBrush = new SolidBrush(Color.White);

                        using (Image<Rgba32> masked = image.Clone())
                        {
                              foreach (BarcodeResult item in results)
                              {
                                    if (item.Points != null && item.Points.Length == 4)
                                    {
                                          float minX = item.Points.Min((PointF p) => p.X);

                                          float maxX = item.Points.Max((PointF p) => p.X);

                                          float minY = item.Points.Min((PointF p) => p.Y);

                                          float maxY = item.Points.Max((PointF p) => p.Y);

                                          float width = maxX - minX;

                                          float height = maxY - minY;

                                          RectangleF location = new RectangleF(minX, minY, width, height);

                                          masked.Mutate(delegate (IImageProcessingContext g)
                                          {
                                                g.Fill(solidBrush, location);
                                          });
                                    }
                                    else
                                    {
                                          // Results without four points are still returned, but
                                          // they aren't masked, so a later pass may find them
                                          // again.
                                          IronSoftware.Logger.Log("Empty barcode points", ConsoleColor.DarkYellow);
                                    }
                              }

                              // A further clone is returned because masked is disposed when the
                              // using block ends.
                              return masked.Clone();
                        }
                  }

                  return image.Clone();
            }

            /// <summary>
            /// Decodes at full size first. When the shorter side is over 1000 px, the half-scale
            /// result replaces the full-size one, and if that is empty and the shorter side is over
            /// 1500 px, quarter scale is tried. A 1200 x 1600 image is therefore tried at full and
            /// half size, never at quarter size.
            /// </summary>
            private List<BarcodeResult> ReadWithDownscaling(Image<Rgba32> image, int border = 0)
            {
                  List<BarcodeResult> list = new List<BarcodeResult>();

                  using (Image<Rgba32> imageCopy = image.Clone())
                  {
                        list = ToBarcodeResults(Decode(imageCopy), imageCopy, border);
                        if (Math.Min(image.Width, image.Height) > 1000)
                        {
                              list = ReadScaled(imageCopy, 0.5f, border);

                              if (list == null || list.Count == 0)
                              {
                                    if (Math.Min(image.Width, image.Height) > 1500)
                                    {
                                          list = ReadScaled(imageCopy, 0.25f, border);
                                    }
                              }
                        }
                  }

                  return list;
            }

            /// <summary>
            /// Tries 2x, then 3x, then 4x scaling, stopping at the first scale that yields any
            /// result; the result is empty if all three fail.
            /// </summary>
            private List<BarcodeResult> ReadWithUpscaling(Image<Rgba32> image, int border = 0)
            {
                  List<BarcodeResult> list = new List<BarcodeResult>();

                  if (list == null || list.Count == 0)
                  {
                        list = ReadScaled(image, 2f, border);
                  }

                  if (list == null || list.Count == 0)
                  {
                        list = ReadScaled(image, 3f, border);
                  }

                  if (list == null || list.Count == 0)
                  {
                        list = ReadScaled(image, 4f, border);
                  }

                  return list;
            }

            /// <summary>
            /// Narrow images, 500 px wide or less, are read only through upscaling and never at
            /// their own size; wider images get a single native-size decode.
            /// </summary>
            private List<BarcodeResult> ReadBySize(Image<Rgba32> image, int border = 0)
            {
                  if (image.Width <= 500)
                  {
                        return ReadWithUpscaling(image, border);
                  }

                  return ToBarcodeResults(Decode(image), image, border);
            }

            private List<BarcodeResult> ReadScaled(Image<Rgba32> image, float scaleFactor, int border = 0)
            {
                  using (Image<Rgba32> scaled = image.Clone(delegate (IImageProcessingContext i)
                  {
                        i.Resize(GetScaledSize(image, scaleFactor));
                  }))
                  {
                        return ToBarcodeResults(Decode(scaled), scaled, border);
                  }
            }

            /// <summary>
            /// Both dimensions are truncated toward zero, e.g. 333 x 201 at 0.5 gives 166 x 100.
            /// </summary>
            private Size GetScaledSize(Image<Rgba32> image, float scaleFactor)
            {
                  return new Size((int)((float)image.Width * scaleFactor), (int)((float)image.Height * scaleFactor));
            }

            /// <summary>
            /// Picks the multiple-result or single-result decoder from ExpectMultipleBarcodes; both
            /// receive TryHarder and the options.
            /// </summary>
            private ZXing.Result[] Decode(Image<Rgba32> image)
            {
                  if (ExpectMultipleBarcodes)
                  {
                        return mkouex.elpowi(image, TryHarder, Options);
                  }

                  return mkouex.elpowh(image, TryHarder, Options);
            }

            /// <summary>
            /// Returns the input instance itself, not a copy, when area is null, so disposing the
            /// result also disposes the input. Otherwise the crop rectangle comes from
            /// mkoues.bnnbnu for this image.
            /// </summary>
            private Image<Rgba32> CropToArea(Image<Rgba32> image, IronSoftware.Drawing.Rectangle area)
            {
                  if ((object)area != null)
                  {
                        IronSoftware.Drawing.Rectangle rectangle = mkoues.bnnbnu(image, area);

                        return image.Clone(delegate (IImageProcessingContext i)
                        {
                              i.Crop(new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height));
                        });
                  }

                  return image;
            }

            /// <summary>
            /// Throws when the requested encoding is one of the values listed in
            /// BarcodeReaderOptions.qswxsh.
            /// </summary>
            private void ValidateEncoding(BarcodeEncoding encoding)
            {
                  if (BarcodeReaderOptions.qswxsh.Contains(encoding))
                  {
                        throw new DrabeRelCodeEncodingException(string.Format("One or more of the selected barcode options are not supported: {0}", encoding));
                  }
            }

            /// <summary>
            /// Scans the crop area first, then escalates in steps. If a Faster read found anything
            /// it stops there. Otherwise it reads a bordered copy and keeps it if it finds more. If
            /// still nothing was found and the speed is Detailed or above, it tries an enhanced
            /// copy with downscaling and then upscaling. With ExtremeDetail, all of that is
            /// replaced by repeated read-and-mask passes.
            /// </summary>
            private List<BarcodeResult> BasicScan(Image<Rgba32> image)
            {
                  using (Image<Rgba32> cropped = CropToArea(image, CropArea))
                  {
                        List<BarcodeResult> list = ReadBySize(cropped);

                        ReadingSpeed? readingSpeed = Speed;

                        // Only the combination of Faster speed and at least one result skips the
                        // further steps; Faster with no result still goes on to the bordered read.
                        bool fastAndFound = list != null && list.Count != 0 && (readingSpeed.GetValueOrDefault() == ReadingSpeed.Faster) && readingSpeed.HasValue;

                        if (!fastAndFound)
                        {
                              // The border is at least 25 px and otherwise 5% of the width: width
                              // 2000 gives 100, and width 300 gives 25.
                              int border = Math.Max(25, cropped.Width / 20);

                              using (Image<Rgba32> bordered = mkoues.bnnbny(cropped, border))
                              {
                                    // The border value is passed along so that ToBarcodeResults
                                    // can remove it when mapping points back to the source.
                                    List<BarcodeResult> borderedResults = ReadBySize(bordered, border);

                                    // The bordered results replace the first ones only when there
                                    // are strictly more of them; a tie keeps the unbordered
                                    // results.
                                    if (borderedResults.Count > list.Count)
                                    {
                                          list = borderedResults;
                                    }
                              }

                              if (list == null || list.Count == 0)
                              {
                                    readingSpeed = Speed;

                                    // The lifted comparison is false for a null speed, so only set
                                    // speeds at or above Detailed in the enum's numeric order
                                    // reach the enhanced passes.
                                    if (readingSpeed >= ReadingSpeed.Detailed & readingSpeed.HasValue)
                                    {
                                          using (Image<Rgba32> enhanced = mkoues.bnnbnx(cropped))
                                          {
                                                list = ReadWithDownscaling(enhanced);

                                                if (list == null || list.Count == 0)
                                                {
                                                      list = ReadWithUpscaling(enhanced);
                                                }
                                          }
                                    }
                              }
                        }

                        readingSpeed = Speed;

                        // ExtremeDetail discards whatever the earlier steps found and uses only
                        // the results of the masking loop.
                        if (readingSpeed.GetValueOrDefault() == ReadingSpeed.ExtremeDetail && readingSpeed.HasValue)
                        {
                              List<BarcodeResult> allResults = new List<BarcodeResult>();

                              Image<Rgba32> remaining = cropped.Clone();

                              while (true)
                              {
                                    Image<Rgba32> masked = ReadAndMaskBarcodes(remaining, out List<BarcodeResult> found, 0);
                                    // The previous working image is disposed before it is
                                    // replaced, so only one masked copy is held at a time.
                                    remaining.Dispose();
                                    remaining = masked;

                                    int foundCount = found.Count();

                                    allResults.AddRange(found);

                                    // The loop ends when a pass finds nothing, or when none of its
                                    // results has four points, since only those get masked out for
                                    // the next pass.
                                    if (foundCount <= 0 || !found.Any((BarcodeResult r) => r.Points != null && r.Points.Length == 4))
                                    {
                                          break;
                                    }
                              }

                              remaining.Dispose();
                              list = allResults;
                        }

                        return list;
                  }
            }

            /// <summary>
            /// The order matters: the license and encoding checks come first, and the source size
            /// is stored before mkoues.bnnbnr prepares a copy, so that points can be mapped back to
            /// the caller's original dimensions. The image passed in is only cloned, never
            /// modified.
            /// </summary>
            private BarcodeResult[] ReadImage(Image<Rgba32> image)
            {
                  EnsureLicensed();

                  ValidateEncoding(ExpectBarcodeTypes);

                  SourceWidth = image.Width;

                  SourceHeight = image.Height;

                  using (Image<Rgba32> imageCopy = image.Clone())
                  {
                        using (Image<Rgba32> prepared = mkoues.bnnbnr(imageCopy, Options))
                        {
                              List<BarcodeResult> list = new List<BarcodeResult>();

                              BarcodeScanMode? barcodeScanMode = ScanMode;

                              // ScanMode always has a value, and any enum value not listed here
                              // leaves the list empty.
                              if (barcodeScanMode.HasValue)
                              {
                                    switch (barcodeScanMode.GetValueOrDefault())
                                    {
                                          case BarcodeScanMode.Auto:
                                                if (hasDetectionModel)
                                                {
                                                      IronSoftware.Logger.Log("Using automated machine learning model...", ConsoleColor.DarkYellow);

                                                      list = ReadWithDetectionModel((AnyBitmap)prepared, ConfidenceThreshold);
                                                }
                                                else
                                                {
                                                      IronSoftware.Logger.Log("Automated machine learning model not found (download ScanMode-Auto NuGet package for more extended barcode annotation and detection)", ConsoleColor.DarkYellow);

                                                      IronSoftware.Logger.Log("Currently defaulting to basic fast barcode scanning...", ConsoleColor.DarkYellow);

                                                      list = BasicScan(prepared);
                                                }

                                                break;
                                          case BarcodeScanMode.OnlyDetectionModel:
                                                list = DetectOnly((AnyBitmap)prepared, ConfidenceThreshold);

                                                break;
                                          case BarcodeScanMode.OnlyBasicScan:
                                                list = BasicScan(prepared);

                                                break;
                                    }
                              }

                              return list.ToArray();
                        }
                  }
            }

            /// <summary>
            /// Throws at once when mkoufc.jxpbcu is true. Otherwise mkoupm.eygoux is called with
            /// the configured license key; a LicensingException from it is ignored only when
            /// mkoupm.eygouw returns true, and otherwise it is rethrown as a new exception carrying
            /// just the message.
            /// </summary>
            private static void EnsureLicensed()
            {
                  if (mkoufc.jxpbcu)
                  {
                        throw new LicensingException(string.Format("Iron{0}  is unlicensed, ", typeof(BarcodeScanner).Assembly.GetName()) + "please request either trial or full license on our website called 'https://pm.ironsoftware.com'.");
                  }

                  try
                  {
                        mkoupm.eygoux(new mkoufb(), License.LicenseKey);
                  }
                  catch (LicensingException ex)
                  {
                        if (mkoupm.eygouw())
                              return;

                        throw new LicensingException(ex.Message);
                  }
            }

            /// <summary>
            /// Converts the bitmap to an image that is disposed at the end, optionally cuts out the
            /// detected region, and decodes it, reporting the region itself as the barcode's
            /// position.
            /// </summary>
            internal List<BarcodeResult> ReadDetectedRegion(AnyBitmap bitmap, RectangleF? region = null)
            {
                  using (Image<Rgba32> image = (Image<Rgba32>)bitmap)
                  {
                        if (region.HasValue)
                        {
                              // The padding comes from the width alone but is added to both
                              // dimensions: a 200 x 80 region gives padding 20 and a 220 x 100
                              // target.
                              double padding = 0.1 * (double)region.Value.Width;

                              image.Mutate(delegate (IImageProcessingContext i)
                              {
                                    // The region coordinates are rounded up with Math.Ceiling,
                                    // unlike ToBarcodeResults, which truncates them.
                                    Rectangle value = new Rectangle
                                    {
                                          X = (int)Math.Ceiling(region.Value.X),
                                          Y = (int)Math.Ceiling(region.Value.Y),
                                          Width = (int)Math.Ceiling(region.Value.Width),
                                          Height = (int)Math.Ceiling(region.Value.Height)
                                    };

                                    // BoxPad keeps the cropped content at its size and pads it
                                    // with white up to the larger target, leaving a quiet margin
                                    // around the barcode.
                                    i.Crop(value).Resize(new ResizeOptions
                                    {
                                          Mode = ResizeMode.BoxPad,

                                          Size = new Size((int)Math.Ceiling((double)region.Value.Width + padding), (int)Math.Ceiling((double)region.Value.Height + padding)),

                                          PadColor = Color.White
                                    });
                              });
                        }

                        return ToBarcodeResults(Decode(image), image, 0, region);
                  }
            }

            /// <summary>
            /// Reads each region found by mkouen.vbogoh at the given confidence. If no region
            /// decodes, or nothing is detected, it falls back to ReadBySize on the whole bitmap, so
            /// the model narrows the search but never replaces the plain read.
            /// </summary>
            internal List<BarcodeResult> ReadWithDetectionModel(AnyBitmap bitmap, double confidenceThreshold)
            {
                  List<BarcodeResult> list = new List<BarcodeResult>();

                  List<TorvoNo.Detection> detections = mkouen.vbogoh(bitmap, confidenceThreshold);

                  if (detections.Count > 0)
                  {
                        foreach (TorvoNo.Detection item in detections)
                        {
                              list.AddRange(ReadDetectedRegion(bitmap, item.Rectangle));
                        }

                        if (list.Count == 0)
                        {
                              list = ReadBySize((Image<Rgba32>)bitmap);
                        }
                  }
                  else
                  {
                        list = ReadBySize((Image<Rgba32>)bitmap);
                  }

                  return list;
            }

            /// <summary>
            /// Doesn't decode anything: each detection becomes a result with the region's four
            /// corners and empty text, which is why ReadPdfPageInto lets four-point results with
            /// empty text through.
            /// </summary>
            internal static List<BarcodeResult> DetectOnly(AnyBitmap bitmap, double confidenceThreshold)
            {
                  List<BarcodeResult> list = new List<BarcodeResult>();

                  foreach (TorvoNo.Detection item in mkouen.vbogoh(bitmap, confidenceThreshold))
                  {
                        list.Add(CreateDetectionResult(null, item.Rectangle));
                  }

                  return list;
            }

            /// <summary>
            /// A region takes precedence over the decoded result's points, and its corners use the
            /// same order as GetCornerPoints. Without either, the result has no points, and missing
            /// decoded text becomes an empty string.
            /// </summary>
            internal static BarcodeResult CreateDetectionResult(ZXing.Result decoded, RectangleF? region = null)
            {
                  List<PointF> list = new List<PointF>();

                  if (region.HasValue)
                  {
                        list.Add(new PointF(region.Value.X, region.Value.Y));

                        list.Add(new PointF(region.Value.X + region.Value.Width, region.Value.Y));

                        list.Add(new PointF(region.Value.X, region.Value.Y + region.Value.Height));

                        list.Add(new PointF(region.Value.X + region.Value.Width, region.Value.Y + region.Value.Height));
                  }
                  else if (decoded != null && decoded.ResultPoints != null && decoded.ResultPoints.Length != 0)
                  {
                        ZXing.ResultPoint[] resultPoints = decoded.ResultPoints;

                        foreach (ZXing.ResultPoint resultPoint in resultPoints)
                        {
                              list.Add(new PointF(resultPoint.X, resultPoint.Y));
                        }
                  }

                  return new BarcodeResult(list.ToArray(), decoded?.Text ?? "");
            }

            /// <summary>
            /// The key is offset by 25 before the switch, so key 25 matches case 0 and key 38
            /// matches case 13. Any key not listed, such as 26, gives -1, which is also what case
            /// 22 (key 47) returns.
            /// </summary>
            internal static int LookupValue(int key)
            {
                  int result;

                  switch (key - 25)
                  {
                        case 0:
                              result = -29;
                              break;
                        case 13:
                              result = -10;
                              break;
                        case 15:
                              result = -56;
                              break;
                        case 14:
                              result = -9;
                              break;
                        case 17:
                              result = -55;
                              break;
                        case 23:
                              result = -4;
                              break;
                        case 25:
                              result = -31;
                              break;
                        case 22:
                              result = -1;
                              break;
                        case 19:
                              result = -19;
                              break;
                        case 20:
                              result = -5;
                              break;
                        case 18:
                              result = -11;
                              break;
                        case 21:
                              result = -14;
                              break;
                        case 12:
                              result = -61;
                              break;
                        case 10:
                              result = -52;
                              break;
                        default:
                              result = -1;
                              break;
                  }

                  return result;
            }
      }
}
