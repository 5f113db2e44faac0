using System.ComponentModel;
using System.IO;
using System.Threading;

namespace IxtaVik
{
    /// <summary>
    /// Finds the update versions of a file provider (its folders named as versions) and copies the
    /// setup file of one of them, reporting the progress to a handler on the owner's thread.
    /// </summary>
    public class UpdateManager
    {
        private readonly IFileProvider provider;
        private volatile bool cancelled;

        public UpdateManager(IFileProvider provider)
        {
            this.provider = provider;
        }

        /// <summary>The highest version of the provider; null when it has none.</summary>
        public Version GetLastVersion()
        {
            return GetVersions().Keys.OrderByDescending(v => v).FirstOrDefault();
        }

        /// <summary>The version when the provider has it; else null.</summary>
        public Version GetSpecificVersion(Version version)
        {
            return GetVersions().Keys.FirstOrDefault(v => v == version);
        }

        /// <summary>
        /// Copies the version's setup file (named as the target file) to targetPath, replacing it. A
        /// failed or cancelled copy throws and leaves no target file.
        /// </summary>
        public void SaveVersion(Version version, string targetPath, ISynchronizeInvoke owner, Action<string, int> handler)
        {
            cancelled = false;
            if (!GetVersions().TryGetValue(version, out string folder))
                throw new Exception(TzLocalization.CreateText(501595, "There is no update on the server"));

            Connect();
            try
            {
                string fileName = Path.GetFileName(targetPath);
                string source = provider.CombinePath(folder, fileName);
                string temp = targetPath + ".download";
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(targetPath)));
                TzUtils.DeleteFile(temp, true);

                Task copy = Task.Run(() => provider.CopyFile(source, temp));
                while (!copy.Wait(100))
                {
                    int size = provider.FileSize;
                    int percent = size > 0 ? (int)Math.Min(100L, provider.CopyStatus * 100L / size) : 0;
                    owner.BeginInvoke(handler, new object[] { fileName, percent });
                }
                try
                {
                    copy.GetAwaiter().GetResult();
                    if (cancelled)
                        throw new OperationCanceledException();
                }
                catch
                {
                    TzUtils.DeleteFile(temp);
                    throw;
                }
                TzUtils.MoveFile(temp, targetPath);
            }
            finally
            {
                provider.Disconnect();
            }
        }

        public void Cancel()
        {
            cancelled = true;
            provider.Cancel();
        }

        /// <summary>The provider's folders that name a version, by version.</summary>
        private Dictionary<Version, string> GetVersions()
        {
            Connect();
            try
            {
                var versions = new Dictionary<Version, string>();
                foreach (string folder in provider.GetFolders())
                    if (Version.TryParse(folder, out Version version) && !versions.ContainsKey(version))
                        versions.Add(version, folder);
                return versions;
            }
            finally
            {
                provider.Disconnect();
            }
        }

        private void Connect()
        {
            // A null message means the user cancelled the login.
            if (!provider.Connect(out string message))
                throw new Exception(message ?? TzLocalization.CreateText(275907, "Cancel Update"));
        }
    }
}
