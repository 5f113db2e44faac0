/*
 * Gives ProductInfoBase the product assembly, a build time and six values from EncryptedStrings.
 * Each property is computed again on every read; BuildTime creates a new license helper each time.
 */
using System;
using System.Reflection;

using DrabeRelCode;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
    internal class ProductInfo : ProductInfoBase
    {
        public System.Reflection.Assembly ProductAssembly => typeof(DrabeRelCode.BarcodeReader).Assembly;
        public System.DateTime BuildTime => new DrabeRelCodeLicenseHelper().GetBuildTime();
        public string InfoValue1 => EncryptedStrings.Get(25904);
        public string InfoValue2 => EncryptedStrings.Get(26004);
        public string InfoValue3 => EncryptedStrings.Get(26073);
        public string InfoValue4 => EncryptedStrings.Get(25110);
        public string InfoValue5 => EncryptedStrings.Get(25171);
        public string InfoValue6 => EncryptedStrings.Get(25237);
    }
}
