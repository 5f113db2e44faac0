/*
 * Font format kinds numbered 0 to 7; EmbedFont takes one, and ReplaceFont defaults to OpenType.
 */
namespace Iron.BarCode.Extensions
{
    internal enum FontType : int
    {
        Type0 = 0,
        Type1 = 1,
        MMType1 = 2,
        Type3 = 3,
        TrueType = 4,
        OpenType = 5,
        CidFontType0 = 6,
        CidFontType2 = 7,
    }
}
