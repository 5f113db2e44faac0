using System;
using System.Globalization;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal static class cntifp
    {
        /// <summary>
        /// Indicate the page-number of current page in the header or footer.
        /// </summary>
        private const string PagePlaceholder = "{page}";

        /// <summary>
        /// Indicate the total number of pages in the header or footer.
        /// </summary>
        private const string TotalPagesPlaceholder = "{total-pages}";

        /// <summary>
        /// Indicate the title of pdf file in the header or footer.
        /// </summary>
        private const string PdfTitlePlaceholder = "{pdf-title}";

        /// <summary>
        /// Indicate the title of rendered HTML in the header or footer.
        /// </summary>
        private const string HtmlTitlePlaceholder = "{html-title}";

        /// <summary>
        /// Indicate the URL of the render page.
        /// </summary>
        private const string UrlPlaceholder = "{url}";

        /// <summary>
        /// Indicate the date when the header or footer is created.
        /// </summary>
        private const string DatePlaceholder = "{date}";

        /// <summary>
        /// Indicate the time when the header or footer is created.
        /// </summary>
        private const string TimePlaceholder = "{time}";

        private const string HeaderFooterTemplate = "<script>\n    function onHeaderFrameResize() {\n        var iframe = document.getElementById('topframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\n    }\n    function onFooterFrameResize() {\n        var iframe = document.getElementById('bottomframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\n    }\n    function onHeaderFrameLoad() {\n        var iframe = document.getElementById('topframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\n        iframe.contentWindow.document.body.style.margin = '0px';\n        iframe.contentWindow.document.body.style.padding = '0px';\n        var divHeader = document.getElementById('Header');\t\tdivHeader.style.borderBottom  = '^HEADER_DIVIDER^';\n        var ro = new ResizeObserver(entries => {onHeaderFrameResize()});\n        ro.observe(document.body);\n    }\n    function onFooterFrameLoad() {\n        var iframe = document.getElementById('bottomframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\n        iframe.contentWindow.document.body.style.margin = '0px';\n        iframe.contentWindow.document.body.style.padding = '0px';\n        var divFooter = document.getElementById('Footer');\n        divFooter.style.borderTop  = '^FOOTER_DIVIDER^';\n        var ro = new ResizeObserver(entries => {onFooterFrameResize()});\n        ro.observe(document.body);\n    }\n</script>\n<body style='margin:0px'>\n\t<div id='Header' style='position: absolute; left:0; width:100%; margin:0; padding:0; top:0;'>\n\t\t<iframe id='topframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^HEADER^' frameborder='0' scrolling='no' onload='onHeaderFrameLoad()'></iframe>\n\t</div>\n\t<div id='Footer' style='position: absolute; left:0; width:100%; margin:0; padding:0; bottom:0;'>\n\t\t<iframe id='bottomframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^FOOTER^' frameborder='0' scrolling='no' onload='onFooterFrameLoad()'></iframe>\n\t</div>\n</body>\n";

        internal static string lbbirf(this string text, int pageIndex, int pageOffset, int pageCount, string url, string htmlTitle, string pdfTitle)
        {
            // Page numbers shown are offset from the zero-based index: index 0 with offset 0
            // prints 1.
            string result = text.Replace(cntiij.hvdwhf(6538), string.Format(cntiij.hvdwhf(6247), pageIndex + pageOffset - cntiik.hvdwhi(0)));
            // Total is shifted the same way as the page, so it equals the last page's number.
            result = result.Replace(cntiij.hvdwhf(6268), string.Format(cntiij.hvdwhf(6247), pageCount + pageOffset - cntiik.hvdwhi(0)));
            // A null title or url makes Replace remove the placeholder rather than throw.
            result = result.Replace(cntiij.hvdwhf(6226), pdfTitle);
            result = result.Replace(cntiij.hvdwhf(6189), htmlTitle);
            result = result.Replace(cntiij.hvdwhf(6156), url);
            // Read once so date and time placeholders describe the same instant.
            DateTime now = DateTime.Now;
            result = result.Replace(cntiij.hvdwhf(6370), now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
            result = result.Replace(cntiij.hvdwhf(6391), now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
            return result;
        }

        internal static string lbbirg(string header, string footer, double width, int headerHeight, int footerHeight, Color headerDivider, Color footerDivider)
        {
            // A null colour selects a fixed alternative string instead of a colour code.
            string text = ((headerDivider == null) ? cntiij.hvdwhf(6322) : (cntiij.hvdwhf(6364) + headerDivider.ToHtmlCssColorCode()));
            string text2 = ((footerDivider == null) ? cntiij.hvdwhf(6322) : (cntiij.hvdwhf(6364) + footerDivider.ToHtmlCssColorCode()));
            // header and footer go into single-quoted srcdoc attributes, so apostrophes
            // inside them are written as character references.
            string text3 = cntiij.hvdwhf(6281).Replace(cntiij.hvdwhf(4688), header?.Replace("'", "&#39;")).Replace(cntiij.hvdwhf(4651), footer?.Replace("'", "&#39;"))
                .Replace(cntiij.hvdwhf(4616), width.ToString(CultureInfo.InvariantCulture))
                .Replace(cntiij.hvdwhf(4834), headerHeight.ToString())
                .Replace(cntiij.hvdwhf(4803), footerHeight.ToString())
                .Replace(cntiij.hvdwhf(4774), text)
                .Replace(cntiij.hvdwhf(4744), text2);
            return text3;
        }
    }
}
