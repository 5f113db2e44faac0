/*
 * Wraps an IronZipItem and forwards each call to it, giving callers the entry's compressed size,
 * its names and extraction to a file.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class ZipEntry
    {
        private readonly IronZipItem _item;

        public ZipEntry(IronZipItem item)
        {
            _item = item;
        }

        public int CompressedSize => (int)_item.CompressedSize;

        /// <summary>
        /// Keeps only the last path segment of the stored entry name.
        /// </summary>
        public string Name => System.IO.Path.GetFileName(_item.Name);

        public string FullName => _item.Name;
        
        internal void ExtractToFile(string destinationFileName, bool overwrite)
        {
            // A true flag maps to Overwrite and false maps to None.
            _item.ExtractToFile(destinationFileName, overwrite ? IronZipFileOptions.Overwrite : IronZipFileOptions.None);
        }
    }
}
