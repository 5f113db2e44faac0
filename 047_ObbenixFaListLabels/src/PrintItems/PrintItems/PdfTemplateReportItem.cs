/*
 * Stores a PDF file path in the ReportFilter.pdfPath variable when the item is bound. By default
 * the PDF is read from the ReportFilter.pdf variable and written to a temp file. Subclasses can
 * override PreparePdfFile to supply the path another way.
 */
using System.IO;
using combit.Reporting;

namespace Obbenix.Fa.ListLabels.PrintItems.PrintItems;

internal class PdfTemplateReportItem : ReportItem
{
    public PdfTemplateReportItem(ReportData reportData, Func<string, string> getTempPathFunc,
        Action<string> logMessage, IList<string> generatedFiles) : base(reportData, new ReportTypeInfo(false, false),
        getTempPathFunc, logMessage, generatedFiles)
    {
    }

    protected override void Bind(bool forDesign, ListLabel ll)
    {
        base.Bind(forDesign, ll);
        Variables["ReportFilter.pdfPath"] = PreparePdfFile();
    }

    protected virtual string PreparePdfFile()
    {
        // prepare variable "ReportFilter.pdfPath
        object? result;
        Variables.TryGetValue("ReportFilter.pdf", out result);
        // A string is decoded as Base64 and written even if it is empty. A byte array is written
        // only if it has bytes. DBNull, a missing value or any other type gives an empty path.
        if (result != DBNull.Value)
        {
            if (result is string pdfFile)
            {
                var path = GetTempFilePath("pdf");
                File.WriteAllBytes(path, Convert.FromBase64String(pdfFile));
                return path;
            }
            else if (result is byte[] pdfData && pdfData.Length > 0)
            {
                var path = GetTempFilePath("pdf");
                File.WriteAllBytes(path, pdfData);
                return path;
            }
        }

        return string.Empty;
    }
}
