/*
 * Holds a byte payload paired with an integer count, which can be built from raw values or read
 * from an existing upnorw sequence, and turns back into a sequence through yuvahd. The private
 * constructor reads data and count from the same positions, upnrho.qvqupb(3) and upnrho.qvqupb(2),
 * that yuvahd writes them to, so a sequence made by yuvahd can be read back through GetInstance.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class DataCountPair
        : upnorn
    {
        /// <summary>
        /// Returns obj unchanged when it already is a DataCountPair, wraps an upnorw through the
        /// private constructor, and rejects anything else with ArgumentException; null matches
        /// neither type and so reaches the throw.
        /// </summary>
        public static DataCountPair GetInstance(object obj)
        {
            if (!(obj is DataCountPair))
            {
                if (obj is upnorw)
                {
                   {
                        return new DataCountPair((upnorw)obj);
                    }
                }

                throw new ArgumentException(upnrhr.qvqupl("", 60673));
            }
            return (DataCountPair)obj;
        }

        private readonly upnotj count;

        private readonly upnort data;

        public DataCountPair(byte[] dataBytes, int countValue)
        {
            data = new upnotn(dataBytes);
            count = new upnotj(countValue);
        }

        private DataCountPair(upnorw seq)
        {
            // seq.waposk must equal the same upnrho.qvqupb(9) value that yuvahd uses as its array
            // length, otherwise construction fails.
            if (seq.waposk != upnrho.qvqupb(9))
            {
                throw new ArgumentException(upnrhr.qvqupl("", 61872), upnrhr.qvqupl("", 60140));
            }
            data = (upnort)seq[upnrho.qvqupb(3)];
            count = (upnotj)seq[upnrho.qvqupb(2)];
        }

        public byte[] GetData()
        {
            return upnnak.incdhy(data.rfjujh());
        }

       public int Count
        {
           get
            {
                return count.vxvyqc;
            }
        }

        public override upnors yuvahd()
        {
            upnorn[] items = new upnorn[upnrho.qvqupb(9)];
            {
                items[upnrho.qvqupb(3)] = data;
                items[upnrho.qvqupb(2)] = count;
                return new upnotr(items);
            }
        }
    }
}
