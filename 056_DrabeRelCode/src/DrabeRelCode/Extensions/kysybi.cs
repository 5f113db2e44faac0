/*
 * Holds a version pattern with a required major part and optional minor, build and revision parts.
 * In any part, -1 acts as a wildcard, and a part that is not set is not compared. oysuhm builds a
 * pattern from a separated string through ParseComponent. oysuho, or oysuhn after
 * Version.TryParse, tests a concrete version against the pattern. The constructors reject any part
 * below -1.
 */
using System;
using System.Globalization;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class kysybi
    {
        /// <summary>
        /// Always set; -1 means any major version matches.
        /// </summary>
        private int major;
        /// <summary>
        /// These optional parts stay null when the pattern ends before them; null or -1 both skip
        /// the comparison in oysuho.
        /// </summary>
        private int? minor;
        private int? build;
        private int? revision;

        public static bool oysuhm(string value, out kysybi si)
        {
            // On every false return si is null, so callers must check the result before using si.
            si = null;
            if (string.IsNullOrEmpty(value))
                return false;

            string[] strArray = value.Split(new char[1]
            {
                (char)kytdkl.bpqynq(116)
            });
            // Split always yields at least one element for a non-empty string, so index zero is
            // safe; each later part is parsed only after the length check shows it exists.
            int? majorPart = ParseComponent(strArray[0]);
            int length = strArray.Length;
            if (!majorPart.HasValue)
                return false;
            if (length <= 1)
            {
                si = new kysybi(majorPart.Value);
                return true;
            }

            int? minorPart = ParseComponent(strArray[1]);
            if (!minorPart.HasValue)
                return false;
            if (length <= kytdkl.bpqynq(9))
            {
                si = new kysybi(majorPart.Value, minorPart.Value);
                return true;
            }

            int? buildPart = ParseComponent(strArray[kytdkl.bpqynq(9)]);
            if (!buildPart.HasValue)
                return false;
            if (length <= kytdkl.bpqynq(20))
            {
                si = new kysybi(majorPart.Value, minorPart.Value, buildPart.Value);
                return true;
            }

            int? revisionPart = ParseComponent(strArray[kytdkl.bpqynq(20)]);
            if (!revisionPart.HasValue)
                return false;
            // Any parts after the revision part are not examined and do not cause a failure.
            si = new kysybi(majorPart.Value, minorPart.Value, buildPart.Value, revisionPart.Value);
            return true;
        }

        public bool oysuhn(string versionString)
        {
            if (versionString == null)
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 63360), kytdkl.bpqynq(1457)));
            Version result;
            // A string that Version.TryParse rejects returns false rather than throwing; only null
            // throws.
            if (Version.TryParse(versionString, out result))
                return oysuho(result);
            return false;
        }

        public bool oysuho(Version version)
        {
            if (version == (Version)null)
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 61617), kytdkl.bpqynq(1458)));

            // Example: a pattern with major 2 and minor -1 accepts 2.7.1 but rejects 3.0 at this
            // check.
            if (major != -1 && version.Major != major)
                return false;
            if (minor.HasValue && minor.Value != -1 && minor.Value != version.Minor)
                return false;
            // Version.Build and Version.Revision are -1 when the version string omits them, so a
            // pattern build of 0 rejects a version parsed from two parts.
            if (build.HasValue && build.Value != -1 && build.Value != version.Build)
                return false;
            if (revision.HasValue && revision.Value != -1 && revision.Value != version.Revision)
                return false;
            return true;
        }

        public kysybi(int version_major)
        {
            // -1 is allowed here as the wildcard; anything lower throws.
            if (version_major < -1)
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 63176), kytdkl.bpqynq(1376)));
            major = version_major;
        }

        public kysybi(int version_major, int version_minor)
        {
            if (version_major < -1)
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 58234), kytdkl.bpqynq(1459)));
            if (version_minor < -1)
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 61637), kytdkl.bpqynq(1460)));
            major = version_major;
            minor = new int?(version_minor);
        }

        public kysybi(int version_major, int version_minor, int version_build, int version_revision)
        {
            if (version_major < -1)
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 58130), kytdkl.bpqynq(1462)));
            if (version_minor < -1)
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 62639), kytdkl.bpqynq(1463)));
            if (version_build < -1)
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 58394), kytdkl.bpqynq(1464)));
            if (version_revision < -1)
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 63520), kytdkl.bpqynq(1465)));
            major = version_major;
            minor = new int?(version_minor);
            build = new int?(version_build);
            revision = new int?(version_revision);
        }

        private static int? ParseComponent(string component)
        {
            // The token compared here becomes the -1 wildcard, and it is checked before numeric
            // parsing.
            if (component == kysykl.gknwmm(kytdko.bpqyoa("", 63232), kytdkl.bpqynq(1466)))
                return new int?(-1);
            int result;
            if (!int.TryParse(component, (NumberStyles)kytdkl.bpqynq(48), (IFormatProvider)CultureInfo.InvariantCulture, out result))
                return null;
            // Negative numbers are refused so that -1 can only come from the token above.
            if (result < 0)
                return null;
            return new int?(result);
        }
    }
}
