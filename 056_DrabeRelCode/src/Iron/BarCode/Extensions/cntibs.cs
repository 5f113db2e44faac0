/*
 * Supplies product metadata through the cnthrf properties: the name comes from the constructor,
 * most text values start from fixed cntiij lookups and can be overwritten, while three stay fixed.
 */
using System;
using System.Reflection;

namespace Iron.BarCode.Extensions {
    internal class cntibs : cnthrf {
        private string _version = cntiij.hvdwhf(61718);
        private string _infoT = cntiij.hvdwhf(61925);
        private string _infoU = cntiij.hvdwhf(61944);
        private string _infoV = cntiij.hvdwhf(61905);

        public Assembly vxmbmo {
            // Always the assembly that declares this class, whatever the caller.
            get { return typeof(cntibs).Assembly; }
        }

        public DateTime vxmbmp {
            // Nothing is stored, so each read returns the current UTC time and two reads can
            // differ.
            get { return DateTime.UtcNow; }
        }

        public string vxmbmq {
            get { return _name; }
            set { _name = value; }
        }

        public string vxmbmz {
            get { return _label; }
            set { _label = value; }
        }

        public string vxmbmr {
            get { return _version; }
            set { _version = value; }
        }

        public string vxmbmt {
            get { return _infoT; }
            set { _infoT = value; }
        }

        public string vxmbmu {
            get { return _infoU; }
            set { _infoU = value; }
        }

        public string vxmbmv {
            get { return _infoV; }
            set { _infoV = value; }
        }

        /// <summary>
        /// These three have no setter and readonly fields, so they keep their initializer values.
        /// </summary>
        public string vxmbms => _infoS;

        public string vxmbmw => _infoW;

        public string vxmbmy => _infoY;

        public string vxmbmx {
            get { return _infoX; }
            set { _infoX = value; }
        }

        private readonly string _infoS = cntiij.hvdwhf(61914);
        private readonly string _infoW = cntiij.hvdwhf(61868);
        private readonly string _infoY = cntiij.hvdwhf(61836);
        private string _infoX = cntiij.hvdwhf(61855);
        private string _name;
        private string _label;

        /// <summary>
        /// Field initializers run before this body, so only the name and label are set here; a null
        /// name is stored as given.
        /// </summary>
        public cntibs(string name) {
            vxmbmq = name;
            vxmbmz = cntiij.hvdwhf(61558);
        }
    }
}
