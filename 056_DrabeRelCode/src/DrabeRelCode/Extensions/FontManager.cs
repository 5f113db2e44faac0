namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Diagnostics;

    [DebuggerDisplay("{DebuggerDisplay}")]
    internal sealed class FontManager
    {
        static volatile FontManager _default;

        readonly Dictionary<string, FontFile> _fontsByFileName;
        readonly Dictionary<ulong, FontFile> _fontsByVersion;

        FontManager()
        {
            _fontsByFileName = new Dictionary<string, FontFile>(StringComparer.OrdinalIgnoreCase);
            _fontsByVersion = new Dictionary<ulong, FontFile>();
        }

        string DebuggerDisplay
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "", _fontsByFileName.Count);
            }
        }

        static FontManager Default
        {
            get
            {
                if (_default == null)
                {
                    try
                    {
                        FontLock.Enter();
                        if (_default == null)
                        {
                            _default = new FontManager();
                        }
                    }
                    finally
                    {
                        FontLock.Exit();
                    }
                }

                return _default;
            }
        }

        /// <summary>Dumps information about the default instance of the font manager to a string.</summary>
        /// <returns>A multi-line string with a list of the contents of the font manager.</returns>
        internal static string DumpMemoryToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("");
            builder.Append("");

            Dictionary<string, FontFile>.KeyCollection keys = Default._fontsByFileName.Keys;
            string[] fileNames = new string[keys.Count];
            keys.CopyTo(fileNames, 0);
            Array.Sort<string>(fileNames, StringComparer.OrdinalIgnoreCase);

            foreach (string fileName in fileNames)
            {
                builder.Append("" + fileName + "" + Default._fontsByFileName[fileName].Description + "");
            }

            builder.Append("");
            return builder.ToString();
        }

        /// <summary>Returns the registered font with the file name of the requested font, registering the requested font if there is none.</summary>
        /// <remarks>This method is thread safe.</remarks>
        /// <param name="requested">A font specifying the desired file name and version.</param>
        /// <returns>The registered font for the requested file name.</returns>
        /// <exception cref="InvalidOperationException">
        /// In the case where a font with the same file name but a different version is already registered.
        /// </exception>
        public static FontFile GetFont(FontFile requested)
        {
            try
            {
                FontLock.Enter();

                FontFile existing;
                if (TryGetFontFromFilename(requested.FileName, out existing))
                {
                    if (existing.Version == requested.Version)
                    {
                        return existing;
                    }

                    throw new InvalidOperationException("Requested font LIB version does not match existing font in singleton.");
                }

                Default._fontsByFileName.Add(requested.FileName, requested);
                Default._fontsByVersion.Add(requested.Version, requested);
                return requested;
            }
            finally
            {
                FontLock.Exit();
            }
        }

        /// <summary>Return the font of the given filename that was previously added to the registry.</summary>
        /// <remarks>This method is thread safe.</remarks>
        /// <param name="fileName">The filename to search for.</param>
        /// <param name="font">The output font.</param>
        /// <returns>True, if a font was found with the given filename; otherwise, false.</returns>
        public static bool TryGetFontFromFilename(string fileName, out FontFile font)
        {
            try
            {
                FontLock.Enter();
                return Default._fontsByFileName.TryGetValue(fileName, out font);
            }
            finally
            {
                FontLock.Exit();
            }
        }

        /// <summary>Return the font of the given version that was previously added to the registry.</summary>
        /// <remarks>This method is thread safe.</remarks>
        /// <param name="version">The version to search for.</param>
        /// <param name="font">The output font.</param>
        /// <returns>True, if a font was found with the given version; otherwise, false.</returns>
        public static bool TryGetFontFromVersion(ulong version, out FontFile font)
        {
            try
            {
                FontLock.Enter();
                return Default._fontsByVersion.TryGetValue(version, out font);
            }
            finally
            {
                FontLock.Exit();
            }
        }
    }
}
