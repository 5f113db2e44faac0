using IronSoftware.Abstractions.Pdf;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions;

/// <summary>
/// The page marked up content
/// </summary>
internal class PageMarkedUpContent : IMarkedUpContent
{
	/// <summary>
	/// This constructor leaves DocumentId and Rectangle null, so X, Y, Width and Height all read -1
	/// until one of them is set.
	/// </summary>
	public PageMarkedUpContent(int pageIndex, string fontName, string text)
	{
		PageIndex = pageIndex;
		FontName = fontName;
		Text = text;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="PageMarkedUpContent" /> class.
	/// </summary>
	/// <param name="documentId">The document identifier.</param>
	/// <param name="PageIndex">Index of the page.</param>
	/// <param name="bias">The bias.</param>
	/// <param name="fontName">Name of the font.</param>
	/// <param name="text">The text.</param>
	/// <param name="rectangle">The rectangle.</param>
	/// <param name="textColor">Color of the text.</param>
	/// <param name="isBarcode">Whether the content is a barcode.</param>
	public PageMarkedUpContent(IDocumentId documentId,
		int PageIndex,
		int bias,
		string fontName,
		string text,
		Rectangle rectangle,
		IronSoftware.Drawing.Color textColor,
		bool isBarcode)
	{
		DocumentId = documentId;
		this.PageIndex = PageIndex;
		Bias = bias;
		FontName = fontName;
		Text = text;
		Rectangle = rectangle;
		TextColor = textColor;
		Barcode = isBarcode;
	}

	/// <summary>
	/// The bias
	/// </summary>
	public int Bias { get; set; }

	/// <summary>
	/// The document identifier
	/// </summary>
	public IDocumentId DocumentId { get; set; }

	/// <summary>
	/// The page index
	/// </summary>
	public int PageIndex { get; set; }

	/// <summary>
	/// The horizontal position, or -1 without a rectangle
	/// </summary>
	public int X
	{
		// -1 is the sentinel for no rectangle, so callers must not treat -1 as a real coordinate.
		get => Rectangle?.X ?? -1;
		set
		{
			if (Rectangle == null)
			{
				// Setting any one dimension creates a default rectangle. The other dimensions then
				// read that rectangle's values instead of -1.
				Rectangle = new Rectangle();
			}

			Rectangle.X = value;
		}
	}

	/// <summary>
	/// The vertical position, or -1 without a rectangle
	/// </summary>
	public int Y
	{
		get => Rectangle?.Y ?? -1;
		set
		{
			if (Rectangle == null)
			{
				Rectangle = new Rectangle();
			}

			Rectangle.Y = value;
		}
	}

	/// <summary>
	/// The width, or -1 without a rectangle
	/// </summary>
	public int Width
	{
		get => Rectangle?.Width ?? -1;
		set
		{
			if (Rectangle == null)
			{
				Rectangle = new Rectangle();
			}

			Rectangle.Width = value;
		}
	}

	/// <summary>
	/// The height, or -1 without a rectangle
	/// </summary>
	public int Height
	{
		get => Rectangle?.Height ?? -1;
		set
		{
			if (Rectangle == null)
			{
				Rectangle = new Rectangle();
			}

			Rectangle.Height = value;
		}
	}

	/// <summary>
	/// The rectangle
	/// </summary>
	public Rectangle Rectangle { get; set; }

	/// <summary>
	/// The text color
	/// </summary>
	public IronSoftware.Drawing.Color TextColor { get; set; }

	/// <summary>
	/// The text
	/// </summary>
	public string Text { get; set; }

	/// <summary>
	/// The font name
	/// </summary>
	public string FontName { get; set; }

	/// <summary>
	/// Whether the content is a barcode
	/// </summary>
	public bool Barcode { get; set; }

	/// <summary>
	/// The font size
	/// </summary>
	public int FontSize { get; }

	/// <summary>
	/// The font family
	/// </summary>
	public string FontFamily { get; }

	/// <summary>
	/// The text alignment
	/// </summary>
	public string TextAlignment { get; }
}
