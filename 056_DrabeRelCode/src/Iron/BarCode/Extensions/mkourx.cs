/*
 * Fills text templates for page headers and footers by plain string replacement. xheglf takes a
 * caller's template and substitutes the page number, page total, html, url, title and the current
 * date and time. xheglg builds a page-number fragment from a template read through mkoutv.njytvz,
 * filling in two texts, an offset, a page range and two colors. The two methods share no state.
 * Each Replace returns a new string, so the chained calls run left to right, each over the
 * previous result.
 */
using System;
using System.Globalization;

namespace Iron.BarCode.Extensions;

internal static class mkourx
{
	private const string lwkbxk = "{page}";

	private const string lwkbxl = "{total-pages}";

	private const string lwkbxm = "{pdf-title}";

	private const string lwkbxn = "{html-title}";

	private const string lwkbxo = "{url}";

	private const string lwkbxp = "{date}";

	private const string lwkbxq = "{time}";

	/// <summary>
	/// HTML page that puts a header iframe at the top of the body and a footer iframe at the
	/// bottom, each filled from its srcdoc and sized in millimetres by ^WIDTH^. On load, and
	/// whenever the outer body resizes, a script sets the frame height to 0 and then to the smaller
	/// of its content's scrollHeight and the ^HEADER_HEIGHT^ or ^FOOTER_HEIGHT^ cap. Setting 0
	/// first lets scrollHeight shrink when the content gets shorter.
	/// </summary>
	private const string lwkbxr = "<script>\r\n    function onHeaderFrameResize() {\r\n        var iframe = document.getElementById('topframe');\r\n        iframe.style.height = 0;\r\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\r\n    }\r\n    function onFooterFrameResize() {\r\n        var iframe = document.getElementById('bottomframe');\r\n        iframe.style.height = 0;\r\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\r\n    }\r\n    function onHeaderFrameLoad() {\r\n        var iframe = document.getElementById('topframe');\r\n        iframe.style.height = 0;\r\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\r\n        iframe.contentWindow.document.body.style.margin = '0px';\r\n        iframe.contentWindow.document.body.style.padding = '0px';\r\n        var divHeader = document.getElementById('Header');\t\tdivHeader.style.borderBottom  = '^HEADER_DIVIDER^';\r\n        var ro = new ResizeObserver(entries => {onHeaderFrameResize()});\r\n        ro.observe(document.body);\r\n    }\r\n    function onFooterFrameLoad() {\r\n        var iframe = document.getElementById('bottomframe');\r\n        iframe.style.height = 0;\r\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\r\n        iframe.contentWindow.document.body.style.margin = '0px';\r\n        iframe.contentWindow.document.body.style.padding = '0px';\r\n        var divFooter = document.getElementById('Footer');\r\n        divFooter.style.borderTop  = '^FOOTER_DIVIDER^';\r\n        var ro = new ResizeObserver(entries => {onFooterFrameResize()});\r\n        ro.observe(document.body);\r\n    }\r\n</script>\r\n<body style='margin:0px'>\r\n\t<div id='Header' style='position: absolute; left:0; width:100%; margin:0; padding:0; top:0;'>\r\n\t\t<iframe id='topframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^HEADER^' frameborder='0' scrolling='no' onload='onHeaderFrameLoad()'></iframe>\r\n\t</div>\r\n\t<div id='Footer' style='position: absolute; left:0; width:100%; margin:0; padding:0; bottom:0;'>\r\n\t\t<iframe id='bottomframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^FOOTER^' frameborder='0' scrolling='no' onload='onFooterFrameLoad()'></iframe>\r\n\t</div>\r\n</body>\r\n";

	internal static string xheglf(this string cache, int filePageIndex, int inputPageCount, int outputPageCount, string title, string url, string html)
	{
		// The shown page is filePageIndex + inputPageCount - 1 (1 and 3 give 3). The total is
		// outputPageCount + inputPageCount - 1, the last page's number.
		string invariant = cache.Replace(mkoutv.njytvz(18298), string.Format(mkoutv.njytvz(18177), filePageIndex + inputPageCount - 1)).Replace(mkoutv.njytvz(18203), string.Format(mkoutv.njytvz(18177), outputPageCount + inputPageCount - 1)).Replace(mkoutv.njytvz(18204), html)
			.Replace(mkoutv.njytvz(18136), url)
			.Replace(mkoutv.njytvz(18159), title);
		// DateTime.Now is read once, so the date and the time come from the same instant; each is
		// written in the current culture's short pattern.
		DateTime now = DateTime.Now;
		return invariant.Replace(mkoutv.njytvz(18145), now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern)).Replace(mkoutv.njytvz(18164), now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
	}

	/// <summary>
	/// Builds a new string and leaves the caller's strings unchanged. A null text passes null to
	/// Replace, which removes that placeholder.
	/// </summary>
	internal static string xheglg(string pageNumberText, string pageTotalText, double pageOffet, int startPage, int endPage, IronSoftware.Drawing.Color backgroundColor, IronSoftware.Drawing.Color fontColor)
	{
		// A null color takes a fixed replacement; otherwise a fixed prefix is joined to the
		// color's CSS code. The font color on the next line follows the same rule.
		string input = ((backgroundColor == null) ? mkoutv.njytvz(18109) : (mkoutv.njytvz(18061) + backgroundColor.ToHtmlCssColorCode()));
		string input2 = ((fontColor == null) ? mkoutv.njytvz(18109) : (mkoutv.njytvz(18061) + fontColor.ToHtmlCssColorCode()));
		// The two texts fill single-quoted srcdoc attributes, so their single quotes are written as
		// character references, and pageOffet is written with the invariant culture.
		return mkoutv.njytvz(17994).Replace(mkoutv.njytvz(23866), pageNumberText?.Replace("'", "&#39;")).Replace(mkoutv.njytvz(23857), pageTotalText?.Replace("'", "&#39;"))
			.Replace(mkoutv.njytvz(23764), pageOffet.ToString(CultureInfo.InvariantCulture))
			.Replace(mkoutv.njytvz(23688), startPage.ToString())
			.Replace(mkoutv.njytvz(23712), endPage.ToString())
			.Replace(mkoutv.njytvz(23728), input)
			.Replace(mkoutv.njytvz(23638), input2);
	}
}
