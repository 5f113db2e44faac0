using System;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Contains diagnostic logging
    /// </summary>
    internal static partial class LicenseContext
    {
        private static readonly Logger _logger;
        private static Telemetry? _telemetry;
        private static readonly object _telemetryLock = new();
        private static bool? _debug;
        private static bool? _metered;
        private static bool? _profile;

        /// <summary>
        /// Gets or sets a boolean value indicating whether or not logs are enabled.
        /// </summary>
        public static bool EnableLogging
        {
            get
            {
                // The first read caches IsDebug() into _debug, so later reads return the cached
                // value until the setter overwrites it.
                if (_debug is null)
                {
                    _debug = IsDebug();
                }
                // _debug is never null after the assignment above, so the false fallback only
                // satisfies the nullable type.
                return _debug ?? false;
            }
            set
            {
                // Changes are refused until Validate has stored a decrypted license, so calls made
                // before validation are ignored and only logged.
                if (_oemLicensing is null)
                {
                    IronSoftware.Logger.Log("An attempt to change log settings has been detected. This does not affect the current session.", ConsoleColor.Red);
                    return;
                }
                if (_oemLicensing is not null)
                {
                    // Only an embed (OEM) license may change the logging setting; any other
                    // license leaves _debug untouched.
                    if (!_oemLicensing.IsOem)
                    {
                        IronSoftware.Logger.Log("An attempt to change log settings was made without a valid embed license. This does not affect the current session.", ConsoleColor.Red);
                        return;
                    }
                }
                _debug = value;
                if (value)
                {
                    IronSoftware.Logger.Log("Logging has been enabled.", ConsoleColor.Red);

                    // Enabling after validation passes the stored key and product to the logger,
                    // so the setting takes effect without another call to Validate.
                    _logger.TrySetBaseValues(_oemLicensing?.LicenseKey, Product);
                }
                else
                {
                    IronSoftware.Logger.Log("Logging has been disabled.", ConsoleColor.Red);
                    // Disabling closes the logger at once, but the same logger instance is kept
                    // for the next enable.
                    _logger.Close();
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether or not hit logging is enabled.
        /// </summary>
        public static bool EnableTelemetryLogging
        {
            get
            {
                if (_metered is null)
                {
                    // The first read resolves the metered state from IsMetered, which can return
                    // null; the null case falls through to false below.
                    _metered = IsMetered();
                }
                return _metered ?? false;
            }
            set
            {
                // Unlike EnableLogging, this setter has no license check, and it does not start or
                // stop metering by itself.
                _metered = value;
                if (value)
                {
                    IronSoftware.Logger.Log("Hit logging has been enabled.", ConsoleColor.Red);
                }
                else
                {
                    IronSoftware.Logger.Log("Hit logging has been disabled.", ConsoleColor.Red);
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether or not profiling is enabled.
        /// </summary>
        public static bool EnableProfiling
        {
            get
            {
                if (_profile is null)
                {
                    // Profiling defaults to the same source as logging, so both start in the same
                    // state unless set separately.
                    _profile = IsDebug();
                }
                return _profile ?? false;
            }
            set
            {
                _profile = value;
                if (value)
                {
                    IronSoftware.Logger.Log("Profiling has been enabled.", ConsoleColor.Red);

                    // Creating and clearing _telemetry under one lock keeps a concurrent enable
                    // and disable from leaving a stale or duplicate instance.
                    lock (_telemetryLock)
                    {
                        // Telemetry can only start once a license and product exist; enabling
                        // before Validate is deferred to Validate's TryInitializeProfiling call.
                        if (_telemetry is null && _oemLicensing is not null && _product is not null)
                        {
                            _telemetry = new Telemetry();
                            _telemetry.SetBaseValues(_oemLicensing.LicenseKey, _product);
                        }
                    }
                }
                else
                {
                    IronSoftware.Logger.Log("Profiling has been disabled.", ConsoleColor.Red);
                    lock (_telemetryLock)
                    {
                        if (_telemetry is not null)
                        {
                            // Disabling calls Stop rather than Dispose, while Shutdown disposes; a
                            // later enable always creates a new instance.
                            _telemetry.Stop();
                            _telemetry = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs the method, parameters, and execution time of a method, as well as associated runtime environment
        /// information and a unique identifier tied to the provided license key.
        /// </summary>
        /// <remarks>The parameters of the calling method need to be explicitly passed using an object array (e.g. 'object[] myParams = {image, 2} etc'). If no parameters are passed, the parameters are not populated in the log.</remarks>
        /// <param name="callingMethodInterest">The information about the method.</param>
        /// <param name="relevants">Additional potentially interesting information not immediately available in the method context</param>
        public static void AttemptBeginCallingMethodLog(MethodBase? callingMethodInterest, params object?[]? relevants)
        {
            // Reading EnableLogging here may trigger the first IsDebug check and cache its result.
            if (EnableLogging is false)
            {
                return;
            }

            if (callingMethodInterest is null)
            {
                return;
            }

            // A null or empty relevants array is passed through; the logger then leaves the
            // parameter section empty.
            _logger.TryLogMethod(callingMethodInterest, relevants);
        }
    }
}
