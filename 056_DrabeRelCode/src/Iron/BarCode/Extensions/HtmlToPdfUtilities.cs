/*
 * Builds the HTML page that frames a header and a footer, and fills per-page merge fields into
 * HTML text. BuildHeaderFooterHtml takes a template string and replaces its placeholders with the
 * header and footer markup, the width, both height caps and border styles derived from the divider
 * colors. ReplaceMergeFields substitutes page numbers, titles, a URL and the current local date
 * and time into a string. Both methods rely on chained String.Replace calls, so each replacement
 * works on the output of the one before it.
 */
using System;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal static class HtmlToPdfUtilities
    {
        private const string PageToken = "{page}";
        private const string TotalPagesToken = "{total-pages}";
        private const string PdfTitleToken = "{pdf-title}";
        private const string HtmlTitleToken = "{html-title}";
        private const string UrlToken = "{url}";
        private const string DateToken = "{date}";
        private const string TimeToken = "{time}";
        /// <summary>
        /// Header and footer are loaded into iframes through srcdoc, so their HTML sits inside
        /// single quotes and its single quotes are written as character references. Each iframe is
        /// resized to its content height, capped at the given maximum.
        /// </summary>
        private const string HeaderFooterTemplate = "<script>\n    function onHeaderFrameResize() {\n        var iframe = document.getElementById('topframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\n    }\n    function onFooterFrameResize() {\n        var iframe = document.getElementById('bottomframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\n    }\n    function onHeaderFrameLoad() {\n        var iframe = document.getElementById('topframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^HEADER_HEIGHT^) + 'px';\n        iframe.contentWindow.document.body.style.margin = '0px';\n        iframe.contentWindow.document.body.style.padding = '0px';\n        var divHeader = document.getElementById('Header');\t\tdivHeader.style.borderBottom  = '^HEADER_DIVIDER^';\n        var ro = new ResizeObserver(entries => {onHeaderFrameResize()});\n        ro.observe(document.body);\n    }\n    function onFooterFrameLoad() {\n        var iframe = document.getElementById('bottomframe');\n        iframe.style.height = 0;\n        iframe.style.height = Math.min(iframe.contentWindow.document.documentElement.scrollHeight,^FOOTER_HEIGHT^) + 'px';\n        iframe.contentWindow.document.body.style.margin = '0px';\n        iframe.contentWindow.document.body.style.padding = '0px';\n        var divFooter = document.getElementById('Footer');\n        divFooter.style.borderTop  = '^FOOTER_DIVIDER^';\n        var ro = new ResizeObserver(entries => {onFooterFrameResize()});\n        ro.observe(document.body);\n    }\n</script>\n<body style='margin:0px'>\n\t<div id='Header' style='position: absolute; left:0; width:100%; margin:0; padding:0; top:0;'>\n\t\t<iframe id='topframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^HEADER^' frameborder='0' scrolling='no' onload='onHeaderFrameLoad()'></iframe>\n\t</div>\n\t<div id='Footer' style='position: absolute; left:0; width:100%; margin:0; padding:0; bottom:0;'>\n\t\t<iframe id='bottomframe' style='width:^WIDTH^mm; height:0px; overflow: hidden;' srcdoc='^FOOTER^' frameborder='0' scrolling='no' onload='onFooterFrameLoad()'></iframe>\n\t</div>\n</body>\n";

        internal static string BuildHeaderFooterHtml(string header, string footer, double width, int headerHeight, int footerHeight, Color headerDivider,
            Color footerDivider)
        {
            // A null divider selects one fixed string. Otherwise a fixed prefix is joined to the
            // color's CSS code from ToHtmlCssColorCode.
            var headerBorder = headerDivider == null ? psscez.kwbmiq(61692) : psscez.kwbmiq(61639) + headerDivider.ToHtmlCssColorCode();
            var footerBorder = footerDivider == null ? psscez.kwbmiq(61692) : psscez.kwbmiq(61639) + footerDivider.ToHtmlCssColorCode();

            // Single quotes in the header and footer become &#39; so the markup can sit in a
            // single-quoted attribute. A null header or footer makes Replace delete its
            // placeholder. These two are inserted first, so any placeholder text inside them is
            // also filled by the later calls.
            var html = psscez.kwbmiq(61687)
                .Replace(psscez.kwbmiq(63918), header?.Replace("'", "&#39;"))
                .Replace(psscez.kwbmiq(63909), footer?.Replace("'", "&#39;"))
                .Replace(psscez.kwbmiq(63836), width.ToString(System.Globalization.CultureInfo.InvariantCulture))
                .Replace(psscez.kwbmiq(63828), headerHeight.ToString())
                .Replace(psscez.kwbmiq(63812), footerHeight.ToString())
                .Replace(psscez.kwbmiq(63860), headerBorder)
                .Replace(psscez.kwbmiq(63843), footerBorder);
            return html;
        }

        internal static string ReplaceMergeFields(this string html, int pageIndex, int firstPageNumber, int totalPages,
            string url, string htmlTitle, string pdfTitle)
        {
            // The page number and the total are both shifted by firstPageNumber less the same
            // constant, so the total is counted on the same numbering as the page. A null title or
            // URL removes its token, and a value containing a later token has that token filled in
            // as well.
            var result = html
                .Replace(psscez.kwbmiq(62221), string.Format(psscez.kwbmiq(62271), pageIndex + firstPageNumber - psscfa.kwbmit(0)))
                .Replace(psscez.kwbmiq(62267), string.Format(psscez.kwbmiq(62271), totalPages + firstPageNumber - psscfa.kwbmit(0)))
                .Replace(psscez.kwbmiq(62260), pdfTitle)
                .Replace(psscez.kwbmiq(62248), htmlTitle)
                .Replace(psscez.kwbmiq(61659), url);
            // The clock is read only once, so the date and time fields come from the same instant.
            // Both follow the current culture's short patterns, which makes the output depend on
            // the thread culture.
            var now = DateTime.Now;
            result = result
                .Replace(psscez.kwbmiq(61653),
                    now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern))
                .Replace(psscez.kwbmiq(61646),
                    now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
            return result;
        }
    }
}
