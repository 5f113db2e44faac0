/*
 * Describes a version pattern and tests real versions against it, where any component equal to -1
 * acts as a wildcard. Patterns come from the constructors or from TryParse, which splits text on
 * dots and reads each part as a number or, for "*", as -1. Matches(string) parses its input with
 * System.Version and passes it to Matches(System.Version), which compares component by component
 * and skips any component that is unset or -1.
 */
using System;

namespace DrabeRelCode.Extensions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Management;
    using System.Numerics;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Web;
    using System.Windows;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using File = System.IO.File;
    using Path = System.IO.Path;

    /// <summary>
    /// Represents a version pattern; a component of -1 matches any value.
    /// </summary>
    internal sealed partial class Version
    {
        /// <summary>
        /// Wildcard marker shared by the constructors, ParseComponent and Matches; it is also the
        /// value System.Version reports for an absent build or revision.
        /// </summary>
        private const int UndefinedValue = -1;

        private int Major;
        /// <summary>
        /// Null means the pattern never set this component, so Matches ignores it just as it
        /// ignores a -1 wildcard.
        /// </summary>
        private int? Minor;
        private int? Build;
        private int? Revision;

        /// <summary>
        /// Sets only the major component; -1 is allowed as the wildcard and anything lower throws.
        /// </summary>
        public Version(int major)
        {
            if (major < -1)
            {
                throw new ArgumentOutOfRangeException("major");
            }
            Major = major;
        }

        public Version(int major, int minor)
        {
            if (major < -1)
            {
                throw new ArgumentOutOfRangeException("major");
            }

            if (minor < -1)
            {
                throw new ArgumentOutOfRangeException("minor");
            }

            Major = major;
            Minor = minor;
        }

        public Version(int major, int minor, int build, int revision)
        {
            if (major < -1)
            {
                throw new ArgumentOutOfRangeException("major");
            }

            if (minor < -1)
            {
                throw new ArgumentOutOfRangeException("minor");
            }

            if (build < -1)
            {
                throw new ArgumentOutOfRangeException("build");
            }

            if (revision < -1)
            {
                throw new ArgumentOutOfRangeException("revision");
            }

            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;
        }

        public static bool TryParse(string input, out Version result)
        {
            result = null;
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            var components = input.Split('.');

            var major = ParseComponent(components[0]);
            if (!major.HasValue)
            {
                return false;
            }

            // Each length check stops at the last part present, so fewer parts leave the later
            // components null and unconstrained.
            if (components.Length == 1)
            {
                result = new Version(major.Value);
                return true;
            }

            var minor = ParseComponent(components[1]);
            if (!minor.HasValue)
            {
                return false;
            }

            if (components.Length == 2)
            {
                result = new Version(major.Value, minor.Value);
                return true;
            }

            var build = ParseComponent(components[2]);
            if (!build.HasValue)
            {
                return false;
            }

            if (components.Length == 3)
            {
                result = new Version(major.Value, minor.Value, build.Value);
                return true;
            }

            var revision = ParseComponent(components[3]);
            if (!revision.HasValue)
            {
                return false;
            }

            result = new Version(major.Value, minor.Value, build.Value, revision.Value);
            return true;
        }

        public bool Matches(string version)
        {
            if (version == null)
            {
                throw new ArgumentNullException("version");
            }

            System.Version parsed;
            // System.Version.TryParse needs two to four numeric parts, so input such as "1" or
            // "1.*" gives false here rather than a match.
            if (!System.Version.TryParse(version, out parsed))
            {
                return false;
            }

            return Matches(parsed);
        }

        public bool Matches(System.Version version)
        {
            if (version == null)
            {
                throw new ArgumentNullException("version");
            }

            // Example: pattern "1.*" against 1.7.3 passes because Major is 1, Minor is -1, and
            // Build and Revision are null; pattern "1.2.3" against 1.2 fails because the parsed
            // Build is -1.
            if (Major != UndefinedValue && version.Major != Major)
            {
                return false;
            }

            if (Minor.HasValue && Minor.Value != UndefinedValue && Minor.Value != version.Minor)
            {
                return false;
            }

            if (Build.HasValue && Build.Value != UndefinedValue && Build.Value != version.Build)
            {
                return false;
            }

            if (Revision.HasValue && Revision.Value != UndefinedValue && Revision.Value != version.Revision)
            {
                return false;
            }

            return true;
        }

        private static int? ParseComponent(string text)
        {
            if (text == "*")
            {
                return UndefinedValue;
            }

            int value;
            // NumberStyles.None accepts digits only, so signs, spaces and values above
            // int.MaxValue are rejected, and "*" is the only text that gives the wildcard.
            if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value))
            {
                return null;
            }

            if (value < 0)
            {
                return null;
            }

            return value;
        }
    }
}
