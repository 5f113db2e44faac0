/*
 * Static wrapper that deletes a file by its path through File.Delete.
 */
namespace Obbenix.Fa.Client.Views.Common.Helpers
{
    internal class FileHelper
    {
        public static void Delete(string fileName)
        {
            File.Delete(fileName);
        }
    }
}
