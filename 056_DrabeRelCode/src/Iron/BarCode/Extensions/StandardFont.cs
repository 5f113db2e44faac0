/*
 * Fourteen standard fonts. Courier, Helvetica and Times each take four consecutive values in the
 * order regular, bold, bold slanted and slanted, and Symbol and ZapfDingbats follow at 12 and 13.
 */
namespace Iron.BarCode.Extensions
{
    internal enum StandardFont : int
    {
        Courier = 0,
        CourierBold = 1,
        CourierBoldOblique = 2,
        CourierOblique = 3,
        Helvetica = 4,
        HelveticaBold = 5,
        HelveticaBoldOblique = 6,
        HelveticaOblique = 7,
        TimesRoman = 8,
        TimesBold = 9,
        TimesBoldItalic = 10,
        TimesItalic = 11,
        Symbol = 12,
        ZapfDingbats = 13
    }
}
