namespace DrabeRelCode.Extensions
{
    internal sealed partial class shygwd : shygvu
    {
        public const string joerfe = "vhea";
        public int joerho;
        public short joerhp;
        public short joerhq;
        public short joerhr;
        public ushort joerhs;
        public short joerht;
        public short joerhu;
        public short joerha;
        public short joerhb;
        public short joerhc;
        public short joerhd;
        public short joerhe;
        public short joerhf;
        public short joerhg;
        public short joerhh;
        public short joerhi;
        public ushort joerhj;

        /// <summary> Creates a new "vhea" table for the given font being read from the font file.</summary>
        /// <param name="font">The ttf font.</param>
        public shygwd(shygvs font)
            : base(font, "vhea")
        {
            mytokv();
        }
    }
}
