/*
 * Implements dobtvg by returning the assembly that defines BarcodeReader, a build time from
 * DrabeRelCodeLicenseHelper, and six strings from dobulm.cqlxam with fixed keys. Every getter
 * computes its value again on each read.
 */
namespace DrabeRelCode.Licensing
{
    using DrabeRelCode;
    using System;

    /// <summary>
    /// Minimum required package information for DrabeRelCode.
    /// </summary>
    internal class BarcodePackageInfo : dobtvg
    {
        public System.Reflection.Assembly rvwqxm { get => typeof(BarcodeReader).Assembly; }
        /// <summary>
        /// A new DrabeRelCodeLicenseHelper is created on every read, and the result is not cached.
        /// </summary>
        public DateTime rvwqxn { get => new DrabeRelCodeLicenseHelper().GetBuildTime(); }
        public string rvwqxo { get => dobulm.cqlxam(40279); }
        public string rvwqxp { get => dobulm.cqlxam(40355); }
        public string rvwqxq { get => dobulm.cqlxam(40340); }
        public string rvwqxr { get => dobulm.cqlxam(40393); }
        public string rvwqxs { get => dobulm.cqlxam(39946); }
        public string rvwqxt { get => dobulm.cqlxam(40008); }
    }
}
