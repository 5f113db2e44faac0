/*
 * Serializes a list of license objects into a tagged binary record stream through the wbblgu
 * writer, appends a caller-supplied signature and optionally prepends a prefix. ecjnot drives the
 * process: each license is checked by IsCompact, and either handed whole to ecjnox or broken into
 * header, licensee, features, assemblies, signature provider, product, restrictions, components
 * and fields records. Each record opens with wvejkf(tag, 4) and, for most record kinds, a bit mask
 * built by PackFlags that says which optional values follow, so readers must consume values in the
 * same order as the masks. The signature in gnrfnz and the prefix in gnrfoa must be set before
 * ecjnot runs, because it only reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wbbley
    {
        /// <summary>
        /// Bytes written up to and including the wvejkd call that follows the last license record,
        /// before the signature bytes; starts as an empty array and keeps its old value when ecjnot
        /// gets an empty list.
        /// </summary>
        private byte[] _licenseData;
        /// <summary>
        /// Final output of ecjnot: the license bytes plus signature, with gnrfoa in front when that
        /// is non-empty.
        /// </summary>
        private byte[] _encodedData;
        /// <summary>
        /// Signature bytes supplied from outside; this class never computes them, it only writes
        /// them after the license bytes.
        /// </summary>
        private byte[] _signature;
        /// <summary>
        /// Bytes placed before the serialized data; an empty array means no prefix is added.
        /// </summary>
        private byte[] _prefix;
        /// <summary>
        /// Provider whose algorithm name and optional serialized state are written by
        /// WriteSignatureProvider, and whose type decides whether the compact form is allowed.
        /// </summary>
        private ISignatureProvider _signatureProvider;

        /// <summary>
        /// Read-only view of _licenseData, the unsigned bytes, as captured in ecjnot.
        /// </summary>
        public byte[] gnrfnx => _licenseData;
        /// <summary>
        /// Read-only view of _encodedData, the full output of the last non-empty ecjnot call.
        /// </summary>
        public byte[] gnrfny => _encodedData;
        /// <summary>
        /// Signature to append; a null value is written as an empty byte array by GetSignature.
        /// </summary>
        public byte[] gnrfnz
        {
            get
            {
                return _signature;
            }
            set
            {
                _signature = value;
            }
        }
        /// <summary>
        /// Prefix for the output; it is dereferenced in ecjnot, so setting it to null makes that
        /// method throw.
        /// </summary>
        public byte[] gnrfoa
        {
            get
            {
                return _prefix;
            }
            set
            {
                _prefix = value;
            }
        }
        /// <summary>
        /// Signature provider consulted by IsCompact and WriteSignatureProvider; null means no
        /// provider record is written and the compact form is refused.
        /// </summary>
        public ISignatureProvider gnrfob
        {
            get
            {
                return _signatureProvider;
            }
            set
            {
                _signatureProvider = value;
            }
        }

        /// <summary>
        /// Starts every buffer as an empty array so the getters and ecjnot's prefix length check
        /// work before any encoding.
        /// </summary>
        public wbbley()
        {
            _licenseData = new byte[0];
            _encodedData = new byte[0];
            gnrfoa = new byte[0];
        }

        /// <summary>
        /// Encodes the licenses in list order, stopping after the first one that qualifies as
        /// compact, then stores the unsigned bytes, appends the signature and applies the prefix.
        /// </summary>
        internal void ecjnot(IList<ILicense> licenses)
        {
            // An empty list leaves both stored buffers untouched, so a caller sees the previous
            // result or the constructor's empty arrays.
            if (licenses.Count == 0)
            {
                return;
            }

            // The stream is read after the writer's using block ends; MemoryStream.ToArray is
            // valid even on a closed stream.
            var stream = new MemoryStream();
            using (var writer = new wbblgu(stream))
            {
                // Example: for [full A, compact B, C], A is written in full, B by ecjnox, the loop
                // breaks and C is never written.
                bool compact = false;
                foreach (var license in licenses)
                {
                    compact = WriteLicense(writer, license);
                    if (compact)
                    {
                        break;
                    }
                }

                // The zero tag acts as a terminator only when the loop ran out of licenses; after
                // a compact license it is not written.
                if (!compact)
                {
                    writer.wvejkf(0, 4);
                }
                // Called before capturing the unsigned bytes, so _licenseData includes whatever
                // this call emits.
                writer.wvejkd();

                // The snapshot is taken before the signature is written, so _licenseData holds
                // exactly the bytes preceding the signature.
                _licenseData = stream.ToArray();
                // The signature is read from gnrfnz at this point; setting it after ecjnot returns
                // has no effect on _encodedData.
                byte[] signature = GetSignature();
                writer.wvejkn(signature);
            }

            // Taken after the using block so it includes the signature bytes written last.
            byte[] data = stream.ToArray();
            // With a 3-byte prefix and 20 data bytes, combined is 23 bytes: prefix at 0..2 and
            // data at 3..22.
            if (gnrfoa.Length != 0)
            {
                var combined = new byte[gnrfoa.Length + data.Length];
                Array.Copy(gnrfoa, combined, gnrfoa.Length);
                Array.Copy(data, 0, combined, gnrfoa.Length, data.Length);
                // Receives the combined buffer, the prefix, and the offset and length of the data
                // part, before the combined array replaces data.
                wbblfn.glwcnf(combined, gnrfoa, gnrfoa.Length, data.Length);
                data = combined;
            }
            _encodedData = data;
        }

        /// <summary>
        /// Returns true only when a license has nothing beyond what the compact writer handles;
        /// each rejected condition sends the license through WriteFullLicense instead. Type and
        /// Product are not examined here.
        /// </summary>
        private bool IsCompact(ILicense license)
        {
            if (license.IssueDate.HasValue)
            {
                return false;
            }
            if (license.SupportExpireDate.HasValue)
            {
                return false;
            }
            if (license.Licensee != null)
            {
                return false;
            }
            if (license.Assemblies != null && license.Assemblies.Count > 0)
            {
                return false;
            }
            if (license.Components != null && license.Components.Count > 0)
            {
                return false;
            }
            if (license.Fields != null && license.Fields.Count > 0)
            {
                return false;
            }
            if (license.Features != null && license.Features.Count > 0)
            {
                return false;
            }

            // Restrictions may be null, empty, or exactly one TrialRestriction with no RunCount,
            // RunInstances, ExpireDate or RunTime; ExpireDays and Terms are not checked.
            if (license.Restrictions != null)
            {
                if (license.Restrictions.Count > 1)
                {
                    return false;
                }
                if (license.Restrictions.Count == 1)
                {
                    foreach (var restriction in license.Restrictions)
                    {
                        var trial = restriction as TrialRestriction;
                        if (trial == null)
                        {
                            return false;
                        }
                        // Any one of these set values forces the full form, even though the
                        // restriction is a trial.
                        if (trial.RunCount.HasValue
                            || trial.RunInstances.HasValue
                            || trial.ExpireDate.HasValue
                            || trial.RunTime.HasValue)
                        {
                            return false;
                        }
                    }
                }
            }

            // A null Id passes; a non-null Id must parse as an int, so "42" passes while "A-42" or
            // an empty string fails.
            string id = license.Id;
            int numericId;
            if (id != null && !int.TryParse(id, out numericId))
            {
                return false;
            }

            // The expiry year must fall within the inclusive range given by the two wbbqdx.ivdtqr
            // results; a license without an expiry date skips this test.
            if (license.ExpireDate.HasValue)
            {
                DateTime expireDate = license.ExpireDate.Value;
                if (expireDate.Year < wbbqdx.ivdtqr(1088))
                {
                    return false;
                }
                if (expireDate.Year > wbbqdx.ivdtqr(1089))
                {
                    return false;
                }
            }

            // Last test: a null provider or any type other than ECDsaSignature rejects the compact
            // form even when every field qualified.
            return gnrfob is ECDsaSignature;
        }

        /// <summary>
        /// Gives an empty array when no signature was set, so the writer always receives a non-null
        /// array.
        /// </summary>
        private byte[] GetSignature()
        {
            byte[] signature = gnrfnz;
            if (signature != null)
            {
                return signature;
            }
            return new byte[0];
        }

        /// <summary>
        /// Returns whether the compact form was used, which ecjnot uses to stop the loop and skip
        /// the terminator.
        /// </summary>
        private bool WriteLicense(wbblgu writer, ILicense license)
        {
            bool compact = IsCompact(license);
            if (compact)
            {
                ecjnox(writer, license);
                return compact;
            }
            WriteFullLicense(writer, license);
            return compact;
        }

        /// <summary>
        /// Record order is fixed: header, licensee, features, assemblies, signature provider,
        /// product, restrictions, components, fields. Each helper can emit nothing, so a reader
        /// cannot assume every record is present.
        /// </summary>
        private void WriteFullLicense(wbblgu writer, ILicense license)
        {
            if (HasSupportExpireDate(license))
            {
                WriteHeaderWithSupport(writer, license);
            }
            else
            {
                WriteHeader(writer, license);
            }

            WriteLicensee(writer, license);
            WriteFeatures(writer, license);
            WriteAssemblies(writer, license);
            WriteSignatureProvider(writer, license);
            WriteProduct(writer, license);
            WriteRestrictions(writer, license);
            WriteComponents(writer, license);
            WriteFields(writer, license);
        }

        private bool HasSupportExpireDate(ILicense license)
        {
            return license.SupportExpireDate.HasValue;
        }

        /// <summary>
        /// Writes the provider record with its algorithm name, followed by its own serialized state
        /// if it implements ILicenseSerializable.
        /// </summary>
        private void WriteSignatureProvider(wbblgu writer, ILicense license)
        {
            ISignatureProvider provider = gnrfob;
            if (provider == null)
            {
                return;
            }

            // Tag and name are written before the serializable check, so a provider without
            // serialized state still produces a record holding just its name.
            writer.wvejkf(wbbqdx.ivdtqr(56), 4);
            writer.wvejkl(provider.AlgorithmName);

            // Only providers implementing ILicenseSerializable contribute extra bytes; their Write
            // output is buffered first so it can be emitted as one byte array.
            var serializable = provider as ILicenseSerializable;
            if (serializable == null)
            {
                return;
            }

            var stream = new MemoryStream();
            using (var binaryWriter = new BinaryWriter(stream))
            {
                serializable.Write(binaryWriter);
            }

            // wvejkd precedes the byte array here, matching its use in ecjnot before the signature
            // bytes.
            writer.wvejkd();
            writer.wvejkn(stream.ToArray());
        }

        /// <summary>
        /// A null collection writes nothing; each restriction becomes its own record in collection
        /// order.
        /// </summary>
        private void WriteRestrictions(wbblgu writer, ILicense license)
        {
            if (license.Restrictions == null)
            {
                return;
            }

            foreach (var restriction in license.Restrictions)
            {
                WriteRestriction(writer, restriction);
            }
        }

        /// <summary>
        /// Dispatches on the concrete restriction type, checked in the order trial, hardware,
        /// domain, usage, beta, then a generic fallback. Each known type writes tag 8, a subtype
        /// value (trial 4, hardware 3, domain 2, usage 5 or 6, beta 1), a flags mask and the
        /// flagged values.
        /// </summary>
        private void WriteRestriction(wbblgu writer, Restriction restriction)
        {
            var trial = restriction as TrialRestriction;
            if (trial != null)
            {
                // Bit 0 base data, bit 1 ExpireDays, bit 2 RunCount, bit 3 RunInstances, bit 4
                // RunTime, bit 5 Terms; the branches below test the same bits in the same order.
                int flags = PackFlags(
                    HasBaseData(trial),
                    trial.ExpireDays.HasValue,
                    trial.RunCount.HasValue,
                    trial.RunInstances.HasValue,
                    trial.RunTime.HasValue,
                    !string.IsNullOrEmpty(trial.Terms));
                // A restriction with no data at all writes no record and disappears from the
                // output; the same rule holds for the other known types below.
                if (flags == 0)
                {
                    return;
                }

                // The trial values are cast to uint for wvejkm, and RunTime is written as its raw
                // Ticks count.
                writer.wvejkf(8, 4);
                writer.wvejkf(4, 3);
                writer.wvejkf(flags, 6);
                if ((flags & 1) != 0)
                {
                    WriteRestrictionBase(writer, trial);
                }
                if ((flags & 2) != 0)
                {
                    writer.wvejkm((uint)trial.ExpireDays.Value);
                }
                if ((flags & 4) != 0)
                {
                    writer.wvejkm((uint)trial.RunCount.Value);
                }
                if ((flags & 8) != 0)
                {
                    writer.wvejkm((uint)trial.RunInstances.Value);
                }
                if ((flags & 16) != 0)
                {
                    writer.wvejkk(trial.RunTime.Value.Ticks);
                }
                if ((flags & 32) != 0)
                {
                    writer.wvejkl(trial.Terms);
                }
                return;
            }

            var hardware = restriction as HardwareRestriction;
            if (hardware != null)
            {
                // Hardware data counts as present when wbblfn.glwcnh returns false for it; that
                // result sets bit 2.
                int flags = PackFlags(
                    HasBaseData(hardware),
                    !string.IsNullOrEmpty(hardware.HardwareKey),
                    !wbblfn.glwcnh(hardware.Data));
                if (flags == 0)
                {
                    return;
                }

                writer.wvejkf(8, 4);
                writer.wvejkf(3, 3);
                writer.wvejkf(flags, 3);
                if ((flags & 1) != 0)
                {
                    WriteRestrictionBase(writer, hardware);
                }
                if ((flags & 2) != 0)
                {
                    writer.wvejkl(hardware.HardwareKey);
                }
                if ((flags & 4) != 0)
                {
                    writer.wvejkn(hardware.Data);
                }
                return;
            }

            var domain = restriction as DomainRestriction;
            if (domain != null)
            {
                // Bit 0 base data, bit 1 Domain, bit 2 Role; empty strings are treated like null
                // and are not written.
                int flags = PackFlags(
                    HasBaseData(domain),
                    !string.IsNullOrEmpty(domain.Domain),
                    !string.IsNullOrEmpty(domain.Role));
                if (flags == 0)
                {
                    return;
                }

                writer.wvejkf(8, 4);
                writer.wvejkf(2, 3);
                writer.wvejkf(flags, 3);
                if ((flags & 1) != 0)
                {
                    WriteRestrictionBase(writer, domain);
                }
                if ((flags & 2) != 0)
                {
                    writer.wvejkl(domain.Domain);
                }
                if ((flags & 4) != 0)
                {
                    writer.wvejkl(domain.Role);
                }
                return;
            }

            var usage = restriction as UsageRestriction;
            if (usage != null)
            {
                // Computed once because it picks both the subtype value and the second argument
                // used for the mask below.
                bool hasProcessList = !string.IsNullOrEmpty(usage.ProcessList);
                string usageName = usage.Usage;
                int flags = PackFlags(
                    HasBaseData(usage),
                    !string.IsNullOrEmpty(usageName),
                    usage.CanRunInVirtualEnvironment.HasValue,
                    hasProcessList);
                if (flags == 0)
                {
                    return;
                }

                writer.wvejkf(8, 4);
                // Subtype 6 marks a record that carries the process list bit; without a process
                // list, subtype 5 is used with 3 as the mask's second argument.
                writer.wvejkf(hasProcessList ? 6 : 5, 3);
                writer.wvejkf(flags, hasProcessList ? 4 : 3);
                if ((flags & 1) != 0)
                {
                    WriteRestrictionBase(writer, usage);
                }
                if ((flags & 2) != 0)
                {
                    // The usage string itself is not stored; only a boolean saying whether it
                    // matches, ignoring case, the string built by wbblpp.rdcboz is written.
                    writer.wvejke(string.Equals(wbblpp.rdcboz(wbbqea.ivdtrb("", 61800), wbbqdx.ivdtqr(1090)), usageName, StringComparison.OrdinalIgnoreCase));
                }
                if ((flags & 4) != 0)
                {
                    writer.wvejke(usage.CanRunInVirtualEnvironment.Value);
                }
                if ((flags & 8) != 0)
                {
                    writer.wvejkl(usage.ProcessList);
                }
                return;
            }

            var beta = restriction as BetaRestriction;
            if (beta != null)
            {
                // Bit 0 base data, bit 1 BuildType, bit 2 RecentChanges.
                int flags = PackFlags(
                    HasBaseData(beta),
                    !string.IsNullOrEmpty(beta.BuildType),
                    !string.IsNullOrEmpty(beta.RecentChanges));
                if (flags == 0)
                {
                    return;
                }

                writer.wvejkf(8, 4);
                writer.wvejkf(1, 3);
                writer.wvejkf(flags, 3);
                if ((flags & 1) != 0)
                {
                    WriteRestrictionBase(writer, beta);
                }
                if ((flags & 2) != 0)
                {
                    writer.wvejkl(beta.BuildType);
                }
                if ((flags & 4) != 0)
                {
                    writer.wvejkl(beta.RecentChanges);
                }
                return;
            }

            // Fallback for any other restriction type: the name is always written with no flags
            // mask, then optional serialized state.
            writer.wvejkf(8, 4);
            writer.wvejkf(wbbqdx.ivdtqr(50), 3);
            writer.wvejkl(restriction.Name);

            // A non-serializable restriction ends after its name, with no length value, so only
            // serializable restrictions carry the length field.
            var serializable = restriction as ILicenseSerializable;
            if (serializable == null)
            {
                return;
            }

            var stream = new MemoryStream();
            using (var binaryWriter = new BinaryWriter(stream))
            {
                serializable.Write(binaryWriter);
            }

            byte[] data = stream.ToArray();
            // The length is written even when it is zero; only non-empty payloads are followed by
            // wvejkd and the bytes.
            writer.wvejkj(data.Length);
            if (data.Length == 0)
            {
                return;
            }
            writer.wvejkd();
            writer.wvejkh(data);
        }

        /// <summary>
        /// Unlike most records, a feature is written even when every optional value is absent: tag,
        /// mask and Name always appear.
        /// </summary>
        private static void WriteFeatures(wbblgu writer, ILicense license)
        {
            if (license.Features == null)
            {
                return;
            }

            foreach (var feature in license.Features)
            {
                int flags = PackFlags(
                    !string.IsNullOrEmpty(feature.Id),
                    feature.ExpireDate.HasValue,
                    !string.IsNullOrEmpty(feature.Description),
                    feature.Key != null && feature.Key.Length > 0,
                    feature.Data != null && feature.Data.Length > 0);

                // Mask bits: 0 Id, 1 ExpireDate, 2 Description, 3 Key, 4 Data; empty Key or Data
                // arrays are left out like null ones.
                writer.wvejkf(wbbqdx.ivdtqr(50), 4);
                writer.wvejkf(flags, 5);
                writer.wvejkl(feature.Name);
                if ((flags & 1) != 0)
                {
                    writer.wvejkl(feature.Id);
                }
                if ((flags & 2) != 0)
                {
                    writer.wvejkp(feature.ExpireDate.Value);
                }
                if ((flags & 4) != 0)
                {
                    writer.wvejkl(feature.Description);
                }
                if ((flags & 8) != 0)
                {
                    writer.wvejkn(feature.Key);
                }
                if ((flags & 16) != 0)
                {
                    writer.wvejkn(feature.Data);
                }
            }
        }

        /// <summary>
        /// Every field produces a record with a two-value mask for Id and Name, followed by its
        /// value as UTF-8 bytes.
        /// </summary>
        private static void WriteFields(wbblgu writer, ILicense license)
        {
            if (license.Fields == null)
            {
                return;
            }

            foreach (var field in license.Fields)
            {
                writer.wvejkf(6, 4);
                int flags = PackFlags(
                    !string.IsNullOrEmpty(field.Id),
                    !string.IsNullOrEmpty(field.Name));
                writer.wvejkf(flags, 2);
                if ((flags & 1) != 0)
                {
                    writer.wvejkl(field.Id);
                }
                if ((flags & 2) != 0)
                {
                    writer.wvejkl(field.Name);
                }
                // Value must not be null, since Encoding.UTF8.GetBytes(string) throws
                // ArgumentNullException on null; an empty string writes an empty array.
                byte[] data = Encoding.UTF8.GetBytes(field.Value);
                writer.wvejkn(data);
            }
        }

        /// <summary>
        /// Each component string is written as a tag 5 record, in collection order, with no flags.
        /// </summary>
        private static void WriteComponents(wbblgu writer, ILicense license)
        {
            if (license.Components == null)
            {
                return;
            }

            foreach (var component in license.Components)
            {
                writer.wvejkf(5, 4);
                writer.wvejkl(component);
            }
        }

        /// <summary>
        /// Each assembly name is parsed with wbblgk.fnfyjp before writing; thgiep is written
        /// unconditionally, and the other three parts only when non-empty.
        /// </summary>
        private static void WriteAssemblies(wbblgu writer, ILicense license)
        {
            if (license.Assemblies == null)
            {
                return;
            }

            foreach (var assemblyName in license.Assemblies)
            {
                // The parse runs per entry, so a name that fnfyjp cannot handle affects this loop
                // before any bytes for that entry are written.
                wbblgk assembly = wbblgk.fnfyjp(assemblyName);
                writer.wvejkf(wbbqdx.ivdtqr(59), 4);
                int flags = PackFlags(
                    !string.IsNullOrEmpty(assembly.thgier),
                    !string.IsNullOrEmpty(assembly.thgieq),
                    !string.IsNullOrEmpty(assembly.thgies));
                writer.wvejkf(flags, 3);
                writer.wvejkl(assembly.thgiep);
                if ((flags & 1) != 0)
                {
                    writer.wvejkl(assembly.thgier);
                }
                if ((flags & 2) != 0)
                {
                    writer.wvejkl(assembly.thgieq);
                }
                if ((flags & 4) != 0)
                {
                    writer.wvejkl(assembly.thgies);
                }
            }
        }

        private static void WriteProduct(wbblgu writer, ILicense license)
        {
            Product product = license.Product;
            if (product == null)
            {
                return;
            }

            int flags = PackFlags(
                !string.IsNullOrEmpty(product.Id),
                !string.IsNullOrEmpty(product.Name),
                !string.IsNullOrEmpty(product.Version),
                !string.IsNullOrEmpty(product.Copyright),
                !string.IsNullOrEmpty(product.Url),
                !string.IsNullOrEmpty(product.Description));
            // A product whose strings are all empty or null writes no record, the same as a null
            // product.
            if (flags == 0)
            {
                return;
            }

            writer.wvejkf(4, 4);
            writer.wvejkf(flags, 6);
            if ((flags & 1) != 0)
            {
                writer.wvejkl(product.Id);
            }
            if ((flags & 2) != 0)
            {
                writer.wvejkl(product.Name);
            }
            if ((flags & 4) != 0)
            {
                writer.wvejkl(product.Version);
            }
            if ((flags & 8) != 0)
            {
                writer.wvejkl(product.Copyright);
            }
            if ((flags & 16) != 0)
            {
                writer.wvejkl(product.Url);
            }
            if ((flags & 32) != 0)
            {
                writer.wvejkl(product.Description);
            }
        }

        /// <summary>
        /// Chooses between two licensee layouts: the extended record is used only when Url or Data
        /// is present, otherwise the four-value tag 3 record.
        /// </summary>
        private static void WriteLicensee(wbblgu writer, ILicense license)
        {
            Licensee licensee = license.Licensee;
            if (licensee == null)
            {
                return;
            }

            if (IsExtendedLicensee(licensee))
            {
                WriteExtendedLicensee(writer, licensee);
                return;
            }
            WriteLicenseeInfo(writer, licensee);
        }

        /// <summary>
        /// Header without support date: tag 1 and a four-bit mask for Id, IssueDate, ExpireDate and
        /// Type.
        /// </summary>
        private static void WriteHeader(wbblgu writer, ILicense license)
        {
            int flags = PackFlags(
                !string.IsNullOrEmpty(license.Id),
                license.IssueDate.HasValue,
                license.ExpireDate.HasValue,
                !string.IsNullOrEmpty(license.Type));
            // A license with none of these values writes no header at all rather than an empty
            // one.
            if (flags == 0)
            {
                return;
            }

            writer.wvejkf(1, 4);
            writer.wvejkf(flags, 4);
            if ((flags & 1) != 0)
            {
                writer.wvejkl(license.Id);
            }
            if ((flags & 2) != 0)
            {
                writer.wvejkp(license.IssueDate.Value);
            }
            if ((flags & 4) != 0)
            {
                writer.wvejkp(license.ExpireDate.Value);
            }
            if ((flags & 8) != 0)
            {
                writer.wvejkl(license.Type);
            }
        }

        /// <summary>
        /// Used only when SupportExpireDate has a value, so bit 4 is always set here and flags is
        /// never zero on this path.
        /// </summary>
        private static void WriteHeaderWithSupport(wbblgu writer, ILicense license)
        {
            int flags = PackFlags(
                !string.IsNullOrEmpty(license.Id),
                license.IssueDate.HasValue,
                license.ExpireDate.HasValue,
                !string.IsNullOrEmpty(license.Type),
                license.SupportExpireDate.HasValue);
            if (flags == 0)
            {
                return;
            }

            writer.wvejkf(wbbqdx.ivdtqr(134), 4);
            // The mask is written with 8 as the second argument although only five bits are
            // defined, which differs from the plain header's 4.
            writer.wvejkf(flags, 8);
            if ((flags & 1) != 0)
            {
                writer.wvejkl(license.Id);
            }
            if ((flags & 2) != 0)
            {
                writer.wvejkp(license.IssueDate.Value);
            }
            if ((flags & 4) != 0)
            {
                writer.wvejkp(license.ExpireDate.Value);
            }
            if ((flags & 8) != 0)
            {
                writer.wvejkl(license.Type);
            }
            if ((flags & 16) != 0)
            {
                writer.wvejkp(license.SupportExpireDate.Value);
            }
        }

        /// <summary>
        /// Example: Url empty and Data of length 0 gives false; a null Data with an empty Url also
        /// gives false.
        /// </summary>
        private static bool IsExtendedLicensee(Licensee licensee)
        {
            if (!string.IsNullOrEmpty(licensee.Url))
            {
                return true;
            }
            if (licensee.Data != null)
            {
                return licensee.Data.Length > 0;
            }
            return false;
        }

        /// <summary>
        /// Basic licensee layout: bits 0 to 3 cover Id, Name, ContactInfo and Company.
        /// </summary>
        private static void WriteLicenseeInfo(wbblgu writer, Licensee licensee)
        {
            int flags = PackFlags(
                !string.IsNullOrEmpty(licensee.Id),
                !string.IsNullOrEmpty(licensee.Name),
                !string.IsNullOrEmpty(licensee.ContactInfo),
                !string.IsNullOrEmpty(licensee.Company));
            if (flags == 0)
            {
                return;
            }

            writer.wvejkf(3, 4);
            writer.wvejkf(flags, 4);
            if ((flags & 1) != 0)
            {
                writer.wvejkl(licensee.Id);
            }
            if ((flags & 2) != 0)
            {
                writer.wvejkl(licensee.Name);
            }
            if ((flags & 4) != 0)
            {
                writer.wvejkl(licensee.ContactInfo);
            }
            if ((flags & 8) != 0)
            {
                writer.wvejkl(licensee.Company);
            }
        }

        /// <summary>
        /// Extended licensee layout repeats the four basic values, then adds Url at bit 4 and Data
        /// bytes at bit 5.
        /// </summary>
        private static void WriteExtendedLicensee(wbblgu writer, Licensee licensee)
        {
            int flags = PackFlags(
                !string.IsNullOrEmpty(licensee.Id),
                !string.IsNullOrEmpty(licensee.Name),
                !string.IsNullOrEmpty(licensee.ContactInfo),
                !string.IsNullOrEmpty(licensee.Company),
                !string.IsNullOrEmpty(licensee.Url),
                licensee.Data != null && licensee.Data.Length > 0);
            if (flags == 0)
            {
                return;
            }

            writer.wvejkf(wbbqdx.ivdtqr(15), 4);
            writer.wvejkf(flags, 6);
            if ((flags & 1) != 0)
            {
                writer.wvejkl(licensee.Id);
            }
            if ((flags & 2) != 0)
            {
                writer.wvejkl(licensee.Name);
            }
            if ((flags & 4) != 0)
            {
                writer.wvejkl(licensee.ContactInfo);
            }
            if ((flags & 8) != 0)
            {
                writer.wvejkl(licensee.Company);
            }
            if ((flags & 16) != 0)
            {
                writer.wvejkl(licensee.Url);
            }
            if ((flags & 32) != 0)
            {
                writer.wvejkn(licensee.Data);
            }
        }

        /// <summary>
        /// True when either an Id or an expiry date is set, which is exactly when
        /// WriteRestrictionBase has something to write.
        /// </summary>
        private bool HasBaseData(Restriction restriction)
        {
            if (!string.IsNullOrEmpty(restriction.Id))
            {
                return true;
            }
            return restriction.ExpireDate.HasValue;
        }

        /// <summary>
        /// Writes the shared restriction values: a mask, then Id and ExpireDate if present.
        /// </summary>
        private void WriteRestrictionBase(wbblgu writer, Restriction restriction)
        {
            // The constant false keeps bit 1 always clear, so ExpireDate lands on bit 2 (value 4);
            // with both values set the mask is 5.
            int flags = PackFlags(
                !string.IsNullOrEmpty(restriction.Id),
                false,
                restriction.ExpireDate.HasValue);

            writer.wvejkf(flags, 3);
            if ((flags & 1) != 0)
            {
                writer.wvejkl(restriction.Id);
            }
            if ((flags & 4) != 0)
            {
                writer.wvejkp(restriction.ExpireDate.Value);
            }
        }

        /// <summary>
        /// Packs booleans into an int with the first argument as bit 0. Example: (true, false,
        /// true) gives 1, then 10, then 101, which is 5. An empty argument list returns 0.
        /// </summary>
        private static int PackFlags(params bool[] flags)
        {
            int result = 0;
            // Iterating from the last element and shifting left places the last argument in the
            // highest bit and the first in bit 0.
            for (int i = flags.Length - 1; i >= 0; i--)
            {
                result = (result << 1) | (flags[i] ? 1 : 0);
            }
            return result;
        }
    }
}
