/*
 * Declares the "post" table fields, which the constructor fills by calling pcdnuh once after the
 * base constructor has set up the base members.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class PostScriptTable : wbbpxy
    {
        public const string Tag = "post";
        public int Version;
        public float ItalicAngle;
        public short UnderlinePosition;
        public short UnderlineThickness;
        /// <summary>
        /// IsFixedPitch and the four memory-size fields are declared as ulong, so whatever fills
        /// them must produce that type.
        /// </summary>
        public ulong IsFixedPitch;
        public ulong MinMemType42;
        public ulong MaxMemType42;
        public ulong MinMemType1;
        public ulong MaxMemType1;
        public PostScriptTable(wbbpxw font)
            : base(font, wbbqea.ivdtrb("", 61540))
        {
            pcdnuh();
        }
    }
}
