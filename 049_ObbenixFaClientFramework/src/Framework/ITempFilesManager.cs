/*
 * Turns a file name into a path for a temporary copy of that file.
 */
namespace Obbenix.Fa.Client.Framework.Framework;

public interface ITempFilesManager
{
    string GetTempPath(string fileName);
}
