/*
 * Holds constants and folder paths shared across the library: the two paths append a fixed
 * three-levels-up "native" segment to the executing assembly's location.
 */
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class Globals
    {
        internal const string ImageName = "DrabeRelCode";
        internal const string BackupExportKey = "REPLACE_WITH_KEY";
        internal static readonly string RELATIVE_PATH =
            Assembly.GetExecutingAssembly().Location +
            "\\..\\..\\..\\native";

        internal static readonly string RootPath = Assembly.GetExecutingAssembly().GetName().CodeBase +
                                                   "\\..\\..\\..\\native";

        private static string _pdfiumFolder;

        /// <summary>
        /// Has no value assigned here, yet PdfiumLoader_Ext uses it for the deployment check and
        /// Pdfium initialization on every extraction.
        /// </summary>
        public static string PdfiumFolder
        {
            get { return _pdfiumFolder; }
            set { _pdfiumFolder = value; }
        }
    }
}
