using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// This table maps character codes to glyph indexes.
    /// Only the Windows Unicode subtable is read.
    /// </summary>
    internal sealed class upnqro : upnqrk
    {
        public const string wibgsp = "cmap";
        // Header:
        // UInt16  Table version number
        // UInt16  numTables: number of encoding tables that follow

        public ushort wibgtl;//version      - the version Of the table

        // Encoding records:
        //	 UInt16 platformID
        //	 UInt16 encodingID
        //	 UInt32 Byte offset from beginning of table to the subtable
        public ushort wibgtm;//numTables

        public bool wibgtn;//symbol encoding

        /// <summary>
        /// This is the main operative table
        /// </summary>
        public upnqrn wibgto;
        /// <summary>
        /// Reads the character to glyph index table.
        /// </summary>
        public upnqro(upnqri akpr) : base(akpr, wibgsp)
        {
            nwptin();
        }

        /// <summary>
        /// Reads the encoding records and the Windows Unicode subtable
        /// </summary>
        internal void nwptin()
        {
            bool found = default;
            int record = default;
            try
            {
                int start = wibgsv.bpesdc;

                wibgtl = wibgsv.hfegqa();
                wibgtm = wibgsv.hfegqa();//numTables
                found = false;
                record = 0;

                while (record < wibgtm)
                {
                    ushort platformId = wibgsv.hfegqa();
                    upnqrm formatType = (upnqrm)wibgsv.hfegqa();
                    int subOffset = wibgsv.hfegqb();
                    int next = wibgsv.bpesdc;

                    //3	Windows; encoding 0 symbol, 1 Unicode BMP
                    if (platformId == 3 && ((int)formatType == 0 || (int)formatType == 1))
                    {
                        wibgtn = (int)formatType == 0;
                        wibgsv.bpesdc = start + subOffset;
                        wibgto = new upnqrn(wibgsv, formatType);
                        wibgsv.bpesdc = next;
                        found = true;
                        break;
                    }

                    record += 1;
                }

                if (!found)
                    throw new InvalidOperationException("No supported character map was found in the font");
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException(upnqhu.dfjwga, exception);
            }
        }
    }
}
