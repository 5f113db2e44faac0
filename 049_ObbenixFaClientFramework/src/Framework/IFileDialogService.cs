/*
 * Asks for file paths; only SetFilePath accepts an optional starting directory.
 */
namespace Obbenix.Fa.Client.Framework.Framework;

public interface IFileDialogService
{
    string SetFilePath(string defaultFileName, string directory = null);

    string GetFilePath(string defaultFileName);
}
