/*
 * Turns a decoded barcode Result's points and rotation angle into pixel regions, bounds and angles
 * in an ImageSharp image. GetBarcodeOrientation sorts a result by its rotation angle, and most
 * geometry methods here branch on it; in one case they swap the point axes, using image width
 * minus Y as the column. GetBarcodePSCData1 builds a keyed region from the points, or from pixel
 * flooding when there are too few. PSC_ReadResultInverse scales such a region from a crop back to
 * original coordinates. BarcodeResultIsCropped chains GetBarcodeBounds, GetExpandedBarcodeBounds
 * and the crop box builder, then re-reads shifted crops; every method is static and no state is
 * shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeRelCode;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Iron.BarCode.Extensions;

internal class Decoding
{
	/// <summary>
	/// Adds six keys in this order: min X, min Y, max X, max Y, X span, Y span. The branch depends
	/// on how the result-point count compares with NumberTable.GetInt32(2); a smaller count returns
	/// an empty dictionary.
	/// </summary>
	internal static Dictionary<string, int> GetBarcodePSCData1(Result barcodeResult, Image<Rgba32> inputImage, int cropMargin)
	{
		Dictionary<string, int> dictionary = new Dictionary<string, int>();
		// With more points than that, the bounding box of the non-null points is used directly.
		// Each edge is raised to at least NumberTable.GetInt32(1), and the spans come from the
		// raised values.
		if (barcodeResult.ResultPoints.Length > NumberTable.GetInt32(2))
		{
			int value = Math.Max((int)barcodeResult.ResultPoints.Where((IronSoftware.Drawing.PointF p) => p != null).Min((IronSoftware.Drawing.PointF p) => p.X), NumberTable.GetInt32(1));
			int value2 = Math.Max((int)barcodeResult.ResultPoints.Where((IronSoftware.Drawing.PointF p) => p != null).Max((IronSoftware.Drawing.PointF p) => p.X), NumberTable.GetInt32(1));
			int value3 = Math.Max((int)barcodeResult.ResultPoints.Where((IronSoftware.Drawing.PointF p) => p != null).Min((IronSoftware.Drawing.PointF p) => p.Y), NumberTable.GetInt32(1));
			int value4 = Math.Max((int)barcodeResult.ResultPoints.Where((IronSoftware.Drawing.PointF p) => p != null).Max((IronSoftware.Drawing.PointF p) => p.Y), NumberTable.GetInt32(1));
			dictionary.Add(StringTable.Get(39711), value);
			dictionary.Add(StringTable.Get(39803), value3);
			dictionary.Add(StringTable.Get(39848), value2);
			dictionary.Add(StringTable.Get(39878), value4);
			dictionary.Add(StringTable.Get(39900), Math.Abs(value2 - value));
			dictionary.Add(StringTable.Get(39479), Math.Abs(value4 - value3));
		}
		else if (barcodeResult.ResultPoints.Length == NumberTable.GetInt32(2))
		{
			// With exactly that count, the points give only one extent, so PixelFlood scans the
			// image for the other. num is a ratio that pads the point range, and num2/num3 cap the
			// far edges at the image size less cropMargin.
			double num = NumberTable.GetDouble(9);
			int num2 = ((Image)inputImage).Width - cropMargin;
			int num3 = ((Image)inputImage).Height - cropMargin;
			// In the matched orientation the axes are swapped. The column is image width minus the
			// Y of point NumberTable.GetInt32(1), and the flood runs top to bottom; its result
			// fills the X slots and the padded min/max point X fills the Y slots.
			if ((int)GetBarcodeOrientation(barcodeResult) == NumberTable.GetInt32(0))
			{
				int num4 = (int)(num * (double)((Image)inputImage).Height);
				int x = ((Image)inputImage).Width - (int)barcodeResult.ResultPoints[NumberTable.GetInt32(1)].Y;
				int num5 = GetPixelFloodStartX(barcodeResult);
				int endY = GetPixelFloodEndX(barcodeResult);
				int[] tBFromCenter = PixelFlood.GetTBFromCenter(inputImage, x, num5, endY);
				// The flooded extent is widened by NumberTable.GetInt32(82) on each side before
				// clamping; flood index NumberTable.GetInt32(1) feeds the lower edge and
				// NumberTable.GetInt32(0) the upper.
				int num6 = tBFromCenter[NumberTable.GetInt32(1)] - NumberTable.GetInt32(82);
				int num7 = tBFromCenter[NumberTable.GetInt32(0)] + NumberTable.GetInt32(82);
				// num4 is the ratio times image height, truncated toward zero, added on both ends
				// of the point range.
				num5 -= num4;
				endY += num4;
				dictionary.Add(StringTable.Get(39711), ((num6 >= NumberTable.GetInt32(1)) ? num6 : NumberTable.GetInt32(1)));
				dictionary.Add(StringTable.Get(39803), ((num5 >= NumberTable.GetInt32(1)) ? num5 : NumberTable.GetInt32(1)));
				dictionary.Add(StringTable.Get(39848), ((num7 <= num2) ? num7 : num2));
				dictionary.Add(StringTable.Get(39878), ((endY <= num3) ? endY : num3));
				// Spans are taken from the clamped values already stored, so they match the
				// clamped box.
				dictionary.Add(StringTable.Get(39900), Math.Abs(dictionary[StringTable.Get(39711)] - dictionary[StringTable.Get(39848)]));
				dictionary.Add(StringTable.Get(39479), Math.Abs(dictionary[StringTable.Get(39803)] - dictionary[StringTable.Get(39878)]));
			}
			else
			{
				// The flood scans left to right along the row at the Y of point
				// NumberTable.GetInt32(1), between the min and max point X, and fills the Y slots.
				// The X slots come from the two points' own X, padded by num8, the ratio times
				// image width.
				int num8 = (int)(num * (double)((Image)inputImage).Width);
				int pixelFloodStartX = GetPixelFloodStartX(barcodeResult);
				int pixelFloodEndX = GetPixelFloodEndX(barcodeResult);
				int y = (int)barcodeResult.ResultPoints[NumberTable.GetInt32(1)].Y;
				int[] lRFromCenter = PixelFlood.GetLRFromCenter(inputImage, y, pixelFloodStartX, pixelFloodEndX);
				// The flood has already used the min/max bounds, so these variables are reused for
				// the padded edges, which start from points NumberTable.GetInt32(1) and
				// NumberTable.GetInt32(0) rather than the extremes.
				pixelFloodStartX = (int)barcodeResult.ResultPoints[NumberTable.GetInt32(1)].X - num8;
				pixelFloodEndX = (int)barcodeResult.ResultPoints[NumberTable.GetInt32(0)].X + num8;
				int num9 = lRFromCenter[NumberTable.GetInt32(1)] - NumberTable.GetInt32(82);
				int num10 = lRFromCenter[NumberTable.GetInt32(0)] + NumberTable.GetInt32(82);
				dictionary.Add(StringTable.Get(39711), ((pixelFloodStartX >= NumberTable.GetInt32(1)) ? pixelFloodStartX : NumberTable.GetInt32(1)));
				dictionary.Add(StringTable.Get(39803), ((num9 >= NumberTable.GetInt32(1)) ? num9 : NumberTable.GetInt32(1)));
				dictionary.Add(StringTable.Get(39848), ((pixelFloodEndX <= num2) ? pixelFloodEndX : num2));
				dictionary.Add(StringTable.Get(39878), ((num10 <= num3) ? num10 : num3));
				dictionary.Add(StringTable.Get(39900), Math.Abs(dictionary[StringTable.Get(39711)] - dictionary[StringTable.Get(39848)]));
				dictionary.Add(StringTable.Get(39479), Math.Abs(dictionary[StringTable.Get(39803)] - dictionary[StringTable.Get(39878)]));
			}
		}
		return dictionary;
	}

	/// <summary>
	/// Checks whether a barcode is still read the same way from slightly shifted crops of its bounds.
	/// </summary>
	/// <param name="inputImage"> Image that holds the barcode</param>
	/// <param name="barcodeResult">Barcode that was read from the inputImage</param>
	/// <param name="barcodeReaderOptions">Barcode Reader Options being used</param>
	/// <returns> true if a shifted crop yields the same barcode, otherwise false</returns>
	internal static bool BarcodeResultIsCropped(Image<Rgba32> inputImage, Result barcodeResult, BarcodeReaderOptions barcodeReaderOptions)
	{
		Rectangle? barcodeBounds = GetBarcodeBounds(barcodeResult, inputImage);
		if (barcodeBounds.HasValue)
		{
			// The expanded box is padded across one axis and moved back by NumberTable.GetInt32(2)
			// along the other, so the shifts of 1 to 3 pixels below sample around the original
			// position.
			barcodeBounds = GetExpandedBarcodeBounds(inputImage, barcodeResult, barcodeBounds);
			// num starts at 1 and the first match lifts it past 1, so the method returns true at
			// the first shifted crop whose Text and Format both equal the original.
			int num = 1;
			for (int i = 1; i <= 3; i++)
			{
				Rectangle cropBounds = TestIfBarcodeIsCropped_InternalCropBoxBuilder(barcodeResult, barcodeBounds, i);
				try
				{
					// Clone leaves inputImage unchanged, and the using block disposes each crop
					// before the next offset.
					using (Image<Rgba32> croppedImage = inputImage.Clone(delegate(IImageProcessingContext ctx)
					{
						CropExtensions.Crop(ctx, cropBounds);
					}))
					{
						// Only element 0 of the re-read results is compared.
						Result barcodeResult2 = ResultTypeReading.ReadBarcodes(croppedImage, shouldUseBarcodeQuality2: true, shouldApplyImageFilter: false, shouldTestInverted: false, shouldTestReverse: false, shouldUseExtraImageFilterOptions: false, shouldTestEmphasized: true, barcodeReaderOptions)[0];
						if (barcodeResult2.Text == barcodeResult.Text && barcodeResult2.Format == barcodeResult.Format)
						{
							num++;
							if (num > 1)
							{
								return true;
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure, such as a shifted box reaching outside the image, is printed
					// and the loop tries the next offset. If all three offsets fail or differ, the
					// method returns false.
					Console.WriteLine(ex.Message);
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Shifts the box by barPen pixels along X in the matched orientation, else along Y, keeping
	/// its size; with barPen 2, bounds at (40, 10) become (42, 10) or (40, 12).
	/// </summary>
	private static Rectangle TestIfBarcodeIsCropped_InternalCropBoxBuilder(Result barcodeResult, Rectangle? barcodeBounds, int barPen)
	{
		if ((int)GetBarcodeOrientation(barcodeResult) == NumberTable.GetInt32(0))
		{
			return new Rectangle(barcodeBounds.Value.X + barPen, barcodeBounds.Value.Y, barcodeBounds.Value.Width, barcodeBounds.Value.Height);
		}
		return new Rectangle(barcodeBounds.Value.X, barcodeBounds.Value.Y + barPen, barcodeBounds.Value.Width, barcodeBounds.Value.Height);
	}

	/// <summary>
	/// Needs a non-null barcodeBounds, since .Value throws otherwise; BarcodeResultIsCropped checks
	/// HasValue first. The padding is the ratio times the box's height, or its width in the other
	/// orientation.
	/// </summary>
	private static Rectangle? GetExpandedBarcodeBounds(Image<Rgba32> inputImage, Result barcodeResult, Rectangle? barcodeBounds)
	{
		double num = NumberTable.GetDouble(9);
		if ((int)GetBarcodeOrientation(barcodeResult) == NumberTable.GetInt32(0))
		{
			int num2 = (int)(num * (double)barcodeBounds.Value.Height);
			// The padded start is raised to at least NumberTable.GetInt32(1).
			int num3 = ((barcodeBounds.Value.Y - num2 >= NumberTable.GetInt32(1)) ? (barcodeBounds.Value.Y - num2) : NumberTable.GetInt32(1));
			// The height grows by the padding times NumberTable.GetInt32(2), but never past image
			// height minus the new top; for example, with an image height of 500 and a top of 480
			// it is capped at 20 whatever the padding.
			int num4 = ((barcodeBounds.Value.Height + num2 * NumberTable.GetInt32(2) <= ((Image)inputImage).Height - num3) ? (barcodeBounds.Value.Height + num2 * NumberTable.GetInt32(2)) : (((Image)inputImage).Height - num3));
			barcodeBounds = new Rectangle(barcodeBounds.Value.X - NumberTable.GetInt32(2), num3, barcodeBounds.Value.Width, num4);
		}
		else
		{
			int num5 = (int)(num * (double)barcodeBounds.Value.Width);
			int num6 = ((barcodeBounds.Value.X - num5 >= NumberTable.GetInt32(1)) ? (barcodeBounds.Value.X - num5) : NumberTable.GetInt32(1));
			int num7 = ((barcodeBounds.Value.Width + num5 * NumberTable.GetInt32(2) <= ((Image)inputImage).Width - num6) ? (barcodeBounds.Value.Width + num5 * NumberTable.GetInt32(2)) : (((Image)inputImage).Width - num6));
			barcodeBounds = new Rectangle(num6, barcodeBounds.Value.Y - NumberTable.GetInt32(2), num7, barcodeBounds.Value.Height);
		}
		return barcodeBounds;
	}

	/// <summary>
	/// Returns null when there are no points. Otherwise it seeds the rectangle at point
	/// NumberTable.GetInt32(1) and grows it to cover each point visited from that index in steps of
	/// NumberTable.GetInt32(0).
	/// </summary>
	private static Rectangle? GetBarcodeBounds(Result barcodeResult, Image<Rgba32> inputImage)
	{
		if (barcodeResult.ResultPoints.Length != 0)
		{
			Rectangle value = new Rectangle((int)barcodeResult.ResultPoints[NumberTable.GetInt32(1)].X, (int)barcodeResult.ResultPoints[NumberTable.GetInt32(1)].Y, NumberTable.GetInt32(0), NumberTable.GetInt32(0));
			// In the matched orientation each point is mapped to column image width minus Y and
			// row X before every comparison.
			if ((int)GetBarcodeOrientation(barcodeResult) == NumberTable.GetInt32(0))
			{
				value = new Rectangle(((Image)inputImage).Width - (int)barcodeResult.ResultPoints[NumberTable.GetInt32(1)].Y, (int)barcodeResult.ResultPoints[NumberTable.GetInt32(1)].X, NumberTable.GetInt32(0), NumberTable.GetInt32(0));
			}
			IronSoftware.Drawing.PointF[] resultPoints = barcodeResult.ResultPoints;
			for (int i = NumberTable.GetInt32(1); i < resultPoints.Length; i += NumberTable.GetInt32(0))
			{
				IronSoftware.Drawing.PointF p = resultPoints[i];
				if ((int)GetBarcodeOrientation(barcodeResult) == NumberTable.GetInt32(0))
				{
					if ((float)((Image)inputImage).Width - p.Y < (float)value.Left)
					{
						// Growing to the left keeps the right edge fixed, so the new width is old
						// width + old X - new X; a box at X 50, width 20, with a point at 40
						// becomes X 40, width 30.
						value = new Rectangle(((Image)inputImage).Width - (int)p.Y, value.Y, value.Width + value.X - (((Image)inputImage).Width - (int)p.Y), value.Height);
					}
					if ((float)((Image)inputImage).Width - p.Y > (float)value.Right)
					{
						// Growing to the right keeps X and sets width to the new right edge minus
						// X, since Right is X + Width.
						value = new Rectangle(value.X, value.Y, (((Image)inputImage).Width - (int)p.Y) - value.X, value.Height);
					}
					if (p.X < (float)value.Top)
					{
						value = new Rectangle(value.X, (int)p.X, value.Width, value.Height + value.Y - (int)p.X);
					}
					if (p.X > (float)value.Bottom)
					{
						value = new Rectangle(value.X, value.Y, value.Width, (int)p.X - value.Y);
					}
				}
				else
				{
					if (p.X < (float)value.Left)
					{
						value = new Rectangle((int)p.X, value.Y, value.Width + value.X - (int)p.X, value.Height);
					}
					if (p.X > (float)value.Right)
					{
						value = new Rectangle(value.X, value.Y, (int)p.X - value.X, value.Height);
					}
					if (p.Y < (float)value.Top)
					{
						value = new Rectangle(value.X, (int)p.Y, value.Width, value.Height + value.Y - (int)p.Y);
					}
					if (p.Y > (float)value.Bottom)
					{
						value = new Rectangle(value.X, value.Y, value.Width, (int)p.Y - value.Y);
					}
				}
			}
			return value;
		}
		return null;
	}

	/// <summary>
	/// X values are scaled by the ratio from the X crop bounds and Y values by the ratio from the Y
	/// crop bounds. The two spans are then added under their own keys.
	/// </summary>
	internal static Dictionary<string, int> PSC_ReadResultInverse(Dictionary<string, int> resultDic, int cropX1Original, int cropX2Original, int cropY1Original, int cropY2Original, int cropMargins)
	{
		Dictionary<string, int> dictionary = new Dictionary<string, int>();
		double num = PSC_ReadResultInverse_PercentageHelper(cropX1Original, cropX2Original, cropMargins);
		double num2 = PSC_ReadResultInverse_PercentageHelper(cropY1Original, cropY2Original, cropMargins);
		int num3 = PSC_ReadResultInverse_CoordinateHelper(resultDic, StringTable.Get(38972), cropMargins, num);
		int num4 = PSC_ReadResultInverse_CoordinateHelper(resultDic, StringTable.Get(39021), cropMargins, num2);
		int num5 = PSC_ReadResultInverse_CoordinateHelper(resultDic, StringTable.Get(39024), cropMargins, num);
		int num6 = PSC_ReadResultInverse_CoordinateHelper(resultDic, StringTable.Get(39004), cropMargins, num2);
		(int, int) tuple = PSC_ReadResultInverse_HelperResultEmphasisCoordinate(num3, num4, num5, num6);
		int item = tuple.Item1;
		int item2 = tuple.Item2;
		dictionary[StringTable.Get(38972)] = num3;
		dictionary[StringTable.Get(39021)] = num4;
		dictionary[StringTable.Get(39024)] = num5;
		dictionary[StringTable.Get(39004)] = num6;
		dictionary[StringTable.Get(39073)] = item;
		dictionary[StringTable.Get(39057)] = item2;
		return dictionary;
	}

	private static (int, int) PSC_ReadResultInverse_HelperResultEmphasisCoordinate(int x1, int y1, int x2, int y2)
	{
		int item = Math.Abs(x2 - x1);
		int item2 = Math.Abs(y2 - y1);
		return (item, item2);
	}

	private static int PSC_ReadResultInverse_CoordinateHelper(Dictionary<string, int> resultDic, string type, int cropMargins, double percentageHelper)
	{
		// A missing key, or a value not above NumberTable.GetInt32(1), gives
		// NumberTable.GetInt32(1). Otherwise the value times the ratio is rounded and cropMargins
		// divided by NumberTable.GetInt32(2) (integer division) is subtracted; for example, 300 at
		// ratio 0.5 gives 150 before that subtraction. Math.Max then keeps the result at least
		// NumberTable.GetInt32(1).
		return Math.Max(resultDic.ContainsKey(type) && resultDic[type] > NumberTable.GetInt32(1) ? ((int)Math.Round((double)resultDic[type] * percentageHelper) - cropMargins / NumberTable.GetInt32(2)) : NumberTable.GetInt32(1), NumberTable.GetInt32(1));
	}

	private static double PSC_ReadResultInverse_PercentageHelper(int cropX1, int cropX2, int cropMargins)
	{
		// Uses double division, so cropX1 90, margins 10 and cropX2 200 give 0.5; a zero cropX2
		// yields infinity or NaN instead of throwing.
		return (double)(cropX1 + cropMargins) / (double)cropX2;
	}

	/// <summary>
	/// Retrieves the barcode rotation angle (Z) from its image.
	/// </summary>
	/// <param name="barcodeResult">Barcode object result from the barcode scanning process.</param>
	/// <returns>Returns the barcode's rotation angle (Z) in integer form.</returns>
	internal static int? GetBarcodeRotationAngle(Result barcodeResult)
	{
		if (barcodeResult.RotationAngle.HasValue)
		{
			// Offsets the reported angle by NumberTable.GetInt32(83) and wraps it with the
			// remainder by NumberTable.GetSingle(13). The C# float remainder keeps the sign of the
			// sum, so a negative sum stays negative, and Math.Round sends midpoints to the even
			// integer.
			float num = NumberTable.GetInt32(83);
			float? num2 = barcodeResult.RotationAngle;
			float? num3;
			if (!num2.HasValue)
			{
				num3 = null;
			}
			else
			{
				num3 = num + num2.GetValueOrDefault();
			}
			return (int)Math.Round(num3.Value % NumberTable.GetSingle(13));
		}
		return null;
	}

	/// <summary>
	/// Rotates back the barcode angle by taking off the angle the image was rotated with.
	/// </summary>
	/// <param name="barcodeResult">The rotated barcode object.</param>
	/// <param name="beforeRotationAngle">The angle that the image was rotated with</param>
	/// <returns>Returns the unrotated barcode's rotation angle (Z) in integer form.</returns>
	internal static int? GetBarcodeUnrotatedAngle(Result barcodeResult, int beforeRotationAngle)
	{
		if (barcodeResult.RotationAngle.HasValue)
		{
			// Uses the same wrapping, but the offset is first reduced by beforeRotationAngle and
			// the reported angle is subtracted rather than added.
			float num = NumberTable.GetInt32(83) - beforeRotationAngle;
			float? num2 = barcodeResult.RotationAngle;
			float? num3;
			if (!num2.HasValue)
			{
				num3 = null;
			}
			else
			{
				num3 = num - num2.GetValueOrDefault();
			}
			return (int)Math.Round(num3.Value % NumberTable.GetSingle(13));
		}
		return null;
	}

	/// <summary>
	/// Returns whatever the object is rotated or not based on its dimensions.
	/// </summary>
	/// <param name="inputImage">The processed bitmap.</param>
	/// <returns>Returns 'Portrait' or 'Landscape' value based on the input image.</returns>
	internal static PageOrientation GetPageOrientation(Image<Rgba32> inputImage)
	{
		// Only strictly wider images return NumberTable.GetInt32(1); square images get the other
		// value.
		if (((Image)inputImage).Width > ((Image)inputImage).Height)
		{
			return (PageOrientation)NumberTable.GetInt32(1);
		}
		return (PageOrientation)NumberTable.GetInt32(0);
	}

	/// <summary>
	/// Returns whatever the barcode is rotated or not based on its rotation angle.
	/// </summary>
	/// <param name="myResult">The processed barcode object result.</param>
	/// <returns>Returns 'Vertical' or 'Horizontal' value based on the given barcode input.</returns>
	internal static BarcodeOrientation GetBarcodeOrientation(Result myResult)
	{
		// A result with no angle counts as 0 through GetValueOrDefault. Only an angle equal to
		// NumberTable.GetInt32(27) or NumberTable.GetInt32(84) yields the NumberTable.GetInt32(0)
		// orientation, which is the case the geometry methods above test for.
		if (GetBarcodeRotationAngle(myResult).GetValueOrDefault() != NumberTable.GetInt32(27) && GetBarcodeRotationAngle(myResult).GetValueOrDefault() != NumberTable.GetInt32(84))
		{
			return (BarcodeOrientation)NumberTable.GetInt32(1);
		}
		return (BarcodeOrientation)NumberTable.GetInt32(0);
	}

	private static int GetPixelFloodStartX(Result barcodeResult)
	{
		// Takes every point, with no null filter; an empty point array makes Min throw
		// InvalidOperationException.
		return (int)barcodeResult.ResultPoints.Min((IronSoftware.Drawing.PointF p) => p.X);
	}

	private static int GetPixelFloodEndX(Result barcodeResult)
	{
		return (int)barcodeResult.ResultPoints.Max((IronSoftware.Drawing.PointF p) => p.X);
	}

	private static int GetPixelFloodStartY(Result barcodeResult)
	{
		return (int)barcodeResult.ResultPoints.Min((IronSoftware.Drawing.PointF p) => p.Y);
	}

	private static int GetPixelFloodEndY(Result barcodeResult)
	{
		return (int)barcodeResult.ResultPoints.Max((IronSoftware.Drawing.PointF p) => p.Y);
	}
}
