/*
 * Implements IFileProvider over the local file system. The folders are the immediate subdirectory
 * names under the root path given at construction, and copying is a plain File.Copy. Connect
 * always succeeds with "OK", while Cancel and Disconnect do nothing.
 */
using System.Collections.Generic;
using System.IO;

namespace IxtaVik
{
    public class LocalFileProvider : IFileProvider
    {
        private string path;

        public int FileSize { get; private set; }
        public int CopyStatus { get; private set; }

        public LocalFileProvider(string path)
        {
            this.path = path;
        }

        public string[] GetFolders()
        {
            List<string> res = new List<string>();
            foreach (string dir in Directory.GetDirectories(path))
            {
                // Only the last path segment is kept, so root\Alpha yields "Alpha".
                res.Add(new DirectoryInfo(dir).Name);
            }
            return res.ToArray();
        }

        /// <summary>
        /// Records the source length in FileSize before copying; File.Copy throws if pathTo already
        /// exists.
        /// </summary>
        public void CopyFile(string pathFrom, string pathTo)
        {
            if (File.Exists(pathFrom))
            {
                FileInfo fi = new FileInfo(pathFrom);
                FileSize = (int)fi.Length;
            }
            File.Copy(pathFrom, pathTo);
        }

        public string CombinePath(string path1, string path2)
        {
            FileSize = 0;
            return Path.Combine(path1, path2);
        }

        public bool Connect(out string message)
        {
            message = "OK";
            return true;
        }

        public void Cancel()
        {
        }

        public void Disconnect()
        {
        }
    }
}
