using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// 'post' table.
    /// </summary>
    internal sealed partial class PostTable : kytdem
    {
        public const string Tag = "post";

        /// <summary>
        /// type: Fixed
        /// </summary>
        public int Version;

        public float ItalicAngle;

        /// <summary>
        /// type: Int16.
        /// </summary>
        public short UnderlinePosition;

        /// <summary>
        /// type: Int16.
        /// </summary>
        public short UnderlineThickness;

        public ulong IsFixedPitch;

        public ulong MinMemType42;

        public ulong MaxMemType42;

        public ulong MinMemType1;

        public ulong MaxMemType1;

        public PostTable(kytdek font) : base(font, kytcux.kkeyac)
        {
            vvwadg();
        }
    }
}
