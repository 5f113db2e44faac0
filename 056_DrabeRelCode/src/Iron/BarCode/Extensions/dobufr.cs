/*
 * A dobtvg built from a product name. The name and four settings are settable strings that start
 * from dobulm defaults, and fixedSetting has no setter. The assembly and timestamp are not stored:
 * they are computed on every read, so dobufq can be used to freeze one set of values.
 */
using System;
using System.Reflection;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions {
    internal class dobufr: dobtvg
    {
        public string rvwqxo
        {
            get
            {
                return productName;
            }

            set
            {
                productName = value;
            }
        }

        public string rvwqxp
        {
            get
            {
                return firstSetting;
            }

            set
            {
                firstSetting = value;
            }
        }

        public string rvwqxr
        {
            get
            {
                return secondSetting;
            }

            set
            {
                secondSetting = value;
            }
        }

        public string rvwqxs
        {
            get
            {
                return thirdSetting;
            }

            set
            {
                thirdSetting = value;
            }
        }

        public string rvwqxt
        {
            get
            {
                return fourthSetting;
            }

            set
            {
                fourthSetting = value;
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
        /// Always the assembly that contains dobufr, whoever the caller is.
        /// </summary>
        public Assembly rvwqxm
        {
            get
            {
                return typeof(dobufr).Assembly;
            }
        }

        /// <summary>
        /// Gives the current UTC time on every read, so two reads can differ.
        /// </summary>
        public DateTime rvwqxn
        {
            get
            {
                return DateTime.UtcNow;
            }
        }

        /// <summary>
        /// The name goes through the property setter without checks, so null is stored as given.
        /// </summary>
        public dobufr(string name)
        {
            rvwqxo = name;
        }

        private string productName;
        /// <summary>
        /// Defaults stay in place until a caller assigns the matching property.
        /// </summary>
        private string firstSetting = dobulm.cqlxam(62909);
        private string secondSetting = dobulm.cqlxam(62877);
        private string thirdSetting = dobulm.cqlxam(62960);
        private string fourthSetting = dobulm.cqlxam(62921);
        /// <summary>
        /// Readonly, and its property has no setter, so this value is the same for every instance.
        /// </summary>
        private readonly string fixedSetting = dobulm.cqlxam(62930);
    }
}
