using System;
using System.Reflection;
using System.Resources;
using DrabeRelCode;
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions {
    /// <summary>
    /// Represents a license key provider for components.
    /// </summary>
    sealed class LicenseKeyProvider :
        KeyProvider {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseKeyProvider"/> class.
        /// </summary>
        public LicenseKeyProvider() {
        }

        /// <summary>
        /// Returns a key for a component.
        /// </summary>
        /// <value>
        /// The license key for the component.
        /// </value>
        public override string LicenseKey {
            get {
                return "DRABERELCODE.FORKNET.525-471380-4493C3[Unlicensed Edition]";
            }
        }
    }

    /// <summary>
    /// Represents a class that provides licenses from licenses sources.
    /// </summary>
    sealed class LicenseFileProvider :
        LicenseProvider {
        #region Fields

        private LicenseKeyValidator validator;

        #endregion Fields

        #region Constructors

        public LicenseFileProvider() {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns a license for the instance of the component, if one is available.
        /// </summary>
        /// <param name="context">A <see cref="LicenseContext"/> that specifies where you can get additional information about the validity of the license.</param>
        /// <param name="type">A <see cref="Type"/> that represents the component requesting the license.</param>
        /// <param name="instance">An <see cref="object"/> that requires the license. This can be null.</param>
        /// <returns>
        /// A <see cref="ComponentLicense"/> that represents the license.
        /// </returns>
        /// <exception cref="LicenseException">
        /// A valid license cannot be granted for the specified component.
        /// </exception>
        public override ComponentLicense GetLicense(LicenseContext context, Type type, object instance) {
            ComponentLicense license = null;
            try {
                string key = context.GetSavedLicenseKey(type);
                if (key != null) {
                    license = GetLicenseFromKey(key, context, type, instance);
                }
                if (license == null) {
                    key = GetKeyFromResources(type, instance);
                    if (key != null) {
                        license = GetLicenseFromKey(key, context, type, instance);
                    }
                }
                if (license != null) {
                    context.SetSavedLicenseKey(type, key);
                }
            } catch (Exception exception) {
                if (exception is LicenseException)
                    throw;

                throw new LicenseException(type, instance, exception.Message, exception);
            }
            return license;
        }

        /// <summary>
        /// Gets a license from the specified license key, context, component type, and instance.
        /// </summary>
        /// <param name="key">The key used to acquire the license.</param>
        /// <param name="context">The <see cref="LicenseContext"/> used with the specified component.</param>
        /// <param name="type">The <see cref="Type"/> to get a license for.</param>
        /// <param name="instance">An instance of the component to get the license for.</param>
        /// <returns>
        /// A <see cref="ComponentLicense"/> that represents the license.
        /// </returns>
        protected ComponentLicense GetLicenseFromKey(string key, LicenseContext context, Type type, object instance) {
            return GetValidator(key).Validate(key, context, type, instance);
        }

        #region Licencing

        /// <summary>
        /// Reads the license key from the assembly of the requesting component.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// The license key found in the assembly of the requesting component.
        /// </returns>
        protected string GetKeyFromAssembly(Type type, object instance) {
            LicenseKeyReader reader = new LicenseKeyReader();
            return reader.ReadKey(type.Assembly);
        }

        /// <summary>
        /// Returns the license key needed to unlock the current requested calling component.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// The license key needed to unlock the current requested calling component.
        /// </returns>
        /// <exception cref="LicenseException">The license key could not be read.</exception>
        private string GetKeyFromResources(Type type, object instance) {
            try {
                return GetKeyFromAssembly(type, instance);
            } catch (Exception exception) {
                throw new LicenseException("Failed to open resource manager.", exception);
            }
        }

        /// <summary>
        /// Returns the validator for license keys, creating it on first use.
        /// </summary>
        /// <param name="key">The key used to create the validator.</param>
        /// <returns>
        /// The cached validator.
        /// </returns>
        private LicenseKeyValidator GetValidator(string key) {
            if (validator == null) {
                validator = LicenseKeyValidator.Create(key);
            }
            return validator;
        }

        #endregion Licencing

        #endregion Methods
    }

    /// <summary>
    /// Provides data for a license exception event.
    /// </summary>
    /// <remarks>
    /// The data in properties allows the event recipient to determine which
    /// license and exception are involved in the event.
    /// </remarks>
    sealed class LicenseExceptionHandler :
        EventArgs {
        #region Fields

        private readonly LicenseInfo license;
        private readonly Exception exception;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets an <see cref="LicenseInfo"/> that represents the license associated with the exception.
        /// </summary>
        /// <value>
        /// An <see cref="LicenseInfo"/> that represents the license associated with the exception.
        /// </value>
        public LicenseInfo License {
            get {
                return license;
            }
        }

        /// <summary>
        /// Gets an <see cref="Exception"/> that represents the exception that occurred.
        /// </summary>
        /// <value>
        /// An <see cref="Exception"/> that represents the exception that occurred.
        /// </value>
        public Exception Exception {
            get {
                return exception;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionHandler"/> class.
        /// </summary>
        /// <param name="license">The <see cref="LicenseInfo"/> that is being accessed.</param>
        /// <param name="exception">The <see cref="Exception"/> that occurred.</param>
        public LicenseExceptionHandler(LicenseInfo license, Exception exception) {
            this.license = license;
            this.exception = exception;
        }

        #endregion Constructors
    }
}
