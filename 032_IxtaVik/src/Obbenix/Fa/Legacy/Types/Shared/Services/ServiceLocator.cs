using System;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services
{
    /// <summary>
    /// This class is the main registry where all injected services are register. 
    /// Each object in order to be intanciated using a dependency injected
    /// type, has to call one of the services provided method in services locator.
    /// The register application is responsible to initialize al services.
    /// </summary>
    public static class ServiceLocator
    {
        private static Platforms.IRuntimePlatform _platform;
        private static ILicenseServer _licenseServer;
        private static ILocalizationService _localizationService;

        /// <summary>
        /// Represents the register platform object based on <see cref="IRuntimePlatform"/> interface.
        /// </summary>
        /// <value>The runtime platform.</value>
        public static Platforms.IRuntimePlatform RuntimePlatform { get { return _platform ?? throw new ServicesNotInitilizedException(); } }

        /// <summary>
        /// Represents the register object that handles licences based on <see cref="ILicenseServer"/> interface.
        /// </summary>
        /// <value>The license server.</value>
        public static ILicenseServer LicenseServer { get { return _licenseServer ?? throw new ServicesNotInitilizedException(); } }

        /// <summary>
        /// Represents the register object that handles localization based on <see cref="ILocalizationService"/> interface.
        /// </summary>
        /// <value>The localization service.</value>
        public static ILocalizationService LocalizationService { get { return _localizationService ?? throw new ServicesNotInitilizedException(); } }

        /// <summary>
        /// True if services locator has been initialized.
        /// </summary>
        public static bool Initialized { get; private set; }

        /// <summary>
        /// Initializes the register services that are required for registrations.
        /// </summary>
        /// <param name="platform">The platform.</param>
        /// <param name="licenseServer">The license server.</param>
        /// <param name="localizationService">The localization service.</param>
        public static void Initialize(Platforms.IRuntimePlatform platform, ILicenseServer licenseServer, ILocalizationService localizationService, bool initLogDir = true)
        {
            // Initialize may run only once per process; a second call throws even when it passes
            // the same services.
            if (Initialized)
            {
                throw new ObbenixException("ServiceLocator. Services already initialized", TzCommandError.INTERNAL_ERROR);
            }

            // The services are stored before the platform is started, so if platform.Initialize
            // throws they stay set while Initialized stays false.
            _platform = platform;
            _licenseServer = licenseServer;
            _localizationService = localizationService;

            // A null platform fails here with NullReferenceException, after the fields are already
            // assigned.
            _platform.Initialize();
            Initialized = true;
            if (initLogDir)
            {
                // The log directory is set up only after Initialized is true.
                TzTypesSettings.InitializeLogDir();
            }
        }

        /// <summary>
        /// Initializes empty implementations for all services.
        /// </summary>
        public static void InitializeNullServices()
        {
            // Counts as the single allowed initialization, so it cannot be followed by a real
            // Initialize.
            ServiceLocator.Initialize(new Platforms.NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService());
        }
    }

    /// <summary>
    /// Exception thrown when a service requested by other object but not initialized yet.
    /// </summary>
    public class ServicesNotInitilizedException : NullReferenceException
    {
        /// <summary>
        /// Derives from NullReferenceException so callers that catch that type also catch a missing
        /// service.
        /// </summary>
        public ServicesNotInitilizedException() : base("Services not initilized exception. Please call ServiceLocator.Initialize")
        { }

        /// <summary>Names the service that is missing (the server's locator throws it too).</summary>
        public ServicesNotInitilizedException(string serviceName) : base($"Services not initilized exception: {serviceName}")
        { }
    }
}
