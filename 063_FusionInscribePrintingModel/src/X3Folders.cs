/*
 * Holds a single folder name string, null until set.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class X3Folders
    {
        private string _X3FolderName;

        public string X3FolderName { get => _X3FolderName; set => _X3FolderName = value; }
    }
}
