using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

namespace DrabeRelCode.Extensions   {
    /// <summary>
    /// Represents the version number of an executable's or an assembly's file.
    /// </summary>
    internal sealed partial class FileVersion
    {
        private int major;
        private int? minor;
        private int? build;
        private int? revision;
        /// <summary>
        /// Parses a file version number from a string.
        /// </summary>
        /// <param name="value">A string that contains a file version number.</param>
        /// <param name="result">When this method returns, contains a <see cref="FileVersion" /> object that represents the file version number in the value parameter,
        /// if the conversion succeeded, or <see langword="null" /> if the conversion fails.</param>
        /// <returns><see langword="true" /> if the file version number was converted successfully; otherwise, <see langword="false" />.</returns>
        public static bool TryParse(string value, out FileVersion result )
        {
            int channel;
            int? major = null;
            int? minor = null;
            int? build = null;
            int? revision = null;
            result = null;
            if (string.IsNullOrEmpty(value)) {
                return false;
            }
            var parts = value.Split(new[] { '.' });
            major = ParseComponent(parts[0]);
            if (major == null) {
                return false;
            }
            channel = parts.Length;
            if (channel > 1) {
                minor = ParseComponent(parts[1]);
                if (minor == null) {
                    return false;
                }
                if (parts.Length > 2) {
                    build = ParseComponent(parts[2]);
                    if (build == null) {
                        return false;
                    }
                    if (parts.Length > 3) {
                        revision = ParseComponent(parts[3]);
                        if (revision == null) {
                            return false;
                        }
                    }
                }
            }
            if (revision != null) {
                result = new FileVersion(major.Value, minor.Value, build.Value, revision.Value);
                return true;
            }
            if (build != null) {
                result = new FileVersion(major.Value, minor.Value, build.Value);
                return true;
            }
            if (minor != null) {
                result = new FileVersion(major.Value, minor.Value);
                return true;
            }
            result = new FileVersion(major.Value);
            return true;
        }
        /// <summary>
        /// Determines whether the file version has the specified string representation.
        /// </summary>
        /// <param name="value">A string that contains the file version to compare.</param>
        /// <returns>true if the file version equals the specified string representation; otherwise, false.</returns>
        public bool Matches( string value )
        {
            if (value == null) {
                throw new ArgumentNullException(nameof(value));
            }
            Version version;
            if (Version.TryParse(value, out version)) {
                return Matches(version);
            }
            return false;
        }
        /// <summary>
        /// Determines whether the file version equals the specified version specified as main.minor.patch.
        /// </summary>
        /// <param name="version">The version to compare against.</param>
        /// <returns>true if this instance of FileVersion equals the specified version; otherwise, false.</returns>
        public bool Matches( Version version )
        {
            if (version == null) {
                throw new ArgumentNullException(nameof(version));
            }
            if ((this.major == -1 || this.major == version.Major)
                && (this.minor == null || this.minor == -1 || this.minor == version.Minor)
                && (this.build == null || this.build == -1 || this.build == version.Build)
                && (this.revision == null || this.revision == -1 || this.revision == version.Revision)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="FileVersion" /> class using the specified major file version number.
        /// </summary>
        /// <param name="major">The major file version number.</param>
        /// <exception cref="ArgumentOutOfRangeException">major is less than -1.</exception>
        public FileVersion( int major )
        {
            if (major < -1) {
                throw new ArgumentOutOfRangeException(nameof(major));
            }
            this.major = major;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileVersion" /> class using the specified major and minor file version numbers.
        /// </summary>
        /// <param name="major">The major file version number.</param>
        /// <param name="minor">The minor file version number.</param>
        /// <exception cref="ArgumentOutOfRangeException">major or minor is less than -1.</exception>
        public FileVersion( int major, int minor )
        {
            if (major < -1) {
                throw new ArgumentOutOfRangeException(nameof(major));
            }
            if (minor < -1) {
                throw new ArgumentOutOfRangeException(nameof(minor));
            }
            this.major = major;
            this.minor = minor;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="FileVersion" /> class using the specified major, minor, and build numbers.
        /// </summary>
        /// <param name="major">The major file version number.</param>
        /// <param name="minor">The minor file version number.</param>
        /// <param name="build">The build number.</param>
        /// <exception cref="ArgumentOutOfRangeException">major or minor or build is less than -1.</exception>
        public FileVersion( int major, int minor, int build )
        {
            if (major < -1) {
                throw new ArgumentOutOfRangeException(nameof(major));
            }
            if (minor < -1) {
                throw new ArgumentOutOfRangeException(nameof(minor));
            }
            if (build < -1) {
                throw new ArgumentOutOfRangeException(nameof(build));
            }
            this.major = major;
            this.minor = minor;
            this.build = build;
        }
        private static int? ParseComponent( string component )
        {
            if (component == "*") {
                return -1;
            }
            int value;
            if (int.TryParse(component, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) && value >= 0) {
                return value;
            }
            return null;
        }
    }
}
namespace DrabeRelCode.Extensions   {
    /// <summary>
    /// Represents a keyed collection in which each key is a string representing the channel name for the item being stored.
    /// </summary>
    internal sealed class ChannelCollection :
        KeyedCollection<string, wcriiw>
    {
        /// <summary>
        /// Gets the item with specified channel name from the collection.
        /// </summary>
        /// <param name="name">The name of the channel of the item to get.</param>
        /// <returns>The item with the specified channel name, or null if there is none.</returns>
        public wcriiw Find( string name )
        {
            if (Dictionary != null) {
                wcriiw value;
                if (Dictionary.TryGetValue(name, out value)) {
                    return value;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the channel name for the item.
        /// </summary>
        /// <param name="item">The item from which to extract the channel name.</param>
        /// <returns>The channel name for the item.</returns>
        protected override string GetKeyForItem( wcriiw item )
        {
            return item.Name;
        }
    }
}
