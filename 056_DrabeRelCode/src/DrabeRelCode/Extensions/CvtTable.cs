/*
 * Binds a CvtTable to the font's usjanc entry under the 'cvt ' tag, then calls kbmasw.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
	/// 'cvt '
	/// </summary>
    internal sealed partial class CvtTable : kytdem
    {
        public const string Tag = "cvt ";
        private short[] controlValues;

        public CvtTable(kytdek font) : base(font, Tag)
        {
            euxaiy.timlwp = Tag;
            euxaiy = font.usjanc[Tag];
            kbmasw();
        }
    }
}
