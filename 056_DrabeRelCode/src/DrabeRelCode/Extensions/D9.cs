/*
 * Validates a license against a context, an optional requested type and an instance, and yields a
 * status object that can become a result record or an exception. noqqsb runs ValidateCore inside
 * try/catch/finally: a thrown exception becomes an error outcome, and the license id is copied
 * onto whatever outcome results. ValidateCore checks expiry first, then whether the license's
 * components cover the type, then each restriction in turn, and returns the first failing outcome.
 * kysybb holds a numeric status with the license, restriction and error details and maps that
 * status to a LicenseStatus. kysybc supplies shared preset outcomes and a guard that throws on
 * failure.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using Torsavex.Licensing;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.ComponentModel;
    using System.Management;
    using System.Numerics;
    using System.Web;
    using System.Drawing.Imaging;
    using System.Security.Cryptography;

    /// <summary>
    /// Base type whose static helpers choose a concrete subclass by key format and run validation;
    /// each subclass supplies piiomn.
    /// </summary>
    internal abstract class kysyba
    {
        /// <summary>
        /// Backs the yvcnng property; no other member of this class reads it.
        /// </summary>
        private ILicenseFactory licenseFactory;
        public abstract ILicense piiomn(string licenseKey, ILicenseContext context, Type type, object instance);
        /// <summary>
        /// A null key throws. Any other key goes to kysxyh when noqqsa accepts it and to kysxyg
        /// otherwise, so an empty key yields kysxyg.
        /// </summary>
        public static kysyba noqqrz(string licenseKey)
        {
            if (licenseKey == null) throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 59746), kytdkl.bpqynq(1397)));
            if (noqqsa(licenseKey)) return new kysxyh();
            return new kysxyg();
        }
        public ILicenseFactory yvcnng { get => licenseFactory; set => licenseFactory = value; }
        /// <summary>
        /// Null or empty keys are rejected before trimming. Surrounding whitespace is then ignored,
        /// and the key is accepted only when it starts with one marker string and ends with
        /// another.
        /// </summary>
        public static bool noqqsa(string licenseKey)
        {
            if (string.IsNullOrEmpty(licenseKey)) return false;
            var trimmed = licenseKey.Trim();
            if (trimmed.StartsWith(kysykl.gknwmm(kytdko.bpqyoa("", 62155), kytdkl.bpqynq(1398)))) return trimmed.EndsWith(kysykl.gknwmm(kytdko.bpqyoa("", 63707), kytdkl.bpqynq(1399)));
            return false;
        }
        /// <summary>
        /// Callers get an outcome instead of an exception, because the catch wraps any error from
        /// ValidateCore, including the ArgumentException from mdpusf. The finally runs after either
        /// path, so the returned outcome always carries license.Id.
        /// </summary>
        public static kysybb noqqsb(ILicense license, ILicenseContext context, Type type, object instance)
        {
            kysybb outcome = null;
            try
            {
                outcome = ValidateCore(license, context, type, instance);
            }
            catch (Exception error)
            {
                outcome = kysybb.mdpusg(error);
            }
            finally
            {
                outcome.ibhtjb = license.Id;
            }
            return outcome;
        }
        /// <summary>
        /// Checks run in a fixed order and the first failure is returned. For example, an expired
        /// license whose components don't match reports expiry.
        /// </summary>
        private static kysybb ValidateCore(ILicense license, ILicenseContext context, Type type, object instance)
        {
            var licenseId = license.Id;
            // A null id becomes empty so that kysybr is always built from a non-null string.
            if (licenseId == null)
            {
                licenseId = string.Empty;
            }
            if (license.ExpireDate.HasValue)
            {
                var expireDate = license.ExpireDate.Value;
                var clock = new kysybr(licenseId);
                // The rollback check runs only when settings exist, the flag is set and the
                // context supplies an environment service. It runs before the date comparison, so
                // a rolled-back clock is reported in place of expiry.
                if (context.Settings != null && context.Settings.CheckSystemTimeRoollback)
                {
                    var environment = (IEnvironmentInformation)context.GetService(typeof(IEnvironmentInformation));
                    if (environment != null && environment.IsSystemClockRollback) return kysybc.ydjgik;
                }
                // The license fails only when the clock value is strictly later than the expiry
                // date. A value equal to the expiry date still passes.
                if (clock.ufafqi > expireDate) return kysybc.ydjgih;
            }
            // When no type is given or the component list is null or empty, the component check is
            // skipped and the license covers any type.
            if (type != null && license.Components != null && license.Components.Count > 0)
            {
                var matched = false;
                var typeName = noqqsd(type);
                foreach (var component in license.Components)
                {
                    // A component matches if it equals either a fixed wildcard-like string or the
                    // type's class name, ignoring case.
                    if (component.Equals(kysykl.gknwmm(kytdko.bpqyoa("", 62273), kytdkl.bpqynq(1400)), StringComparison.OrdinalIgnoreCase) || component.Equals(typeName, StringComparison.OrdinalIgnoreCase))
                    {
                        matched = true;
                        break;
                    }
                }
                if (!matched) return kysybc.ydjgif;
            }
            if (license.Restrictions != null)
            {
                // Restrictions are checked in list order. Evaluation stops at the first one whose
                // converted outcome is not valid, so later restrictions never run.
                foreach (var restriction in license.Restrictions)
                {
                    var result = restriction.Validate(context, type, instance);
                    var outcome = kysybb.mdpusf(restriction, result);
                    if (!outcome.mdpusi()) return outcome;
                }
            }
            // This is reached only when every applicable check passed.
            return kysybc.ydjgib;
        }
        /// <summary>
        /// The TypeDescriptor class name is preferred. The code falls back to Type.FullName when
        /// there is no provider or descriptor, or when the name is null or empty.
        /// </summary>
        public static string noqqsd(Type type)
        {
            string className = null;
            var provider = TypeDescriptor.GetProvider(type);
            if (provider != null)
            {
                var descriptor = provider.GetTypeDescriptor(type);
                if (descriptor != null)
                {
                    className = descriptor.GetClassName();
                }
            }
            if (string.IsNullOrEmpty(className))
            {
                className = type.FullName;
            }
            return className;
        }
        /// <summary>
        /// Outcomes are converted one by one in list order. An empty list still produces the
        /// exception, holding an empty result list.
        /// </summary>
        public static Exception noqqse(List<kysybb> outcomes)
        {
            var results = new List<LicenseValidationResult>();
            foreach (var outcome in outcomes)
            {
                results.Add(outcome.mdpush());
            }
            return new TorsavexMultipleLicenseException(results);
        }
        /// <summary>
        /// Only providers that expose key info and report no public key are rejected. Providers
        /// without ISignatureKeyInfo pass unchecked.
        /// </summary>
        public static void noqqsf(ISignatureProvider provider)
        {
            var keyInfo = provider as ISignatureKeyInfo;
            if (keyInfo != null && !keyInfo.HasPublicKey) throw kysybc.ydjgii.mdpusj();
        }
        /// <summary>
        /// Returns null for a null type or when kysyaj.ovssra finds no public key. Otherwise it
        /// builds the signature from the strong-name public key.
        /// </summary>
        public static RSASignature noqqsg(Type type)
        {
            if (type == null)
            {
                return null;
            }
            var publicKey = kysyaj.ovssra(type);
            if (publicKey == null)
            {
                return null;
            }
            return RSASignature.FromStrongNamePublicKey(publicKey);
        }
    }
    /// <summary>
    /// Pairs a numeric status with the license id, restriction details and any captured error. The
    /// status decides validity and the exception's LicenseStatus.
    /// </summary>
    internal sealed class kysybb
    {
        private readonly int status;
        public string ibhtjb { get => licenseId; set => licenseId = value; }
        private string licenseId;
        public string ibhtjc { set => restrictionId = value; }
        private string restrictionId;
        public string ibhtjd { get => restrictionName; set => restrictionName = value; }
        private string restrictionName;
        public Exception ibhtje { get => error; set => error = value; }
        private Exception error;
        public kysybb(int status)
        {
            this.status = status;
        }
        /// <summary>
        /// Valid returns the shared valid outcome with no restriction details. Other results are
        /// shifted by a base value so that three consecutive results pick three statuses; any other
        /// result throws.
        /// </summary>
        public static kysybb mdpusf(Restriction restriction, ValidationResult result)
        {
            if (result == ValidationResult.Valid) return kysybc.ydjgib;
            kysybb outcome = null;
            switch ((int)result - kytdkl.bpqynq(2))
            {
                case 0:
                    outcome = new kysybb(kytdkl.bpqynq(29));
                    break;

                case 1:
                    outcome = new kysybb(kytdkl.bpqynq(63));
                    break;

                case 2:
                    outcome = new kysybb(kytdkl.bpqynq(48));
                    break;

                default:
                    throw new ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("", 61765), kytdkl.bpqynq(1401)));
            }
            // The restriction's id and name are stored only on newly created failure outcomes.
            outcome.ibhtjc = restriction.Id;
            outcome.ibhtjd = restriction.Name;
            return outcome;
        }
        /// <summary>
        /// Wraps an unexpected exception so that mdpusj later uses it as the inner exception.
        /// </summary>
        public static kysybb mdpusg(Exception error)
        {
            return new kysybb(kytdkl.bpqynq(3))
            {
                ibhtje = error
            };
        }
        /// <summary>
        /// A missing license id becomes empty. The status is passed in exception form, together
        /// with the restriction name.
        /// </summary>
        public LicenseValidationResult mdpush()
        {
            var id = ibhtjb;
            if (id == null)
            {
                id = string.Empty;
            }
            return new LicenseValidationResult(id, mdpusj())
            {
                Restriction = ibhtjd
            };
        }
        /// <summary>
        /// Valid means the same status value that kysybc.ydjgib is created with.
        /// </summary>
        internal bool mdpusi()
        {
            return status == kytdkl.bpqynq(2);
        }
        /// <summary>
        /// The inner exception is chosen in this order: the argument, then the stored error, then
        /// none.
        /// </summary>
        public Exception mdpusj(Exception innerError = null)
        {
            if (innerError != null) return new TorsavexLicenseException(GetLicenseStatus(), innerError);
            if (ibhtje != null) return new TorsavexLicenseException(GetLicenseStatus(), ibhtje);
            return new TorsavexLicenseException(GetLicenseStatus(), innerError);
        }
        /// <summary>
        /// The status is shifted by a base value and each of twelve offsets maps to a
        /// LicenseStatus. Any unmatched status, including the valid one, falls to the default.
        /// </summary>
        private LicenseStatus GetLicenseStatus()
        {
            switch (status - kytdkl.bpqynq(9))
            {
                case 0:
                    return (LicenseStatus)kytdkl.bpqynq(29);

                case 1:
                    return (LicenseStatus)kytdkl.bpqynq(10);

                case 2:
                    return (LicenseStatus)kytdkl.bpqynq(20);

                case 3:
                    return (LicenseStatus)kytdkl.bpqynq(15);

                case 4:
                    return (LicenseStatus)kytdkl.bpqynq(99);

                case 5:
                    return (LicenseStatus)kytdkl.bpqynq(63);

                case 6:
                    return (LicenseStatus)kytdkl.bpqynq(98);

                case 7:
                    return (LicenseStatus)kytdkl.bpqynq(9);

                case 8:
                    return (LicenseStatus)kytdkl.bpqynq(4);

                case 9:
                    return (LicenseStatus)kytdkl.bpqynq(81);

                case 10:
                    return (LicenseStatus)kytdkl.bpqynq(48);

                case 11:
                    return (LicenseStatus)kytdkl.bpqynq(2);

                default:
                    return (LicenseStatus)kytdkl.bpqynq(3);
            }
        }
    }
    /// <summary>
    /// Holds preset outcomes that the validation code returns directly instead of allocating new
    /// ones.
    /// </summary>
    internal sealed class kysybc
    {
        public static kysybb ydjgib = new kysybb(kytdkl.bpqynq(2));
        public static kysybb ydjgic = new kysybb(kytdkl.bpqynq(9));
        public static kysybb ydjgid = new kysybb(kytdkl.bpqynq(20));
        public static kysybb ydjgie = new kysybb(kytdkl.bpqynq(10));
        public static kysybb ydjgif = new kysybb(kytdkl.bpqynq(99));
        public static kysybb ydjgig = new kysybb(kytdkl.bpqynq(4));
        public static kysybb ydjgih = new kysybb(kytdkl.bpqynq(98));
        public static kysybb ydjgii = new kysybb(kytdkl.bpqynq(15));
        public static kysybb ydjgij = new kysybb(kytdkl.bpqynq(81));
        public static kysybb ydjgik = new kysybb(kytdkl.bpqynq(78));
        /// <summary>
        /// Returns silently for a valid outcome. Otherwise it throws the exception built by mdpusj.
        /// </summary>
        public static void jmlbyu(kysybb outcome)
        {
            if (!outcome.mdpusi()) throw outcome.mdpusj();
        }
    }
}
