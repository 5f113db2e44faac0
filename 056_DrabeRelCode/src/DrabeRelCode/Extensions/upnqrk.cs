//-------------------------------------

using DrabeRelCode.Extensions.Annotations;

using System;

namespace DrabeRelCode.Extensions
{
    //-------------------------------------
    internal class upnqrk : ICloneable
    {
        internal upnqri wibgsv;
        // Each table refers to its table type
        // eg. head, cmap, name, etc...
        public upnqsf wibgsw;

        // Construct a table entry of a font
        public upnqrk(upnqri font, [NotNull] string tag)
        {
            wibgsv = font;

            // Link the table entry into the font's table directory
            wibgsw = font != null && font.toffgz.ContainsKey(tag)
                ? font.toffgz[tag]
                : new upnqsf(tag);

            wibgsw.mhvbds = this;
        }

        /// <summary>
        /// Copies this table entry.
        /// </summary>
        /// <returns></returns>
        protected virtual upnqrk yikrcy()
        {
            upnqrk mg = (upnqrk)MemberwiseClone();
            mg.wibgsw.mhvbds = mg;
            mg.wibgsw.mhvbdu = 0;
            return mg;
        }

        /// <summary>
        /// Big-Endian to Little-Endian conversion
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static uint yikrcv([NotNull] byte[] bytes)
        {
            uint a = 0;
            uint b = 0;
            uint c = 0;
            uint d = 0;

            int count = bytes.Length;
            int i = 0;

            while (i < count)
            {
                a += bytes[i++];
                b += bytes[i++];
                c += bytes[i++];
                d += bytes[i++];
            }

            return (a << 24) + (b << 16) + (c << 8) + d;
        }


        //----------------------------
        //       VIRTUAL METHODS
        //----------------------------

        /// <summary>
        /// This is a shallow clone operation of the table entry
        /// </summary>
        /// <returns></returns>
        [NotNull]
        public object Clone() => yikrcy();

        /// <summary>
        /// Override this in child classes.
        /// </summary>
        public virtual void yikrcw() { }

        /// <summary>
        /// This method is executed Last after every truetype parsing and linking operation 
        /// has occurred. And Unicode references are managed. It is fine to make references to
        /// other glpyhs here.
        /// </summary>
        public virtual void yikrcx([NotNull] upnqse azfv) { }

        /// <summary>
        /// Reference to the font that owns this table entry
        /// </summary>
        public upnqri kfhfux => wibgsv;
    }
}
