using System;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// An attribute class to allow individual types to change
    /// the name used in their license file names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class LicenseTypeNameAttribute : Attribute
    {
        private readonly string name;
        public string Name => name;

        /// <summary>
        /// The given name replaces the class-derived part of file names, so changing it orphans
        /// files already saved.
        /// </summary>
        public LicenseTypeNameAttribute(string name) => this.name = name;
    }
}
