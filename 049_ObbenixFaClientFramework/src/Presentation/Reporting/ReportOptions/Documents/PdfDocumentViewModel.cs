/*
 * Holds report options for showing a PDF file. SetPdf stores the path under "pdfPath" and the
 * file's bytes under "pdf". The displayed file name follows that path. The view model has no data
 * view type and turns the common header option off.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Documents;

public class PdfDocumentViewModel : BaseReportOptionsViewModel
{
    public override DataViewType DataViewType => DataViewType.NONE;

    [Reactive]
    public string FileName { get; set; }

    public PdfDocumentViewModel()
    {
        FileName = string.Empty;
        // Both options start empty, so they exist before any file is chosen.
        Options["pdf"] = Array.Empty<byte>();
        Options["pdfPath"] = string.Empty;
        Options.WhenAnyValue<string>("pdfPath", false).Subscribe(x => FileName = Path.GetFileName(x)).DisposeWith(_disposables);
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        return base.BuildCommonOptions().Concat([SetCommonOption(CommonOption.showHeader, false)]);
    }

    public void SetPdf(string path)
    {
        try
        {
            // Initialized is cleared before loading, and OnInitializated runs in finally. It is
            // therefore called both when the read succeeds and when the error is shown in a
            // message box.
            Initialized = false;
            Options["pdfPath"] = path;
            Options["pdf"] = File.ReadAllBytes(path);
            FileName = Path.GetFileName(path);
        }
        catch (Exception ex)
        {
            this.GetRequiredService<IMessageBoxService>().ShowError(ex.Message);
        }
        finally
        {
            OnInitializated();
        }
    }
}
