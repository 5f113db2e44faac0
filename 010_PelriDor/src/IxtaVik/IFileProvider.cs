namespace IxtaVik
{
    /// <summary>
    /// A source of update versions (one folder each) and their setup files: the Obbenix server, an
    /// FTP site or a directory. UpdateManager reads it.
    /// </summary>
    public interface IFileProvider
    {
        /// <summary>The size of the file being copied, when known (else 0).</summary>
        int FileSize { get; }

        /// <summary>The bytes of the file copied so far.</summary>
        int CopyStatus { get; }

        /// <summary>The names of the version folders.</summary>
        string[] GetFolders();

        void CopyFile(string pathFrom, string pathTo);

        /// <summary>The path of path2 inside path1; starts a new copy (progress values reset).</summary>
        string CombinePath(string path1, string path2);

        bool Connect(out string message);

        void Cancel();

        void Disconnect();
    }
}
