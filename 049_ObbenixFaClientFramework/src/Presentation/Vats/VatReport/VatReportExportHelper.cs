using System.IO;
using System.Text;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Rest.Client.Services.Vats;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;

/// <summary>
/// Saves a locked VAT report's XML (as the server builds it for the tax office) to a file the user
/// picks; a cancelled file dialog exports nothing.
/// </summary>
public static class VatReportExportHelper
{
    public static async Task ExportXml(ViewModelBase viewModel, Guid vatReportId, DateOnly dateUntil, IFileDialogService dialog, CancellationToken cancellationToken)
    {
        var fileName = $"{viewModel.Context.CurrentTenant.Name} {dateUntil:yyyy-MM-dd}".ReplaceInvalidCharsWith("_") + ".xml";
        var filePath = dialog.SetFilePath(fileName);
        if (string.IsNullOrEmpty(filePath))
            return;

        var report = await viewModel.GetRequiredService<IVatReportService>().GetVatReportXml(vatReportId, cancellationToken);
        File.WriteAllText(filePath, report.Xml, Encoding.UTF8);
    }
}
