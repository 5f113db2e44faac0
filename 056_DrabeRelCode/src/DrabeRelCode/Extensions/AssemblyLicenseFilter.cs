/*
 * Narrows a sequence of licenses to those that apply to the assembly of a given type. Filter hands
 * back the input unchanged when no type is given; otherwise it wraps the input in a lazily
 * evaluated filter. Null licenses are dropped, and a license whose Assemblies is null or empty
 * always passes. Any other license passes only if at least one Assemblies entry matches the type's
 * assembly name on ivclyf, then ivclyi, then ivclyh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal sealed class AssemblyLicenseFilter : IEnumerable<ILicense>
    {
        /// <summary>
        /// Held as a non-generic sequence, so each element is cast to ILicense as enumeration
        /// reaches it.
        /// </summary>
        private IEnumerable licenses;
        /// <summary>
        /// Parsed once in the constructor and reused for every license and every entry.
        /// </summary>
        private kysybg assemblyName;

        /// <summary>
        /// A null type skips filtering entirely, so even a null licenses argument is returned as
        /// is. A non-null type with null licenses throws.
        /// </summary>
        public static IEnumerable<ILicense> Filter(
           IEnumerable<ILicense> licenses,
           Type type)
        {
            if ((type != null))
                return new AssemblyLicenseFilter(licenses, type);
            else
                return licenses;
        }

        private AssemblyLicenseFilter(IEnumerable licenses, Type type)
        {
            if ((licenses == null))
                throw new ArgumentNullException("licenses");

            this.licenses = licenses;
            assemblyName = kysxzv.bgusif(type.AssemblyQualifiedName).hnxhpt;
        }

        /// <summary>
        /// Deferred: nothing is examined until enumeration, and each new enumeration walks licenses
        /// again.
        /// </summary>
        public IEnumerator<ILicense> GetEnumerator()
        {
            foreach (ILicense license in licenses)
            {
                if (!(license == null))
                {
                    if (!(license.Assemblies == null))
                    {
                        // An empty list is treated the same as a null one, as no assembly
                        // restriction.
                        if ((license.Assemblies.Count == 0)
                                    ||
                                    IsLicensedForAssembly(license))
                        {
                            yield return license;
                        }
                    }
                    else
                    {
                        yield return license;
                    }
                    continue;
                }
            }


        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns true at the first entry that passes all three checks, and false if none does or
        /// the list is empty.
        /// </summary>
        private bool IsLicensedForAssembly(ILicense license)
        {
            if ((license == null))
                throw new ArgumentNullException("license");

            foreach (string globName in license.Assemblies)
            {
                kysybg pattern = kysybg.wkqmhm(globName);
                // The ivclyf check passes on an equal value ignoring case, with no pattern test.
                // Otherwise kysyak.osmjsu must accept the pattern's value and the kysyak built
                // from it must match.
                if (!string.Equals(assemblyName.ivclyf,
                                   pattern.ivclyf,
                                   StringComparison.OrdinalIgnoreCase)
                            &&
                            (!kysyak.osmjsu(pattern.ivclyf)
                                ||
                                !(new kysyak(pattern.ivclyf).IsMatch(assemblyName.ivclyf))))
                {
                    continue;
                }

                // ivclyi is compared only when the entry specifies one, and an assembly name
                // without one then fails.
                if ((pattern.ivclyi != null))
                {
                    if (
                        (assemblyName.ivclyi == null)
                            ||
                            !pattern.ivclyi.Equals(assemblyName.ivclyi,
                                StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                }

                // An ivclyh that kysybi.oysuhm cannot parse fails this entry instead of throwing,
                // and the loop moves on.
                if ((pattern.ivclyh != null)
                            &&
                            ((assemblyName.ivclyh == null)
                                ||
                                !(kysybi.oysuhm(pattern.ivclyh, out var range))
                                ||
                                !range.oysuhn(assemblyName.ivclyh)))
                {
                    continue;
                }

                return true;
            }

            return false;
        }
    }
}
