/*
 * Fills per-page values into header and footer text and builds the HTML page that hosts a header
 * and a footer. ReplaceHeaderFooterPlaceholders substitutes page numbers, a page total, two
 * titles, a URL and the current date and time into a caller's text. CreateHeaderFooterHtml inserts
 * a fragment, the backgroundColor text, a height, two integers and two divider styles into a
 * template. Both work by plain string replacement, so a key that is absent leaves the text
 * unchanged and a key that appears several times is replaced everywhere.
 */
using System;
using System.Globalization;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions;

internal static class TextHeaderFooter
{
	private const string PagePlaceholder = "{page}";

	private const string TotalPagesPlaceholder = "{total-pages}";

	private const string PdfTitlePlaceholder = "{pdf-title}";

	private const string HtmlTitlePlaceholder = "{html-title}";

	private const string UrlPlaceholder = "{url}";

	private const string DatePlaceholder = "{date}";

	private const string TimePlaceholder = "{time}";

	/// <summary>
	/// Each of the two iframes holds its markup in srcdoc. On load or when the body resizes, the
	/// script sets the frame height to zero, reads the content's scrollHeight and caps it. For
	/// example, content 120px tall with a cap of 80 gives an 80px frame. Resetting to zero first
	/// lets the frame shrink as well as grow.
	/// </summary>
	private const string HeaderFooterTemplate = "<script>\r\n    function onHeaderFrameResize() {\r\n        var iframe = document.getElementById('topframe');\r\n        iframe.style.height = 0;\r\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\r\n    }\r\n    function onFooterFrameResize() {\r\n        var iframe = document.getElementById('bottomframe');\r\n        iframe.style.height = 0;\r\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\r\n    }\r\n    function onHeaderFrameLoad() {\r\n        var iframe = document.getElementById('topframe');\r\n        iframe.style.height = 0;\r\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\r\n        iframe.contentWindow.document.body.style.margin = '0px';\r\n        iframe.contentWindow.document.body.style.padding = '0px';\r\n        var divHeader = document.getElementById('Header');\t\tdivHeader.style.borderBottom  = '^HEADER_DIVIDER^';\r\n        var ro = new ResizeObserver(entries => {onHeaderFrameResize()});\r\n        ro.observe(document.body);\r\n    }\r\n    function onFooterFrameLoad() {\r\n        var iframe = document.getElementById('bottomframe');\r\n        iframe.style.height = 0;\r\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\r\n        iframe.contentWindow.document.body.style.margin = '0px';\r\n        iframe.contentWindow.document.body.style.padding = '0px';\r\n        var divFooter = document.getElementById('Footer');\r\n        divFooter.style.borderTop  = '^FOOTER_DIVIDER^';\r\n        var ro = new ResizeObserver(entries => {onFooterFrameResize()});\r\n        ro.observe(document.body);\r\n    }\r\n</script>\r\n<body style='margin:0px'>\r\n\t<div id='Header' style='position: absolute; left:0; width:100%; margin:0; padding:0; top:0;'>\r\n\t\t<iframe id='topframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^HEADER^' frameborder='0' scrolling='no' onload='onHeaderFrameLoad()'></iframe>\r\n\t</div>\r\n\t<div id='Footer' style='position: absolute; left:0; width:100%; margin:0; padding:0; bottom:0;'>\r\n\t\t<iframe id='bottomframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^FOOTER^' frameborder='0' scrolling='no' onload='onFooterFrameLoad()'></iframe>\r\n\t</div>\r\n</body>\r\n";

	/// <summary>
	/// page and pages are both shifted by digitOffset and dobuln.cqlxap(0), so the page number and
	/// the total stay consistent. The text values are inserted before the date and time keys are
	/// replaced, so such a key inside a title or URL is replaced as well. A null title or URL
	/// removes its key, because string.Replace treats a null new value as empty, while a null s
	/// throws.
	/// </summary>
	internal static string ReplaceHeaderFooterPlaceholders(this string s, int page, int digitOffset, int pages, string url, string pdfName, string htmlName)
	{
		s = s.Replace(dobulm.cqlxam(65030), string.Format(dobulm.cqlxam(65044), page + digitOffset - dobuln.cqlxap(0)));
		s = s.Replace(dobulm.cqlxam(65048), string.Format(dobulm.cqlxam(65044), digitOffset + pages - dobuln.cqlxap(0)));
		s = s.Replace(dobulm.cqlxam(65121), htmlName);
		s = s.Replace(dobulm.cqlxam(65133), pdfName);
		s = s.Replace(dobulm.cqlxam(65144), url);
		// Read once, so the date and the time come from the same instant, each formatted with the
		// current culture's short pattern.
		DateTime now = DateTime.Now;
		s = s.Replace(dobulm.cqlxam(65150), now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
		s = s.Replace(dobulm.cqlxam(65095), now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
		return s;
	}

	internal static string CreateHeaderFooterHtml(string htmlFragment, string backgroundColor, double height, int dpiWidth, int dpi, Color headerDivider, Color footerDivider)
	{
		// A null colour selects the fixed text from dobulm.cqlxam(65195); otherwise the colour's
		// CSS code is appended to the prefix. A null htmlFragment or backgroundColor reaches
		// Replace as null and removes its key from the template.
		string value = ((headerDivider == null) ? dobulm.cqlxam(65195) : (dobulm.cqlxam(65105) + headerDivider.ToHtmlCssColorCode()));
		string value2 = ((footerDivider == null) ? dobulm.cqlxam(65195) : (dobulm.cqlxam(65105) + footerDivider.ToHtmlCssColorCode()));
		// The fragment goes in first, so any later key that appears inside it is replaced as well.
		// The two texts fill single-quoted srcdoc attributes, so their single quotes are written as
		// character references, and height is written with the invariant culture so its decimal
		// separator is a point.
		return dobulm.cqlxam(65203).Replace(dobulm.cqlxam(451), htmlFragment?.Replace("'", "&#39;")).Replace(dobulm.cqlxam(458), backgroundColor?.Replace("'", "&#39;"))
			.Replace(dobulm.cqlxam(470), height.ToString(CultureInfo.InvariantCulture))
			.Replace(dobulm.cqlxam(35), dpiWidth.ToString())
			.Replace(dobulm.cqlxam(52), dpi.ToString())
			.Replace(dobulm.cqlxam(9), value)
			.Replace(dobulm.cqlxam(29), value2);
	}
}
