// Stand-in for combit List & Label's ExportConfiguration (combit.Reporting): the target, output
// file and project file of one export, and its options.
namespace combit.Reporting;

public class ExportConfiguration
{
    public ExportConfiguration(LlExportTarget exportTarget, string exportFile, string projectFile)
    {
    }

    public Dictionary<LlExportOption, string> ExportOptions { get; } = new();
}
