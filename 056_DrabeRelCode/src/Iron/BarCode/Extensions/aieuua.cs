/*
 * Fills HTML header and footer templates. mldnoj puts a page number, page total, titles, URL, date
 * and time into one piece of HTML. mldnok places a header and a footer in one page, each inside an
 * iframe that is sized to its content and may have a divider line. The two methods share no state,
 * so a caller can expand placeholders first and then pass the results to mldnok.
 */
using System;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal static class aieuua
    {
        /// <summary>
        /// string.Replace matches these placeholders exactly and case-sensitively. None of them
        /// contains another, so the order of replacement does not change the result.
        /// </summary>
        private const string PagePlaceholder = "{page}";
        private const string TotalPagesPlaceholder = "{total-pages}";
        private const string PdfTitlePlaceholder = "{pdf-title}";
        private const string HtmlTitlePlaceholder = "{html-title}";
        private const string UrlPlaceholder = "{url}";
        private const string DatePlaceholder = "{date}";
        private const string TimePlaceholder = "{time}";

        /// <summary>
        /// Each iframe's height is set to 0 before scrollHeight is read, so it can shrink as well
        /// as grow, and it is capped at the ^HEADER_HEIGHT^ or ^FOOTER_HEIGHT^ value. A
        /// ResizeObserver on the body repeats this sizing whenever the page resizes.
        /// </summary>
        private const string HeaderFooterTemplate = @"<script>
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
        /// The page number is pageIndex + firstPageNumber - 1, so pageIndex 3 with firstPageNumber
        /// 10 gives 12. The total is pageCount + firstPageNumber - 1, so 5 pages with firstPageNumber
        /// 10 gives 14.
        /// </summary>
        internal static string mldnoj(this string html, int pageIndex, int firstPageNumber, int pageCount, string pdfTitle, string htmlTitle, string url)
        {
            //Replacing the page and total values
            var htmlOutput = html.Replace(PagePlaceholder, string.Format(aieuwh.lnhjeq(3862), pageIndex + firstPageNumber - 1));
            htmlOutput = htmlOutput.Replace(TotalPagesPlaceholder, string.Format(aieuwh.lnhjeq(3862), pageCount + firstPageNumber - 1));
            // string.Replace treats a null replacement as empty, so a null url, htmlTitle or
            // pdfTitle simply removes its placeholder.
            htmlOutput = htmlOutput.Replace(UrlPlaceholder, url);
            htmlOutput = htmlOutput.Replace(HtmlTitlePlaceholder, htmlTitle);
            htmlOutput = htmlOutput.Replace(PdfTitlePlaceholder, pdfTitle);
            // DateTime.Now is read once, so {date} and {time} describe the same instant.
            var now = DateTime.Now;
            // Uses the current culture's short date and time patterns, so the inserted text
            // changes with the thread culture.
            htmlOutput = htmlOutput.Replace(DatePlaceholder, now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
            htmlOutput = htmlOutput.Replace(TimePlaceholder, now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
            return htmlOutput;
        }

        /// <summary>
        /// A null header or footer stays null after the quote escaping, and Replace with null
        /// removes its token. Width is formatted with the invariant culture, so 210.5 stays 210.5
        /// in the CSS mm width and never becomes 210,5. Heights are written as plain integers and
        /// act as pixel caps in the script.
        /// </summary>
        internal static string mldnok(string header, string footer, double width, int headerHeight, int footerHeight, Color headerDividerColor, Color footerDividerColor)
        {
            // A null color selects one fixed string. Otherwise a different fixed string is
            // followed by the color's CSS code.
            var headerDividerString = headerDividerColor == null ? aieuwh.lnhjeq(3923) : aieuwh.lnhjeq(3950) + headerDividerColor.ToHtmlCssColorCode();
            var footerDividerString = footerDividerColor == null ? aieuwh.lnhjeq(3923) : aieuwh.lnhjeq(3950) + footerDividerColor.ToHtmlCssColorCode();

            // Header and footer are inserted first, so any ^WIDTH^, ^HEADER_HEIGHT^ or similar
            // token inside their content is substituted by the later replacements. They sit in
            // single-quoted srcdoc attributes, so their single quotes are written as character references.
            var ret = HeaderFooterTemplate
                .Replace(aieuwh.lnhjeq(62701), header?.Replace("'", "&#39;"))
                .Replace(aieuwh.lnhjeq(62952), footer?.Replace("'", "&#39;"))
                .Replace(aieuwh.lnhjeq(62943), width.ToString(System.Globalization.CultureInfo.InvariantCulture))
                .Replace(aieuwh.lnhjeq(62919), headerHeight.ToString())
                .Replace(aieuwh.lnhjeq(62007), footerHeight.ToString())
                .Replace(aieuwh.lnhjeq(61991), headerDividerString)
                .Replace(aieuwh.lnhjeq(61974), footerDividerString);
            // The template is never modified; each call returns a new string.
            return ret;
        }
    }

}
