/*
 * Four margin values, each readable and settable; IHeaderFooterOptions builds on them.
 */
namespace Iron.BarCode.Extensions
{
    internal interface IPageMargins
    {
        double MarginTop { get; set; }
        double MarginBottom { get; set; }
        double MarginLeft { get; set; }
        double MarginRight { get; set; }
    }
}
