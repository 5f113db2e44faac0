using System;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// An attribute class to allow individual types to be encrypted
    /// when they are stored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class LicenseEncryptionAttribute : Attribute
    {
        private readonly bool isEncrypted;
        public bool IsEncrypted => isEncrypted;

        /// <summary>
        /// Read through LicenseFileBase.IsEncrypted; it decides whether files are read and written
        /// through the encoding helpers or as plain JSON.
        /// </summary>
        public LicenseEncryptionAttribute(bool isEncrypted) => this.isEncrypted = isEncrypted;
    }
}
