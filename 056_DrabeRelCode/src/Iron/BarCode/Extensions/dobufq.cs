/*
 * Holds a fixed copy of another dobtvg's data. The constructor copies the source's assembly,
 * timestamp and settings into readonly fields. It puts a fixed dobulm string in place of the
 * product name, keeping the source's own product name under qeyyyj. The getters return only these
 * copies, so later changes to the source, or a source whose values are recomputed on each read, do
 * not show through.
 */
using System;
using System.Reflection;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions {
    internal class dobufq: dobtvg
    {
        /// <summary>
        /// source must not be null; the first member access would throw NullReferenceException.
        /// </summary>
        public dobufq(dobtvg source)
        {
            assembly = source.rvwqxm;
            // The timestamp is read once here, so a source that returns the current time on each
            // read is frozen at construction.
            timestamp = source.rvwqxn;
            // rvwqxo on this object therefore returns this replacement, not the source's rvwqxo.
            productName = dobulm.cqlxam(62884);
            originalProductName = source.rvwqxo;
            firstSetting = source.rvwqxp;
            secondSetting = source.rvwqxr;
            thirdSetting = source.rvwqxs;
            fourthSetting = source.rvwqxt;
            fixedSetting = source.rvwqxq;
        }

        public Assembly rvwqxm
        {
            get
            {
                return assembly;
            }
        }

        public DateTime rvwqxn
        {
            get
            {
                return timestamp;
            }
        }

        public string rvwqxo
        {
            get
            {
                return productName;
            }
        }

        /// <summary>
        /// Returns the source's product name as it was at construction.
        /// </summary>
        public string qeyyyj
        {
            get
            {
                return originalProductName;
            }
        }

        public string rvwqxp
        {
            get
            {
                return firstSetting;
            }
        }

        public string rvwqxr
        {
            get
            {
                return secondSetting;
            }
        }

        public string rvwqxs
        {
            get
            {
                return thirdSetting;
            }
        }

        public string rvwqxt
        {
            get
            {
                return fourthSetting;
            }
        }

        public string rvwqxq
        {
            get
            {
                return fixedSetting;
            }
        }

        /// <summary>
        /// Every field is readonly and set only in the constructor.
        /// </summary>
        private readonly Assembly assembly;
        private readonly DateTime timestamp;
        private readonly string productName;
        private readonly string originalProductName;
        private readonly string firstSetting;
        private readonly string secondSetting;
        private readonly string thirdSetting;
        private readonly string fourthSetting;
        private readonly string fixedSetting;
    }
}
