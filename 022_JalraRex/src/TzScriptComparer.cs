/*
 * Orders SQL scripts stored as assembly manifest resources. TzScriptFile reads a script's text and
 * derives its TzVersion from the resource name, and it compares by that version. TzScriptComparer
 * delegates to IComparable and returns 0 when either value is not IComparable.
 */
using System;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex
{
    internal class TzScriptComparer<T> : System.Collections.Generic.Comparer<T>
    {
        public override int Compare(T x, T y)
        {
            if (x is IComparable && y is IComparable)
            {
                IComparable left = x as IComparable;
                IComparable right = y as IComparable;

                return left.CompareTo(right);
            }
            return 0;
        }
    }

    public class TzScriptFile : IComparable
    {
        public TzVersion Version { get; }

        public string SqlScript { get; }

        public TzScriptFile(string scriptName)
        {
            // Example: "JalraRex.Resources.SQLScripts.1.2.sql" becomes "1.2.sql" once the prefix
            // is removed, and "1.2" once the extension is dropped; that text is passed to
            // TzVersion.
            Version = new TzVersion(System.IO.Path.GetFileNameWithoutExtension(scriptName.Replace("JalraRex.Resources.SQLScripts.", string.Empty)));

            using (var reader = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(scriptName)))
            {
                SqlScript = reader.ReadToEnd();
            }
        }

        public int CompareTo(object obj)
        {
            // Order is decided solely by the two versions.
            return Version.CompareTo((obj as TzScriptFile).Version);
        }

        public override string ToString()
        {
            // Returns the script text rather than the version.
            return SqlScript.ToString();
        }
    }
}
