/*
 * Reads and writes a hardware restriction's HardwareKey and Base64 Data as XML elements, supplies
 * an XmlLicenseBuilder, and narrows a license sequence to licenses that list no assemblies or list
 * one matching a target type's assembly. The filtering is lazy: matching runs again on every
 * enumeration, checking thgiep first, then thgies, then thgier for each listed entry.
 */
namespace DrabeRelCode.Extensions {
    using Torsavex.Licensing;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Xml;
    
    /// <summary>
    /// Serializes the restriction passed to the constructor, the same object that is also handed to
    /// the base class.
    /// </summary>
    internal sealed class wbblfr : wbblfw, ILicenseSerializable {
        private readonly HardwareRestriction restriction;
        
        public wbblfr(HardwareRestriction restriction) : 
                base(restriction) {
            this.restriction = restriction;
        }
        
        /// <summary>
        /// Does nothing unless source is an XmlReader, and then consumes every element to the end
        /// of the reader. Each attribute of a License element goes to potutk, and HardwareKey and
        /// Data text goes through potutl. Data is decoded only when wbblfn.glwcnm returns false for
        /// it, and malformed Base64 throws FormatException.
        /// </summary>
        public void Read(object source) {
            XmlReader reader = source as XmlReader;
            if (reader == null) {
                return;
            }
            while (reader.Read()) {
                if (reader.NodeType != XmlNodeType.Element) {
                    continue;
                }
                if (reader.Name == "License") {
                    for (int index = 0; index < reader.AttributeCount; index++) {
                        // MoveToAttribute makes each attribute the reader's current node in turn,
                        // so potutk sees it as such.
                        reader.MoveToAttribute(index);
                        potutk(reader);
                    }
                    continue;
                }
                if (reader.Name == "HardwareKey") {
                    restriction.HardwareKey = potutl(reader);
                    continue;
                }
                if (reader.Name == "Data") {
                    string data = potutl(reader);
                    if (!wbblfn.glwcnm(data)) {
                        restriction.Data = Convert.FromBase64String(data);
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes only elements that have content: the key when wbblfn.glwcnm returns false for it,
        /// and Data when it is neither null nor zero-length, so Read leaves absent properties
        /// untouched.
        /// </summary>
        public void Write(object target) {
            XmlWriter writer = target as XmlWriter;
            if (writer == null) {
                return;
            }
            if (!wbblfn.glwcnm(restriction.HardwareKey)) {
                writer.WriteElementString("HardwareKey", restriction.HardwareKey);
            }
            if (restriction.Data != null && restriction.Data.Length != 0) {
                writer.WriteElementString("Data", Convert.ToBase64String(restriction.Data));
            }
        }
    }
    
    internal sealed class wbblfs : ILicenseBuilderProvider<XmlLicense>, ILicenseBuilderProvider {
        public ILicenseBuilder GetLicenseBuilder() {
            return new XmlLicenseBuilder();
        }
    }
    
    internal sealed class wbblft : IEnumerable<ILicense>, IEnumerable {
        private IEnumerable licenses;
        private wbblgk targetAssembly;
        
        /// <summary>
        /// With no assemblyType the input is returned unfiltered, so even a null licenses passes
        /// through; with a type, a null licenses throws ArgumentNullException.
        /// </summary>
        public static IEnumerable<ILicense> qtqghq(IEnumerable<ILicense> licenses, Type assemblyType) {
            if (assemblyType == null) {
                return licenses;
            }
            return new wbblft(licenses, assemblyType);
        }
        
        private wbblft(IEnumerable licenses, Type assemblyType) {
            if (licenses == null) {
                throw new ArgumentNullException("license");
            }
            this.licenses = licenses;
            // Resolves the target once from the assembly-qualified name, and every enumeration
            // compares against this cached hfyamr value.
            this.targetAssembly = wbblez.duuapm(assemblyType.AssemblyQualifiedName).hfyamr;
        }
        
        public IEnumerator<ILicense> GetEnumerator() {
            foreach (ILicense license in licenses) {
                // A license with a null or empty assembly list applies to every target.
                if (license.Assemblies == null || license.Assemblies.Count == 0 || MatchesAssembly(license)) {
                    yield return license;
                }
            }
        }
        
        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        
        /// <summary>
        /// Returns true at the first entry passing all three checks. For example, an entry whose
        /// thgiep differs from the target's is still accepted if wbblfo.rovott admits it and a
        /// wbblfo built from it IsMatch the target's thgiep.
        /// </summary>
        private bool MatchesAssembly(ILicense license) {
            if (license == null) {
                throw new ArgumentNullException("license");
            }
            foreach (string assembly in license.Assemblies) {
                wbblgk candidate = wbblgk.fnfyjp(assembly);
                if (!string.Equals(this.targetAssembly.thgiep, candidate.thgiep, StringComparison.Ordinal)) {
                    if (!wbblfo.rovott(candidate.thgiep)) {
                        continue;
                    }
                    if (!new wbblfo(candidate.thgiep).IsMatch(this.targetAssembly.thgiep)) {
                        continue;
                    }
                }
                // A null thgies or thgier on the entry leaves that part unconstrained, while a
                // non-null one requires the target to have a matching value as well.
                if (candidate.thgies != null) {
                    if (this.targetAssembly.thgies == null) {
                        continue;
                    }
                    if (!candidate.thgies.Equals(this.targetAssembly.thgies, StringComparison.Ordinal)) {
                        continue;
                    }
                }
                if (candidate.thgier != null) {
                    if (this.targetAssembly.thgier == null) {
                        continue;
                    }
                    wbblgm version;
                    // An entry whose thgier wbblgm.khcvld cannot parse is skipped rather than
                    // raising an error, and a parsed one must pass khcvle against the target's
                    // thgier.
                    if (!wbblgm.khcvld(candidate.thgier, out version)) {
                        continue;
                    }
                    if (!version.khcvle(this.targetAssembly.thgier)) {
                        continue;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
