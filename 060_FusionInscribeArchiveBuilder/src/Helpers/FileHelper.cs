/*
 * Writes CSV reports of CsvReportModel rows into a Reports folder under the application base
 * directory and finds the newest ones. ExportToCsv first deletes every .csv there, then writes a
 * full report. Only if some row has Success false does it write a second file of just those rows,
 * named with a report_failed prefix. Columns are the public instance properties found by
 * reflection, and the getters pick the file with the latest creation time.
 */
using System.Reflection;

using Fusion.Inscribe.ArchiveBuilder.Models.Reporting;

namespace Fusion.Inscribe.ArchiveBuilder.Helpers
{
    public class FileHelper
    {
        public static void ExportToCsv(List<CsvReportModel> data)
        {
            DeleteAllUnusedExports();

            WriteCsvReport(data, GenerateTimestampedFileName());

            var failedItems = data.Where(item => !item.Success).ToList();

            if (failedItems.Any())
            {
                WriteCsvReport(failedItems, GenerateTimestampedFileName("report_failed"));
            }
        }

        public static string? GetFullReport()
        {
            // The pattern report_*.csv also matches report_failed_ files, which is why the
            // full-report lookup passes true to exclude them.
            return GetLatestReportFile("report_*.csv", true);
        }

        public static string? GetErrorReport()
        {
            return GetLatestReportFile("report_failed_*.csv", false);
        }

        /// <summary>
        /// Removes every .csv in the folder, not only files this class named.
        /// </summary>
        public static void DeleteAllUnusedExports()
        {
            var reportDir = GetAppReportsDirectory();

            if (Directory.Exists(reportDir))
            {
                foreach (var file in Directory.GetFiles(reportDir, "*.csv"))
                {
                    File.Delete(file);
                }
            }
        }

        private static void WriteCsvReport(List<CsvReportModel> data, string filename)
        {
            var properties = typeof(CsvReportModel).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var fullPath = GetOutputFilePath(filename);

            using var writer = new StreamWriter(fullPath, false, System.Text.Encoding.UTF8);

            writer.WriteLine(string.Join(",", properties.Select(p => p.Name)));

            foreach (var item in data)
            {
                var values = properties.Select(p =>
                {
                    var val = p.GetValue(item)?.ToString() ?? "";
                    return EscapeCsv(val);
                });

                writer.WriteLine(string.Join(",", values));
            }
        }

        /// <summary>
        /// Quotes a value containing a comma, a double quote or a line feed, doubling any inner
        /// quotes. Example: a"b,c becomes "a""b,c".
        /// </summary>
        private static string EscapeCsv(string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            bool needsQuotes = input.Contains(",") || input.Contains("\"") || input.Contains("\n");

            if (!needsQuotes) return input;

            return "\"" + input.Replace("\"", "\"\"") + "\"";
        }

        private static string GetAppReportsDirectory()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(baseDir, "Reports");
        }

        private static string GetOutputFilePath(string filename)
        {
            var reportsFolder = GetAppReportsDirectory();
            Directory.CreateDirectory(GetAppReportsDirectory());
            return Path.Combine(reportsFolder, filename);
        }

        /// <summary>
        /// Produces names like report_yyyyMMdd_HHmmss.csv from local time, so two exports within
        /// one second share a name.
        /// </summary>
        public static string GenerateTimestampedFileName(string baseName = "report", string extension = "csv")
        {
            var timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            return $"{baseName}_{timestamp}.{extension}";
        }

        /// <summary>
        /// Returns null when the folder or any match is missing. Otherwise it returns the match
        /// created most recently.
        /// </summary>
        private static string? GetLatestReportFile(string filePattern, bool excludeFailedReports = false)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string reportsDir = Path.Combine(baseDir, "Reports");

            if (!Directory.Exists(reportsDir)) return null;

            var files = Directory.GetFiles(reportsDir, filePattern)
                .Where(x => !excludeFailedReports || !Path.GetFileName(x).StartsWith("report_failed", StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(File.GetCreationTime)
                .ToList();

            return files.FirstOrDefault();
        }
    }
}
