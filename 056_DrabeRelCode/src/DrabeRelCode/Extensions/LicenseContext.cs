namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;

    internal sealed class LicenseContext : ILicenseContext
    {
        private string m_ProductName;
        private string m_LicenseKey;
        private Type m_ResourceLocator;
        private object m_ResourceLocatorObject;
        private DateTime? m_ExpireDate;
        private DateTime? m_MaintenanceExpireDate;
        private DateTime? m_SignDate;
        private string m_SignName;
        private UsersProduct m_Product;
        private UsersLimitation m_Limitation;
        private List<string> m_Domains;
        private List<string> m_Assemblies;
        private ICollection<UsersFeatures> m_Features;
        private ICollection<UsersPlatforms> m_Platforms;
        private UsersSettings m_settings;

        public string LicenseKey
        {
            get { return m_LicenseKey; }
        }

        private DateTime CreationDate = DateTime.UtcNow;

        public DateTime LicenseOwnerCreationDate
        {
            get { return CreationDate; }
        }

        public bool IsSubscriptionedLicenseUpToDate
        {
            get
            {
                return m_settings.GetValueOrDefault("IOp7uiDG9E") != null;
            }
        }

        public bool IsConfigurationLicense
        {
            get
            {
                return m_settings.GetValueOrDefault("1AKCA4Eznb") != null;
            }
        }

        #region LicenseContext Properties
        /// <summary>
        /// Gets or sets product name
        /// </summary>
        public string ProductName
        {
            get
            {
                return m_ProductName;
            }
            set
            {
                m_ProductName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets license expiry date
        /// </summary>
        public DateTime? ExpireDate
        {
            get
            {
                return m_ExpireDate;
            }
            set
            {
                m_ExpireDate = value;
            }
        }

        /// <summary>
        /// Gets or sets maintenance product license expiry date
        /// </summary>
        public DateTime? MaintenanceExpireDate
        {
            get
            {
                return m_MaintenanceExpireDate;
            }
            set
            {
                m_MaintenanceExpireDate = value;
            }
        }

        /// <summary>
        /// Gets or sets signature generation date
        /// </summary>
        public DateTime? SignDate
        {
            get
            {
                return m_SignDate;
            }
            set
            {
                m_SignDate = value;
            }
        }

        /// <summary>
        /// Gets or sets signed name
        /// </summary>
        public string SignName
        {
            get
            {
                return m_SignName;
            }
            set
            {
                m_SignName = value;
            }
        }

        /// <summary>
        /// Gets or sets product
        /// </summary>
        public UsersProduct Product
        {
            get
            {
                return m_Product;
            }
            set
            {
                m_Product = value;
            }
        }

        /// <summary>
        /// Gets or sets product limitation
        /// </summary>
        public UsersLimitation Limitation
        {
            get
            {
                return m_Limitation;
            }
            set
            {
                m_Limitation = value;
            }
        }

        /// <summary>
        /// Gets list of keys
        /// </summary>
        public ICollection<string> Keys
        {
            get
            {
                return m_Domains;
            }
        }

        /// <summary>
        /// Gets list of assemblies
        /// </summary>
        public ICollection<string> Assemblies
        {
            get
            {
                return m_Assemblies;
            }
        }

        /// <summary>
        /// Gets list of features
        /// </summary>
        public ICollection<UsersFeatures> Features
        {
            get
            {
                return m_Features;
            }
        }

        /// <summary>
        /// Gets list of platforms
        /// </summary>
        public ICollection<UsersPlatforms> Platforms
        {
            get
            {
                return m_Platforms;
            }
        }

        /// <summary>
        /// Gets list of users specific settings
        /// </summary>
        public ICollection<KeyValue> Settings
        {
            get
            {
                return m_settings;
            }
        }
        #endregion
        
        #region constructor

        public LicenseContext()
            : this(string.Empty, null, null)
        {
        }

        internal LicenseContext(string licenseKey)
            : this(licenseKey, null, null)
        {
        }

        /// <summary>
        /// Initializes a instance of LicenseContext object
        /// </summary>
        /// <param name="licenseKey">license string</param>
        /// <param name="resourceLocator">Resource Locator type used for Licensing</param>
        /// <param name="resourceLocatorObject">Resource Locator object used for Licensing</param>
        internal LicenseContext(string licenseKey, Type resourceLocator, object resourceLocatorObject)
        {
            _ = licenseKey ?? throw new ArgumentNullException(nameof(licenseKey));

            Initialize(licenseKey, resourceLocator, resourceLocatorObject);
        }
        #endregion

        #region Dispose pattern 

        ~LicenseContext()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes internal resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes internal used resource
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            m_LicenseKey = null;
            m_ResourceLocator = null;
            m_ResourceLocatorObject = null;
        }

        #endregion

        /// <summary>
        /// Initializes internal resources
        /// </summary>
        /// <param name="licenseKey">license string</param>
        /// <param name="resourceLocator">Resource Locator type used for Licensing</param>
        /// <param name="resourceLocatorObject">Resource Locator object used for Licensing</param>
        private void Initialize(string licenseKey, Type resourceLocator, object resourceLocatorObject)
        {
            m_LicenseKey = licenseKey;
            m_ResourceLocator = resourceLocator;
            m_ResourceLocatorObject = resourceLocatorObject;
            m_Domains = new List<string>();
            m_Assemblies = new List<string>();
            m_Features = new List<UsersFeatures>();
            m_Platforms = new List<UsersPlatforms>();
            m_settings = new UsersSettings();
        }
    }
}
