/*
 * VersionPattern holds up to four version components, where -1 (written "*" in text) matches any
 * value, and tests System.Version values or version strings against them. TryParse splits a dotted
 * string, turns each part into a number or a wildcard through ParseComponent, and picks the
 * constructor that matches the number of parts. IsMatch then compares only the components the
 * pattern actually holds. NamedValueCollection stores shycls items keyed by their Name and returns
 * null from Find instead of throwing when a name is absent.
 */
using System;
using System.Linq.Expressions;
using System.Globalization;
using System.Collections.ObjectModel;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// A version pattern whose components may be wildcards (-1).
    /// </summary>
    internal sealed partial class VersionPattern
    {

        ///<summary>
        /// Attempts to parse the specified dotted version string, where "*" stands for any value.
        ///</summary>
        public static bool TryParse(string text, out VersionPattern result)
        {
            result = null;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            // Splitting never yields an empty array for non-empty text, so parts[0] below always
            // exists; an empty part such as the middle of "1..2" fails in ParseComponent.
            string[] parts = text.Split('.');
            int count = parts.Length;
            int? majorValue = ParseComponent(parts[0]);
            if (!majorValue.HasValue)
            {
                return false;
            }
            // Each stage returns as soon as the parts run out, so "2.*" stops here with major 2
            // and minor -1, and that pattern accepts any 2.x version.
            if (count == 1)
            {
                result = new VersionPattern(majorValue.Value);
                return true;
            }
            int? minorValue = ParseComponent(parts[1]);
            if (!minorValue.HasValue)
            {
                return false;
            }
            if (count == 2)
            {
                result = new VersionPattern(majorValue.Value, minorValue.Value);
                return true;
            }
            int? buildValue = ParseComponent(parts[2]);
            if (!buildValue.HasValue)
            {
                return false;
            }
            if (count == 3)
            {
                result = new VersionPattern(majorValue.Value, minorValue.Value, buildValue.Value);
                return true;
            }
            int? revisionValue = ParseComponent(parts[3]);
            if (!revisionValue.HasValue)
            {
                return false;
            }
            result = new VersionPattern(majorValue.Value, minorValue.Value, buildValue.Value, revisionValue.Value);
            return true;
        }

        ///<summary>
        /// Checks whether the specified version string matches this pattern.
        ///</summary>
        public bool IsMatch(string versionText)
        {
            if (versionText is null)
            {
                throw new ArgumentNullException(nameof(versionText));
            }
            // Version.TryParse needs at least two components, so "3" returns false even against
            // the pattern "3", while "3.0" matches it.
            if (Version.TryParse(versionText, out Version parsed))
            {
                return IsMatch(parsed);
            }

            return false;

        }

        ///<summary>
        /// Checks whether the specified version matches this pattern.
        ///</summary>
        public bool IsMatch(Version version)
        {
            if (version == null)
            {
                throw new ArgumentNullException(nameof(version));
            }
            // A component that is null (never given in the pattern) or -1 (a wildcard) is skipped.
            // Missing parts of the version itself are compared as -1, so the pattern "1.2.0"
            // rejects the version "1.2", whose Build is -1.
            if (major != -1 && major != version.Major)
            {
                return false;
            }
            if (minor.HasValue && minor.Value != -1)
            {
                if (minor.Value != version.Minor)
                {
                    return false;
                }
            }
            if (build.HasValue && build.Value != -1)
            {
                if (build.Value != version.Build)
                {
                    return false;
                }
            }
            if (revision.HasValue && revision.Value != -1)
            {
                if (revision.Value != version.Revision)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// major is always set; -1 means any major version.
        /// </summary>
        private int major;
        /// <summary>
        /// Null means the pattern stopped before this component, which matches like a wildcard; -1
        /// is an explicit wildcard.
        /// </summary>
        private int? minor;
        private int? build;
        private int? revision;


        /// <summary>
        /// Initializes a new instance using the specified major version.
        /// </summary>
        public VersionPattern(int majorVersion)
        {
            // -1 is allowed as the wildcard, and anything lower throws.
            if (majorVersion < -1)
            {
                throw
                new ArgumentOutOfRangeException(nameof(majorVersion));
            }
            major = majorVersion;
        }

        /// <summary>
        /// Initializes a new instance using the specified major
        /// and minor values.
        /// </summary>
        public VersionPattern(int majorVersion, int minorVersion)
        {
            if (majorVersion < -1)
            {
                throw
                new ArgumentOutOfRangeException(nameof(majorVersion));
            }
            if (minorVersion < -1)
            {
                throw
                new ArgumentOutOfRangeException(nameof(minorVersion));
            }
            major = majorVersion;
            minor = minorVersion;
        }

        /// <summary>
        /// Initializes a new instance using the specified major,
        /// minor, build and revision values.
        /// </summary>
        public VersionPattern(int majorVersion, int minorVersion, int buildVersion, int revisionVersion)
        {
            if (majorVersion < -1)
            {
                throw
                new ArgumentOutOfRangeException(nameof(majorVersion));
            }
            if (minorVersion < -1)
            {
                throw
                new ArgumentOutOfRangeException(nameof(minorVersion));
            }
            if (buildVersion < -1)
            {
                throw
                new ArgumentOutOfRangeException(nameof(buildVersion));
            }
            if (revisionVersion < -1)
            {
                throw
                new ArgumentOutOfRangeException(nameof(revisionVersion));
            }
            major = majorVersion;
            minor = minorVersion;
            build = buildVersion;
            revision = revisionVersion;
        }

        /// <summary>
        /// Try and Parse a version component.
        /// </summary>
        private static int? ParseComponent(string component)
        {
            // "*" maps to -1, the same wildcard value the constructors accept.
            if (component == "*")
            {
                return -1;
            }

            if (!string.IsNullOrEmpty(component))
            {
                // NumberStyles.Integer permits surrounding whitespace and a leading sign, so " 5"
                // and "+5" parse as 5; the invariant culture keeps results the same on every
                // machine.
                if (int.TryParse(component, NumberStyles.Integer, CultureInfo.InvariantCulture, out
                    int value))
                {
                    // Negative numbers are refused, so the text "-1" cannot stand in for "*"; the
                    // method returns null here and for non-numeric or empty input.
                    if (value >= 0)
                    {
                        return value;
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

    }

    /// <summary>
    /// Represents a collection of values keyed by their names.
    /// </summary>
    internal sealed class NamedValueCollection : KeyedCollection<string, shycls>
    {
        public shycls Find(string name)
        {
            // KeyedCollection may not have built its lookup dictionary yet, for example before any
            // item is added, so this check lets Find return null on an empty collection. A null
            // name still reaches TryGetValue, which throws.
            if (Dictionary != null)
            {
                if (Dictionary.TryGetValue(name, out shycls item))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Because Name is the key, adding a second item with a Name already present throws.
        /// </summary>
        protected override string GetKeyForItem(shycls item)
        {
            return item.Name;
        }
    }
}
