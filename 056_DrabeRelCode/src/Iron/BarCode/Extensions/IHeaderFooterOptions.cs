/*
 * Adds a first page number and a header and footer to the four margins inherited from
 * IPageMargins.
 */
using System.ComponentModel;

namespace Iron.BarCode.Extensions
{
    [Browsable(false)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal interface IHeaderFooterOptions : IPageMargins
    {
        int FirstPageNumber { get; set; }
        ITextHeaderFooter Header { get; set; }
        ITextHeaderFooter Footer { get; set; }
    }
}
