/*
 * Holds one license's data: customer id, nullable expiry, team and contract dates, edition, level
 * and authentication type, plus collections of licensed emails, domains, developers and tags. Both
 * constructors set the key and call InitializeCollections, so CustomerId and every collection
 * start non-null. Collection getters hand out the live collections, so callers fill them in place.
 * AllowSelfUpdates and AllowSelfUpdatesPrompts are derived from the tags. Dispose or finalization
 * clears the key.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// License object data
    /// </summary>
    internal sealed class LicenseContext : IThirdPartyBarcodeLicenseContext
    {
        private string _customerId;
        private DateTime? _expires;
        private DateTime? _forTeams;
        private DateTime? _forContracts;
        private string _licenseEdition;
        private string _licenseKey;
        private License_LevelType? _licenseLevel;
        private License_AuthenticationType? _licenseType;
        private ICollection<string> _licensedToEmail;
        private ICollection<string> _licensedToDomain;
        private ICollection<Developer> _licensedDevelopers;
        private ICollection<ManuallyDefinedDeveloper> _manuallyDefinedDevelopers;

        /// <summary>
        /// Has no setter. The key comes only from a constructor, and the property returns null
        /// after Dispose.
        /// </summary>
        public string LicenseKey { get { return _licenseKey; } }

        public string CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        public DateTime? Expires
        {
            get { return _expires; }
            set { _expires = value; }
        }

        public DateTime? ForTeams
        {
            get { return _forTeams; }
            set { _forTeams = value; }
        }

        public DateTime? ForContracts
        {
            get { return _forContracts; }
            set { _forContracts = value; }
        }

        /// <summary>
        /// The date time that this licence object was created
        /// </summary>
        public DateTime GeneratedAt { get { return _generatedAt; } }
        /// <summary>
        /// The field initializer runs before either constructor body, so this records the UTC time
        /// at construction and never changes afterwards.
        /// </summary>
        private DateTime _generatedAt = DateTime.UtcNow;

        public string LicenseEdition
        {
            get { return _licenseEdition; }
            set { _licenseEdition = value; }
        }

        public License_AuthenticationType? LicenseType
        {
            get { return _licenseType; }
            set { _licenseType = value; }
        }

        public License_LevelType? LicenseLevel
        {
            get { return _licenseLevel; }
            set { _licenseLevel = value; }
        }

        public ICollection<string> LicensedToEmail { get { return _licensedToEmail; } }

        public ICollection<string> LicensedToDomain { get { return _licensedToDomain; } }

        public ICollection<Developer> LicensedDevelopers { get { return _licensedDevelopers; } }

        public ICollection<ManuallyDefinedDeveloper> ManuallyDefinedDevelopers { get { return _manuallyDefinedDevelopers; } }

        public ICollection<License_Tag> Tags { get { return _tags; } }

        /// <summary>
        /// Determines if also allow self updates
        /// </summary>
        public bool AllowSelfUpdates
        {
            get
            {
                // True only when a tag is found under the name "AllowSelfUpdates". Adding that tag
                // to Tags turns the flag on without any other setter.
                return _tags.GetFirst(nameof(AllowSelfUpdates)) != null;
            }
        }

        /// <summary>
        /// Determines if allow self updates prompts
        /// </summary>
        public bool AllowSelfUpdatesPrompts
        {
            get
            {
                // Same tag lookup as AllowSelfUpdates, keyed by the name
                // "AllowSelfUpdatesPrompts".
                return _tags.GetFirst(nameof(AllowSelfUpdatesPrompts)) != null;
            }
        }
        /// <summary>
        /// The public constructor uses an empty key rather than null. A real key can only be given
        /// through the internal constructor.
        /// </summary>
        public LicenseContext() 
        {
            _licenseKey = string.Empty;
            InitializeCollections();
        }

        internal LicenseContext(string licenseKey)
        {
            _licenseKey = licenseKey;
            InitializeCollections();
        }

        /// <summary>
        /// Each constructor must call this. Otherwise CustomerId and the collection getters would
        /// return null. The nullable dates and enums are not touched and stay null until set.
        /// </summary>
        private void InitializeCollections()
        {
            _customerId = string.Empty;
            _licensedToEmail = new List<string>();
            _licensedToDomain = new List<string>();
            _licensedDevelopers = new List<Developer>();
            _manuallyDefinedDevelopers = new List<ManuallyDefinedDeveloper>();
            _tags = new License_Tags();
        }
        private License_Tags _tags;
        /// <summary>
        /// Dispose
        /// </summary>
        ~LicenseContext()
        {
            Dispose(false);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The key has already been cleared here, so the finalizer is not needed after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            // Both the explicit path and the finalizer path only null the key; the disposing flag
            // does not change anything.
            _licenseKey = null;
        }
    }
}
