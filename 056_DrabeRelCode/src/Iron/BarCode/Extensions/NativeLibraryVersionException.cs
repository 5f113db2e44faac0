/*
 * Reports a native library version mismatch. Created from a message, it behaves like any
 * NativeDependencyException. Created from a library name, expected and actual versions and package
 * details, it rebuilds its Message on every read from those fields and fixed text lines.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class NativeLibraryVersionException : NativeDependencyException
    {
        private readonly string libraryName;
        private readonly System.Version expectedVersion;
        private readonly System.Version actualVersion;
        private readonly orrasi packageInfo;
        public NativeLibraryVersionException(string message) : base(message)
        {
        }
        public NativeLibraryVersionException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        /// <summary>
        /// No message reaches the base here, so the Message override is the only source of text. If
        /// libraryName is null, even this form falls back to the base message.
        /// </summary>
        public NativeLibraryVersionException(string libraryName, System.Version expectedVersion, System.Version actualVersion, orrasi packageInfo)
        {
            this.libraryName = libraryName;
            this.expectedVersion = expectedVersion;
            this.actualVersion = actualVersion;
            this.packageInfo = packageInfo;
        }
        public override string Message
        {
            get
            {
                // libraryName stays null for both message-based constructors, which sends them
                // back to the text they were given.
                if (libraryName == null)
                {
                    return base.Message;
                }
                string text = "";
                string versionLine = string.Format(orrbkm.jcomod(45528), libraryName, expectedVersion, actualVersion);
                string hintLine = orrbkm.jcomod(45465);
                string adviceLine = orrbkm.jcomod(45659);
                // packageInfo may be null. The null-conditional calls then give null, which
                // concatenation treats as empty, leaving only the middle fixed text.
                string packageText = packageInfo?.ruytyx() + orrbkm.jcomod(45790) + packageInfo?.ruytyy();
                string packageLine = orrbkm.jcomod(45780) + packageText + orrbkm.jcomod(45698);
                // The pieces are joined with nothing added between them, so any separation between
                // lines comes from the fixed pieces placed between them. text starts empty and
                // contributes nothing.
                string[] parts = new string[orrbkn.jcomog(20)];
                parts[orrbkn.jcomog(1)] = text;
                parts[orrbkn.jcomog(2)] = versionLine;
                parts[orrbkn.jcomog(0)] = orrbkm.jcomod(45932);
                parts[orrbkn.jcomog(3)] = hintLine;
                parts[orrbkn.jcomog(4)] = orrbkm.jcomod(45932);
                parts[orrbkn.jcomog(5)] = adviceLine;
                parts[orrbkn.jcomog(81)] = orrbkm.jcomod(45932);
                parts[orrbkn.jcomog(55)] = packageLine;
                text = string.Concat(parts);
                return text;
            }
        }
    }
}
