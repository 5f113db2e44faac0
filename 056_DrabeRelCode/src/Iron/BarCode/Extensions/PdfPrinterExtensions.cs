/*
 * Prepares header and footer HTML for printed pages. ReplaceMergeFields substitutes page number,
 * page count, titles, URL, and the current date and time into a text. BuildHeaderFooterHtml
 * inserts the header and footer HTML into a page template, together with width, height limits and
 * divider styles. Both methods run chains of string.Replace calls, so their result depends on the
 * order of the replacements.
 */
using System;
using System.Globalization;
using IronSoftware.Drawing;
using IronSoftware.Logger;
using IronSoftware.Shared;
namespace Iron.BarCode.Extensions;

internal static class PdfPrinterExtensions
{
	private const string PageToken = "{page}";

	private const string TotalPagesToken = "{total-pages}";

	private const string PdfTitleToken = "{pdf-title}";

	private const string HtmlTitleToken = "{html-title}";

	private const string UrlToken = "{url}";

	private const string DateToken = "{date}";

	private const string TimeToken = "{time}";

	/// <summary>
	/// Two absolutely positioned iframes, pinned to the top and bottom, load the header and footer
	/// from srcdoc. On load and on every body resize, each iframe's height is set to its content's
	/// scroll height, capped by the height placeholder. Its border comes from the divider
	/// placeholder, and the width placeholder is read as millimetres.
	/// </summary>
	private const string HeaderFooterTemplate = "<script>\n    function onHeaderFrameResize() {\n        var iframe = document.getElementById('topframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\n    }\n    function onFooterFrameResize() {\n        var iframe = document.getElementById('bottomframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\n    }\n    function onHeaderFrameLoad() {\n        var iframe = document.getElementById('topframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\n        iframe.contentWindow.document.body.style.margin = '0px';\n        iframe.contentWindow.document.body.style.padding = '0px';\n        var divHeader = document.getElementById('Header');\t\tdivHeader.style.borderBottom  = '^HEADER_DIVIDER^';\n        var ro = new ResizeObserver(entries => {onHeaderFrameResize()});\n        ro.observe(document.body);\n    }\n    function onFooterFrameLoad() {\n        var iframe = document.getElementById('bottomframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\n        iframe.contentWindow.document.body.style.margin = '0px';\n        iframe.contentWindow.document.body.style.padding = '0px';\n        var divFooter = document.getElementById('Footer');\n        divFooter.style.borderTop  = '^FOOTER_DIVIDER^';\n        var ro = new ResizeObserver(entries => {onFooterFrameResize()});\n        ro.observe(document.body);\n    }\n</script>\n<body style='margin:0px'>\n\t<div id='Header' style='position: absolute; left:0; width:100%; margin:0; padding:0; top:0;'>\n\t\t<iframe id='topframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^HEADER^' frameborder='0' scrolling='no' onload='onHeaderFrameLoad()'></iframe>\n\t</div>\n\t<div id='Footer' style='position: absolute; left:0; width:100%; margin:0; padding:0; bottom:0;'>\n\t\t<iframe id='bottomframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^FOOTER^' frameborder='0' scrolling='no' onload='onFooterFrameLoad()'></iframe>\n\t</div>\n</body>\n";

	/// <summary>
	/// Both numbers are shifted by firstPageNumber and written through the same format string. Each
	/// Replace is a separate pass, so a token that appears inside a substituted title or URL is
	/// replaced by later passes, such as the date and time. A null title or URL removes its token.
	/// </summary>
	internal static string ReplaceMergeFields(this string text, int pageIndex, int firstPageNumber, int totalPages, string url, string htmlTitle, string pdfTitle)
	{
		string result = text.Replace(rvedls.kjgjbt(1171), string.Format(rvedls.kjgjbt(1253), pageIndex + firstPageNumber - rvedlt.kjgjbw(0)));
		// The total is offset by firstPageNumber the same way as the page, so 10
		// pages starting at 1 print as 10.
		result = result.Replace(rvedls.kjgjbt(1249), string.Format(rvedls.kjgjbt(1253), totalPages + firstPageNumber - rvedlt.kjgjbw(0)));
		result = result.Replace(rvedls.kjgjbt(1272), pdfTitle);
		result = result.Replace(rvedls.kjgjbt(1228), htmlTitle);
		result = result.Replace(rvedls.kjgjbt(1217), url);
		// Read once, so the date and the time come from the same instant. Both use the current
		// culture's short patterns.
		DateTime now = DateTime.Now;
		result = result.Replace(rvedls.kjgjbt(1243), now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
		return result.Replace(rvedls.kjgjbt(1234), now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
	}

	internal static string BuildHeaderFooterHtml(string headerHtml, string footerHtml, double width, int headerHeight, int footerHeight, Color headerDividerColor, Color footerDividerColor)
	{
		// A null colour gives a fixed string; otherwise a prefix is joined to the colour's CSS
		// code.
		string text = ((headerDividerColor == null) ? rvedls.kjgjbt(1056) : (rvedls.kjgjbt(1069) + headerDividerColor.ToHtmlCssColorCode()));
		string text2 = ((footerDividerColor == null) ? rvedls.kjgjbt(1056) : (rvedls.kjgjbt(1069) + footerDividerColor.ToHtmlCssColorCode()));
		// Header and footer HTML are inserted into single-quoted srcdoc attributes, so single
		// quotes in them are written as character references. width is formatted with the
		// invariant culture so the mm value always uses a dot.
		return rvedls.kjgjbt(1085).Replace(rvedls.kjgjbt(3354), EscapeSingleQuotes(headerHtml)).Replace(rvedls.kjgjbt(3347), EscapeSingleQuotes(footerHtml))
			.Replace(rvedls.kjgjbt(3448), width.ToString(CultureInfo.InvariantCulture))
			.Replace(rvedls.kjgjbt(3440), headerHeight.ToString())
			.Replace(rvedls.kjgjbt(3392), footerHeight.ToString())
			.Replace(rvedls.kjgjbt(3408), text)
			.Replace(rvedls.kjgjbt(3745), text2);
	}

	private static string EscapeSingleQuotes(string html)
	{
		// A null input returns null. Replace then removes the matching placeholder, which leaves
		// that srcdoc empty.
		return html?.Replace("'", "&#39;");
	}
}
