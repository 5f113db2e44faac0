/*
 * Holds a bitmap with the page index and rectangle where it is placed; each constructor loads the
 * bitmap from a different source and rejects a null rectangle.
 */
using IronSoftware.Drawing;
using System;

namespace Iron.BarCode.Extensions;

/// <summary>
/// An image placed with a signature.
/// </summary>
internal class SignatureImage
{
	/// <summary>
	/// The image.
	/// </summary>
	public AnyBitmap Image { get; set; }

	/// <summary>
	/// The page index.
	/// </summary>
	public int PageIndex { get; set; }

	/// <summary>
	/// The rectangle of the image.
	/// </summary>
	public Rectangle Rectangle { get; set; } = new Rectangle(0, 0, 100, 100, MeasurementUnits.Pixels);

	public SignatureImage(AnyBitmap image, int pageIndex, Rectangle rectangle)
	{
		Image = image ?? throw new ArgumentNullException(nameof(image));
		PageIndex = pageIndex;
		// The 100 by 100 pixel default on the property never survives construction, because each
		// constructor either assigns the rectangle or throws.
		Rectangle = rectangle ?? throw new ArgumentNullException(nameof(rectangle));
	}

	public SignatureImage(string imagePath, int pageIndex, Rectangle rectangle)
	{
		// Whitespace-only paths are refused before any file access, and are reported as a null
		// argument.
		if (string.IsNullOrWhiteSpace(imagePath))
		{
			throw new ArgumentNullException(nameof(imagePath));
		}

		Image = AnyBitmap.FromFile(imagePath);
		PageIndex = pageIndex;
		Rectangle = rectangle ?? throw new ArgumentNullException(nameof(rectangle));
	}

	public SignatureImage(byte[] imageBytes, int pageIndex, Rectangle rectangle)
	{
		if (imageBytes == null)
		{
			throw new ArgumentNullException(nameof(imageBytes));
		}

		Image = AnyBitmap.FromBytes(imageBytes);
		PageIndex = pageIndex;
		Rectangle = rectangle ?? throw new ArgumentNullException(nameof(rectangle));
	}
}
