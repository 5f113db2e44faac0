using System;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// A utility class that provides methods for creating extended print strings.
    /// </summary>
    static class PrintStringExtensions {
        /// <summary>
        /// Placeholder for the page number.
        /// </summary>
        const string PagePlaceholder = "{page}";
        /// <summary>
        /// Placeholder for the page count.
        /// </summary>
        const string TotalPagesPlaceholder = "{total-pages}";
        /// <summary>
        /// Placeholder for the PDF title.
        /// </summary>
        const string PdfTitlePlaceholder = "{pdf-title}";
        /// <summary>
        /// Placeholder for the HTML title.
        /// </summary>
        const string HtmlTitlePlaceholder = "{html-title}";
        /// <summary>
        /// Placeholder for the URL.
        /// </summary>
        const string UrlPlaceholder = "{url}";
        /// <summary>
        /// Placeholder for the current date.
        /// </summary>
        const string DatePlaceholder = "{date}";
        /// <summary>
        /// Placeholder for the current time.
        /// </summary>
        const string TimePlaceholder = "{time}";
        /// <summary>
        /// Each frame starts at zero height and is resized to its content's scroll height, capped
        /// at the header or footer height in pixels. The height is cleared to zero first so a
        /// shrinking frame is measured afresh rather than keeping its old height. A ResizeObserver
        /// on the page body repeats this whenever layout changes.
        /// </summary>
        const string HeaderFooterTemplate = @"<script>
    function onHeaderFrameResize() {
        var iframe = document.getElementById('topframe');
        iframe.style.height = 0;
        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';
    }
    function onFooterFrameResize() {
        var iframe = document.getElementById('bottomframe');
        iframe.style.height = 0;
        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';
    }
    function onHeaderFrameLoad() {
        var iframe = document.getElementById('topframe');
        iframe.style.height = 0;
        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';
        iframe.contentWindow.document.body.style.margin = '0px';
        iframe.contentWindow.document.body.style.padding = '0px';
        var divHeader = document.getElementById('Header');		divHeader.style.borderBottom  = '^HEADER_DIVIDER^';
        var ro = new ResizeObserver(entries => {onHeaderFrameResize()});
        ro.observe(document.body);
    }
    function onFooterFrameLoad() {
        var iframe = document.getElementById('bottomframe');
        iframe.style.height = 0;
        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';
        iframe.contentWindow.document.body.style.margin = '0px';
        iframe.contentWindow.document.body.style.padding = '0px';
        var divFooter = document.getElementById('Footer');
        divFooter.style.borderTop  = '^FOOTER_DIVIDER^';
        var ro = new ResizeObserver(entries => {onFooterFrameResize()});
        ro.observe(document.body);
    }
</script>
<body style='margin:0px'>
	<div id='Header' style='position: absolute; left:0; width:100%; margin:0; padding:0; top:0;'>
		<iframe id='topframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^HEADER^' frameborder='0' scrolling='no' onload='onHeaderFrameLoad()'></iframe>
	</div>
	<div id='Footer' style='position: absolute; left:0; width:100%; margin:0; padding:0; bottom:0;'>
		<iframe id='bottomframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^FOOTER^' frameborder='0' scrolling='no' onload='onFooterFrameLoad()'></iframe>
	</div>
</body>
";
        /// <summary>
        /// Replaces the print placeholders in a header or footer text.
        /// </summary>
        /// <param name="value">The text holding the placeholders.</param>
        /// <param name="pageIndex">The current page.</param>
        /// <param name="pageNumberOffset">The offset added to page numbers.</param>
        /// <param name="pageCount">The number of pages.</param>
        /// <param name="url">The URL of the document.</param>
        /// <param name="htmlTitle">HTML Title of the Document</param>
        /// <param name="pdfTitle">The PDF title.</param>
        /// <returns>
        /// The text with all placeholders replaced.
        /// </returns>
        internal static string ApplyPlaceholders(this string value, int pageIndex, int pageNumberOffset, int pageCount, string url, string htmlTitle, string pdfTitle) {
            var now = DateTime.Now;
            // The page shown is pageIndex + pageNumberOffset - 1, so with an offset of 1 a
            // pageIndex of 3 prints as 3, while the total is pageCount + pageNumberOffset - 1, so 10
            // pages print as 10. Date and time use the current culture's short patterns and local
            // time, read once so both agree.
            return value.Replace(PagePlaceholder, $"{pageIndex + pageNumberOffset - 1}").Replace(TotalPagesPlaceholder, $"{pageCount + pageNumberOffset - 1}").Replace(PdfTitlePlaceholder, pdfTitle).Replace(HtmlTitlePlaceholder, htmlTitle).Replace(UrlPlaceholder, url).Replace(DatePlaceholder, now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern)).Replace(TimePlaceholder, now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
        }
        /// <summary>
        /// Builds the HTML page that hosts the header and footer frames.
        /// </summary>
        /// <param name="headerCSS"> The header content </param>
        /// <param name="footerCSS"> The footer content </param>
        /// <param name="webViewSize"> The frame width in millimetres </param>
        /// <param name="headerHeight"> The maximum header height</param>
        /// <param name="footerHeight"> The maximum footer height </param>
        /// <param name="headerDivider"> Colour of the divider between Header and Body, or null for none</param>
        /// <param name="footerDivider"> Colour of the divider between Body and Footer, or null for none</param>
        /// <returns>The HTML page.</returns>
        internal static string BuildHeaderFooterHtml(string headerCSS, string footerCSS, double webViewSize, int headerHeight, int footerHeight, IronSoftware.Drawing.Color headerDivider, IronSoftware.Drawing.Color footerDivider) {
            // A null colour gives the CSS value none, so no border line is drawn; any colour gives
            // a solid border in its HTML code.
            var HeaderDivider = headerDivider == null ? "none" : $"solid {headerDivider.ToHtmlCssColorCode()}";
            var FooterDivider = footerDivider == null ? "none" : $"solid {footerDivider.ToHtmlCssColorCode()}";
            var content = HeaderFooterTemplate;
            // Template markers are replaced in order. Header and footer text go into
            // single-quoted srcdoc attributes with single quotes written as character references. The
            // width uses the invariant number format, so the decimal separator is always a point,
            // giving a CSS width like 210.5mm.
            return content.Replace("^HEADER^", headerCSS?.Replace("'", "&#39;")).Replace("^FOOTER^", footerCSS?.Replace("'", "&#39;")).Replace("^WIDTH^", webViewSize.ToString(System.Globalization.CultureInfo.InvariantCulture)).Replace("^HEADER_HEIGHT^", headerHeight.ToString()).Replace("^FOOTER_HEIGHT^", footerHeight.ToString()).Replace("^HEADER_DIVIDER^", HeaderDivider).Replace("^FOOTER_DIVIDER^", FooterDivider);
        }
    }
}
