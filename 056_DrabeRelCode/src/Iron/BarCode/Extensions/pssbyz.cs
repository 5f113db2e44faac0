/*
 * Frozen copy of another pssbop. The constructor reads the source's assembly, timestamp, key and
 * most string values once and exposes them through get-only properties. Later changes to the
 * source, including a clock-based wdffcd, do not reach the copy. The key itself is replaced by a
 * fixed psscez.kwbmiq string, and the source's key is kept separately in sourceKey.
 */
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal class pssbyz : pssbop
    {
        private readonly Assembly assembly;
        /// <summary>
        /// Holds the source's wdffcd as read once at construction. For a pssbza source this fixes
        /// the moment of copying rather than the current time.
        /// </summary>
        private readonly System.DateTime createdAt;
        /// <summary>
        /// The fixed replacement key, which differs from sourceKey; callers must choose between
        /// wdffce and uuxrkq depending on which key they need.
        /// </summary>
        private readonly string key;
        private readonly string sourceKey;
        private readonly string valueL;
        private readonly string valueF;
        private readonly string valueH;
        private readonly string valueI;
        private readonly string valueJ;
        private readonly string valueG;
        private readonly string valueK;
        private readonly string valueM;

        public Assembly wdffcc
        {
            get
            {
                return assembly;
            }
        }

        public System.DateTime wdffcd
        {
            get
            {
                return createdAt;
            }
        }

        public string wdffce
        {
            get
            {
                return key;
            }
        }

        public string uuxrkq
        {
            get
            {
                return sourceKey;
            }
        }

        public string wdffcl
        {
            get
            {
                return valueL;
            }
        }

        public string wdffcf
        {
            get
            {
                return valueF;
            }
        }

        public string wdffch
        {
            get
            {
                return valueH;
            }
        }

        public string wdffci
        {
            get
            {
                return valueI;
            }
        }

        public string wdffcj
        {
            get
            {
                return valueJ;
            }
        }

        public string wdffcg
        {
            get
            {
                return valueG;
            }
        }

        public string wdffck
        {
            get
            {
                return valueK;
            }
        }

        public string wdffcm
        {
            get
            {
                return valueM;
            }
        }

        /// <summary>
        /// The source is dereferenced immediately, so passing null throws NullReferenceException.
        /// </summary>
        public pssbyz(pssbop source)
        {
            assembly = source.wdffcc;
            createdAt = source.wdffcd;
            // The key comes from psscez.kwbmiq rather than from the source, so a copy's wdffce
            // does not equal its source's wdffce.
            key = psscez.kwbmiq(7267);
            sourceKey = source.wdffce;
            valueF = source.wdffcf;
            valueH = source.wdffch;
            valueI = source.wdffci;
            valueJ = source.wdffcj;
            valueG = source.wdffcg;
            valueK = source.wdffck;
        }
    }
}
