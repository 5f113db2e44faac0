/*
 * Holds the data of one license: a required key, an optional licensed type and instance, dates,
 * edition, type and scope, plus live collections of values, features, restrictions and attributes.
 * Every constructor funnels into the three-argument one, which rejects a null key and then calls
 * Initialize to create all collections, so the collection properties are non-null from
 * construction on. Dispose, whether called directly or from the finalizer, clears only the key,
 * type and instance references; the collections and other values stay readable afterwards.
 */
using System;
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
    internal sealed class LicenseContext : wcrilh
    {
        /// <summary>
        /// Computed once when the type is initialized; because it is a public, non-readonly static
        /// field, any code can overwrite it for every instance at once.
        /// </summary>
        public static int FormatVersion = wcrmye.sqfrgc(2);

        private string _name;
        private string _licenseKey;
        private Type _licensedType;
        private object _licensedInstance;
        private DateTime? _issuedDate;
        private DateTime? _expiryDate;
        private DateTime? _supportExpiryDate;
        private string _edition;
        private wcrilj _licenseType;
        private wcriln _licenseScope;
        private List<string> _firstValues;
        private List<string> _secondValues;
        private ICollection<wcrilb> _features;
        private ICollection<wcrilc> _restrictions;
        private wcrilt _attributes;
        /// <summary>
        /// Stamped in UTC by the field initializer as the object is built, before any constructor
        /// body runs, and not assigned anywhere else in this class.
        /// </summary>
        private DateTime _createdUtc = DateTime.UtcNow;

        public LicenseContext() : this(string.Empty, null, null)
        {
        }

        internal LicenseContext(string licenseKey) : this(licenseKey, null, null)
        {
        }

        internal LicenseContext(string licenseKey, Type licensedType, object licensedInstance)
        {
            // Null is the only key rejected here, and the check runs before Initialize, so nothing
            // is assigned when the key is null; the exception message comes from a helper call
            // made at throw time.
            if (licenseKey == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm(wcrijj.wcrijg, 57858), wcrmye.sqfrgc(881)));
            }
            Initialize(licenseKey, licensedType, licensedInstance);
        }

        ~LicenseContext()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted, so the finalizer and Dispose() do identical work;
        /// after either, LicenseKey returns null while dates, edition and collections keep their
        /// values.
        /// </summary>
        private void Dispose(bool disposing)
        {
            _licenseKey = null;
            _licensedType = null;
            _licensedInstance = null;
        }

        /// <summary>
        /// Creates fresh, empty collections for every instance, which is why the collection getters
        /// below never return null.
        /// </summary>
        private void Initialize(string licenseKey, Type licensedType, object licensedInstance)
        {
            _licenseKey = licenseKey;
            _secondValues = new List<string>();
            _attributes = new wcrilt();
            _licensedType = licensedType;
            _restrictions = new List<wcrilc>();
            _features = new List<wcrilb>();
            _firstValues = new List<string>();
            _licensedInstance = licensedInstance;
        }

        public string LicenseKey
        {
            get
            {
                return _licenseKey;
            }
        }
        public DateTime CreatedUtc
        {
            get
            {
                return _createdUtc;
            }
        }
        /// <summary>
        /// True when _attributes.jnjoqx returns a non-null result for a key computed on each read;
        /// HasSecondAttribute works the same way with a different key.
        /// </summary>
        public bool HasFirstAttribute
        {
            get
            {
                return _attributes.jnjoqx(wcriuv.qibeqg(wcrmyh.sqfrgm(wcrijj.wcrijg, 60754), wcrmye.sqfrgc(879))) != null;
            }
        }
        public bool HasSecondAttribute
        {
            get
            {
                return _attributes.jnjoqx(wcriuv.qibeqg(wcrmyh.sqfrgm(wcrijj.wcrijg, 60816), wcrmye.sqfrgc(880))) != null;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public DateTime? IssuedDate
        {
            get
            {
                return _issuedDate;
            }
            set
            {
                _issuedDate = value;
            }
        }
        public DateTime? ExpiryDate
        {
            get
            {
                return _expiryDate;
            }
            set
            {
                _expiryDate = value;
            }
        }
        public DateTime? SupportExpiryDate
        {
            get
            {
                return _supportExpiryDate;
            }
            set
            {
                _supportExpiryDate = value;
            }
        }
        public string Edition
        {
            get
            {
                return _edition;
            }
            set
            {
                _edition = value;
            }
        }
        public wcrilj LicenseType
        {
            get
            {
                return _licenseType;
            }
            set
            {
                _licenseType = value;
            }
        }
        public wcriln LicenseScope
        {
            get
            {
                return _licenseScope;
            }
            set
            {
                _licenseScope = value;
            }
        }
        /// <summary>
        /// Returns the live list, so callers add or remove values directly; with no setter, the
        /// list itself cannot be replaced. FirstValues, Features and Restrictions behave the same
        /// way.
        /// </summary>
        public ICollection<string> SecondValues
        {
            get
            {
                return _secondValues;
            }
        }
        public ICollection<string> FirstValues
        {
            get
            {
                return _firstValues;
            }
        }
        public ICollection<wcrilb> Features
        {
            get
            {
                return _features;
            }
        }
        public ICollection<wcrilc> Restrictions
        {
            get
            {
                return _restrictions;
            }
        }
        /// <summary>
        /// Exposes the wcrilt instance created in Initialize as a collection of wcriiw, the same
        /// object that HasFirstAttribute and HasSecondAttribute query.
        /// </summary>
        public ICollection<wcriiw> Attributes
        {
            get
            {
                return _attributes;
            }
        }
    }
}
