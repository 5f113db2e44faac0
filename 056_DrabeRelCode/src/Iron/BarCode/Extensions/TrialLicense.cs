using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Attribute that specifies the product name of a license class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class ProductNameAttribute : System.Attribute
    {
        /// <summary>
        /// May be null. LicenseProductName then falls back to the class name minus "License".
        /// </summary>
        private readonly string _productName;

        /// <summary>
        /// The product name of the license
        /// </summary>
        public string PName => _productName;

        /// <summary>
        /// Initializes a new instance of the ProductName attribute
        /// </summary>
        /// <param name="productName">The product name of the license</param>
        public ProductNameAttribute(string productName)
        {
            _productName = productName;
        }
    }

    /// <summary>
    /// Attribute that specifies whether a license class represents a runtime or development license.
    /// Runtime licenses are used in production deployments, development licenses for dev/test environments.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class RuntimeLicense : System.Attribute
    {
        /// <summary>
        /// Read with inherit false, so a subclass of a decorated license class does not pick this
        /// up. Without it the license counts as development.
        /// </summary>
        private readonly bool _isRuntime;

        /// <summary>
        /// Indicates whether this is a runtime (production) license
        /// </summary>
        public bool IsRuntime => _isRuntime;

        /// <summary>
        /// Initializes a new instance of the RuntimeLicense attribute
        /// </summary>
        /// <param name="isRunTime">True for runtime licenses, false for development licenses</param>
        public RuntimeLicense(bool isRunTime)
        {
            // True selects byte-encoded storage. False selects plain JSON text.
            _isRuntime = isRunTime;
        }
    }

}
