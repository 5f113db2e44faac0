namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Holds only static helpers and is never instantiated.
    /// </summary>
    internal abstract class CompatibilityHelper
    {
        /// <summary>
        /// Shared by IndexOf, LastIndexOf, StartsWith and EndsWith so their results do not depend
        /// on the current thread culture.
        /// </summary>
        private static readonly CompareInfo InvariantCompareInfo = CultureInfo.InvariantCulture.CompareInfo;
        /// <summary>
        /// Read once when the type is first initialized.
        /// </summary>
        internal static readonly string NewLine = GetNewLine();

        /// <summary>
        /// Return a <see cref="String"/> representing a new line for this environment.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> for a new line.
        /// </returns>
        private static string GetNewLine() => System.Environment.NewLine;

        /// <summary>
        /// Case insensitive comparison of two strings
        /// </summary>
        /// <param name="string1">String to be compared to string 2</param>
        /// <param name="string2">String to be compared to string 1</param>
        /// <returns>true if the strings are equal after converting both to upper case with the invariant culture</returns>
        internal static bool EqualsIgnoringCase(string string1, string string2)
        {
            // Both sides are uppercased with the invariant culture, so the result is the same in
            // every locale. A null argument throws NullReferenceException, even when both are
            // null.
            return ToUpper(string1) == ToUpper(string2);
        }

        /// <summary>
        /// Return an <see cref="String"/> containing the value of the environment
        /// variable <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The name of the environment variable.</param>
        /// <returns>
        /// A <see cref="String"/> containing the value of the environment variable if the
        /// environment variable exists and the application has permissions to read it,
        /// otherwise <c>null</c>.
        /// </returns>
        internal static string GetEnvironmentVariable(string name)
        {
            try
            {
                // A SecurityException is swallowed, so callers get null both when reading is
                // denied and when the variable is unset.
                return System.Environment.GetEnvironmentVariable(name);
            }
            catch (System.Security.SecurityException)
            {
            }
            return null;
        }

        internal static System.Exception CreateNotImplementedException(string message)
        {
            return new System.NotImplementedException(message);
        }

        /// <summary>
        /// This method returns a new ArrayList
        /// </summary>
        internal static IList CreateList()
        {
            return new ArrayList();
        }

        /// <summary>
        /// This method returns a new ArrayList
        /// </summary>
        internal static IList CreateListWithCapacity(int capacity)
        {
            return new ArrayList(capacity);
        }

        /// <summary>
        /// This method returns a new ArrayList
        /// </summary>
        internal static IList CopyCollection(ICollection collection)
        {
            // Element references are copied into the new list, not the elements themselves. A null
            // collection throws ArgumentNullException.
            return new ArrayList(collection);
        }

        /// <summary>
        /// This method returns a new ArrayList
        /// </summary>
        internal static IList CollectEnumerable(IEnumerable items)
        {
            var result = new ArrayList();
            // Accepts any IEnumerable, including ones with no Count, so the list grows as items
            // are added.
            foreach (var d in items)
            {
                result.Add(d);
            }
            return result;
        }

        /// <summary>
        /// This method returns a new Hashtable
        /// </summary>
        internal static IDictionary CreateDictionary()
        {
            return new Hashtable();
        }

        /// <summary>
        /// This method returns a new Hashtable (with specified initial capacity).
        /// </summary>
        internal static IDictionary CreateDictionaryWithCapacity(int capacity)
        {
            return new Hashtable(capacity);
        }

        /// <summary>
        /// This method returns a copy as a new Hashtable
        /// </summary>
        internal static IDictionary CopyDictionary(IDictionary dictionary)
        {
            // Keys and values are copied by reference. A null dictionary throws
            // ArgumentNullException.
            return new Hashtable(dictionary);
        }

        internal static string ToLower(string value)
        {
            // The invariant culture keeps case mapping stable across locales, for example the
            // Turkish dotted and dotless i.
            return value.ToLower(CultureInfo.InvariantCulture);
        }

        internal static string ToUpper(string value)
        {
            return value.ToUpper(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Closes the given stream.
        /// </summary>
        /// <param name="stream">
        /// The Stream to close
        /// </param>
        internal static void CloseStream(System.IO.Stream stream)
        {
            // A null stream throws NullReferenceException.
            stream.Close();
        }

        /// <summary>
        /// Closes the given text writer.
        /// </summary>
        /// <param name="writer">
        /// The TextWriter to close
        /// </param>
        internal static void CloseWriter(System.IO.TextWriter writer)
        {
            writer.Close();
        }

        /// <summary>
        /// Find the first occurrence of <paramref name="toFind"/> in the <paramref name="sourceString"/>
        /// </summary>
        /// <param name="sourceString">string to search in</param>
        /// <param name="toFind">string to find</param>
        /// <returns>index of the string</returns>
        internal static int IndexOf(string sourceString, string toFind)
        {
            // All four search helpers pass the same options value, so changing it here alone would
            // make them disagree. Returns -1 when toFind is absent.
            return InvariantCompareInfo.IndexOf(sourceString, toFind, (CompareOptions)shyhmb.dpdmfl(319));
        }

        /// <summary>
        /// Find the last occurrence of <paramref name="toFind"/> in the <paramref name="sourceString"/>
        /// </summary>
        /// <param name="sourceString">string to search in</param>
        /// <param name="toFind">string to find</param>
        /// <returns>index of the string</returns>
        internal static int LastIndexOf(string sourceString, string toFind)
        {
            return InvariantCompareInfo.LastIndexOf(sourceString, toFind, (CompareOptions)shyhmb.dpdmfl(319));
        }

        /// <summary>
        /// Does a string start with a given prefix
        /// </summary>
        /// <param name="sourceString">string to check</param>
        /// <param name="prefix">the string to search for</param>
        /// <returns>true if it does</returns>
        internal static bool StartsWith(string sourceString, string prefix)
        {
            return InvariantCompareInfo.IsPrefix(sourceString, prefix, (CompareOptions)shyhmb.dpdmfl(319));
        }

        /// <summary>
        /// Does a string end with a given suffix
        /// </summary>
        /// <param name="sourceString">string to check</param>
        /// <param name="suffix">the string to search for</param>
        /// <returns>true if it does</returns>
        internal static bool EndsWith(string sourceString, string suffix)
        {
            return InvariantCompareInfo.IsSuffix(sourceString, suffix, (CompareOptions)shyhmb.dpdmfl(319));
        }

        internal static string GetFullTypeName(object value)
        {
            // Gives the runtime type, not the declared one. A null value throws
            // NullReferenceException.
            return value.GetType().FullName;
        }
    }
}
