using System;
using System.Reflection;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Snapshot of another product record. Every value is read once here, so later changes to the
    /// source don't show.
    /// </summary>
    internal class cntibr : cnthrf {
        /// <summary>
        /// The assembly taken from the source object
        /// </summary>
        private readonly Assembly _assembly;

        /// <summary>
        /// The time taken from the source object
        /// </summary>
        private readonly DateTime _createdUtc;

        /// <summary>
        /// All objects of the class get an identical product name
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// Values copied from the source object:
        /// </summary>
        private readonly string _infoZ;

        private readonly string _sourceName;
        private readonly string _infoX;
        private readonly string _version;
        private readonly string _infoT;
        private readonly string _infoU;
        private readonly string _infoV;
        private readonly string _infoS;
        private readonly string _infoW;
        private readonly string _infoY;
        public Assembly vxmbmo => _assembly;
        public DateTime vxmbmp => _createdUtc;
        public string vxmbmq => _name;
        public string vxmbmz => _infoZ;

        public string rdwofb => _sourceName;

        public string vxmbmx => _infoX;

        public string vxmbmr => _version;

        public string vxmbmt => _infoT;

        public string vxmbmu => _infoU;

        public string vxmbmv => _infoV;

        public string vxmbms => _infoS;

        public string vxmbmw => _infoW;

        public string vxmbmy => _infoY;

        /// <summary>
        /// Copies the metadata of another object, keeping its name separately
        /// and using a fixed product name
        /// </summary>
        public cntibr(cnthrf source) {
            // Getters are read once, so a source whose time getter returns the current moment is
            // frozen at construction.
            _assembly = source.vxmbmo;
            _createdUtc = source.vxmbmp;
            // Every instance gets the same fixed name. The source's own name stays available
            // through rdwofb.
            _name = cntiij.hvdwhf(61728);
            _sourceName = source.vxmbmq;
            _version = source.vxmbmr;
            _infoT = source.vxmbmt;
            _infoU = source.vxmbmu;
            _infoV = source.vxmbmv;
            _infoS = source.vxmbms;
            _infoW = source.vxmbmw;
            _infoY = source.vxmbmy;
            _infoX = source.vxmbmx;
            _infoZ = source.vxmbmz;
        }
    }
}
