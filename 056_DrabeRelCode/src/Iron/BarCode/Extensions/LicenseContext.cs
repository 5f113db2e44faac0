using System;
using System.Collections.Generic;
using System.Diagnostics;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static partial class LicenseContext
    {
        /// <summary>
        /// The flags start as null so each property getter resolves its default lazily on first
        /// read rather than when the type initializes.
        /// </summary>
        static LicenseContext()
        {
            _logger = new Logger();
            _debug = null;
            _metered = null;
            _profile = null;
        }

        // -- constant fields and properties -- //

        private static OemLicensing? _oemLicensing;
        /// <summary>
        /// Provides access to the object containing product license details.
        /// </summary>
        public static OemLicensing? OemLicensing
        {
            get
            {
                return _oemLicensing;
            }
            private set
            {
                _oemLicensing = value;
            }
        }
        private static ProductInfo? _product;
        /// <summary>
        /// Provides access to the product details the license was validated against.
        /// </summary>
        public static ProductInfo? Product
        {
            get
            {
                return _product;
            }
            private set
            {
                _product = value;
            }
        }
        /// <summary>
        /// Gets or sets the license timeout in hours.
        /// </summary>
        public static decimal LicenseTimeout
        {
            get
            {
                return _logger.LicenseTimeoutInHours;
            }
            set
            {
                // Timeouts are stored only on the logger, so this getter and setter share the
                // logger's values and units (hours).
                _logger.LicenseTimeoutInHours = value;
            }
        }
        /// <summary>
        /// Gets or sets the blocked timeout in hours.
        /// </summary>
        public static decimal BlockedTimeout
        {
            get
            {
                return _logger.BlockedTimeoutInHours;
            }
            set
            {
                _logger.BlockedTimeoutInHours = value;
            }
        }
        /// <summary>
        /// Sets the path override used by the logger.
        /// </summary>
        public static string LicenseKeyPath
        {
            set
            {
                // Write-only: the override goes straight to the logger and cannot be read back
                // through this class.
                _logger.FilePathOverride = value;
            }
        }

        // -- methods -- //
        /// <summary>
        /// Validates and sets the product license key.
        /// </summary>
        /// <param name="licenseKey">The license key provided in code/a configuration file.</param>
        /// <param name="product">The product details the license is validated against.</param>
        public static void Validate(string licenseKey, ProductInfo product)
        {
            // Validation runs only once per process; later calls, even with a different key or
            // product, return without effect.
            if (_oemLicensing is not null)
            {
                return;
            }

            if (EnableLogging || EnableTelemetryLogging || EnableProfiling)
            {
                IronSoftware.Logger.Log("An attempt to change log settings was made without a valid embed license. This occurence does not affect logging for the current session.", ConsoleColor.Red);
            }

            try
            {
                // On a LicensingException both _oemLicensing and _product stay null, so a later
                // call to Validate can try again.
                _oemLicensing = OemLicensing.Decrypt(licenseKey, product);
            }
            catch (LicensingException ex)
            {
                IronSoftware.Logger.Log($"Licensing Exception: {ex.Message}", ConsoleColor.Red);
                return;
            }

            // _product is set only after a successful decrypt, which keeps it consistent with
            // _oemLicensing for the null checks in EnableProfiling.
            _product = product;

            // Each feature is bound to the license only if its flag is on now; enabling it later
            // relies on the property setters instead.
            if (EnableLogging is true)
            {
                _logger.TrySetBaseValues(licenseKey, product);
            }

            if (EnableTelemetryLogging is true)
            {
                // Metering is wired up only here, so turning EnableTelemetryLogging on after
                // Validate does not call SetBaseValues.
                PeriodicMeter.SetBaseValues(licenseKey, product);
            }

            if (EnableProfiling is true)
            {
                TryInitializeProfiling(product, licenseKey);
            }
        }

        private static void TryInitializeProfiling(ProductInfo product, string licenseKey)
        {
            // Shared lock with EnableProfiling, so two threads starting profiling create at most
            // one Telemetry.
            lock (_telemetryLock)
            {
                if (_telemetry is not null)
                {
                    return;
                }
                _telemetry = new Telemetry();
                _telemetry.SetBaseValues(licenseKey, product);
            }
        }

        /// <summary>
        /// Records a profiling measurement when profiling is enabled.
        /// </summary>
        /// <param name="product">The product details.</param>
        /// <param name="count">The count associated with the measurement.</param>
        /// <param name="name">The name of the measurement.</param>
        /// <param name="value">The measured value.</param>
        public static void AttemptLogProfilingMeasurement(ProductInfo product, int count, string name, double value)
        {
            if (EnableProfiling is false)
            {
                return;
            }

            // _telemetry is read without the lock, so it can be null even with profiling on, for
            // example before Validate has run.
            if (_telemetry is null)
            {
                return;
            }

            _telemetry.WriteMeasurement(product, count, name, value);
        }

        /// <summary>
        /// Records a profiling summary when profiling is enabled.
        /// </summary>
        /// <param name="product">The product details.</param>
        /// <param name="succeeded">Whether the operation succeeded.</param>
        /// <param name="count">The count associated with the summary.</param>
        /// <param name="duration">The duration associated with the summary.</param>
        public static void AttemptLogProfilingSummary(ProductInfo product, bool succeeded, int count, long duration)
        {
            if (EnableProfiling is false)
            {
                return;
            }

            if (_telemetry is null)
            {
                return;
            }

            _telemetry.WriteSummary(product, succeeded, count, duration);
        }

        /// <summary>
        /// Logs benchmark performance using associated tags for performance-tracking purposes.
        /// </summary>
        /// <param name="tag">A designated value that identifies the calling class to be used for performance analysis.</param>
        /// <param name="benchmarkTags">Subsequent values of specific interest for performance observation.</param>
        public static void AttemptLogProfilingBreadcrumb(string tag, Dictionary<string, object>? benchmarkTags)
        {
            if (EnableProfiling is false)
            {
                return;
            }

            // The returned task is discarded on purpose, so the caller never waits for the write,
            // and any failure in it is not observed here.
            _ = _telemetry?.AttemptWriteLineAsync(tag, benchmarkTags);
        }

        /// <summary>
        /// Closes the log and releases the profiling resources.
        /// </summary>
        public static void Shutdown()
        {
            // Shutdown does not clear the cached flags or the license, so diagnostics state
            // remains readable afterwards.
            _logger.Close();
            lock (_telemetryLock)
            {
                if (_telemetry is not null)
                {
                    _telemetry.Dispose();
                    _telemetry = null;
                }
            }
        }

        private static bool? IsMetered()
        {
            // With a debugger attached metering always reports true, regardless of the license.
            if (!Debugger.IsAttached)
            {
                if (OemLicensing is null)
                {
                    // Returning null here leaves the getter to report false, and the null is
                    // cached, so a later Validate does not reevaluate it.
                    return default;
                }
                return OemLicensing.Metered;
            }
            return true;
        }
    }
}
