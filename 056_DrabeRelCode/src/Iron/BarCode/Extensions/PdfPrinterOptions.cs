/*
 * Holds settings for a header or footer: left, centre and right text, font size, font family, and
 * an HTML fragment. Each property stores and returns its value without checks, so null, empty or
 * zero values pass through unchanged.
 */
namespace Iron.BarCode.Extensions;

internal class PdfPrinterOptions
{
	private string centerText;

	private string leftText;

	private int fontSize;

	private string rightText;

	private string fontFamily;

	private string htmlFragment;

	public string CenterText
	{
		get
		{
			return centerText;
		}
		set
		{
			centerText = value;
		}
	}

	public string LeftText
	{
		get
		{
			return leftText;
		}
		set
		{
			leftText = value;
		}
	}

	public int FontSize
	{
		get
		{
			return fontSize;
		}
		set
		{
			fontSize = value;
		}
	}

	public string RightText
	{
		get
		{
			return rightText;
		}
		set
		{
			rightText = value;
		}
	}

	public string FontFamily
	{
		get
		{
			return fontFamily;
		}
		set
		{
			fontFamily = value;
		}
	}

	public string HtmlFragment
	{
		get
		{
			return htmlFragment;
		}
		set
		{
			htmlFragment = value;
		}
	}
}
