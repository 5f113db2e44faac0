/*
 * Holds four settable values, text, font family, integer font size and colour text, with no
 * checks, so each is null or zero until it is set.
 */
namespace Iron.BarCode.Extensions;

internal class TextHeaderFooterOptions
{
	private string text;

	private string fontFamily;

	private int fontSize;

	private string color;

	public string Text
	{
		get => text;
		set => text = value;
	}

	public string FontFamily
	{
		get => fontFamily;
		set => fontFamily = value;
	}

	public int FontSize
	{
		get => fontSize;
		set => fontSize = value;
	}

	public string Color
	{
		get => color;
		set => color = value;
	}

	public TextHeaderFooterOptions()
	{
	}
}
