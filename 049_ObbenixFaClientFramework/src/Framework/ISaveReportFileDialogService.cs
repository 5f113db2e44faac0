/*
 * Lets the user choose where to save a report, starting from a default file name.
 */
namespace Obbenix.Fa.Client.Framework.Framework;

public interface ISaveReportFileDialogService
{
    SaveReportFileResult PickSaveFile(string defaultFileName);
}
