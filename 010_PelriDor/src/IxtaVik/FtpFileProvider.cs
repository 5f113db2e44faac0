using System.IO;
using System.Net;

namespace IxtaVik
{
    /// <summary>
    /// Serves update folders and setup files from an FTP site: the folders below a root folder of
    /// the server, read with the given login.
    /// </summary>
    public class FtpFileProvider : IFileProvider
    {
        private readonly NetworkCredential credential;
        private readonly string root;
        private FtpWebRequest current;

        public FtpFileProvider(string login, string password, string server, string rootFolder)
        {
            credential = new NetworkCredential(login, password);
            // Slashes are trimmed on both sides of each join, so exactly one separates server and
            // folder; a null rootFolder leaves the root ending in a slash.
            root = "ftp://" + server.TrimEnd('/') + "/" + (rootFolder ?? string.Empty).Trim('/');
        }

        public int FileSize { get; private set; }
        public int CopyStatus { get; private set; }

        public string[] GetFolders()
        {
            using (var response = (FtpWebResponse)Request(root, WebRequestMethods.Ftp.ListDirectory).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(n => n.TrimEnd('/').Split('/').Last()).ToArray();
        }

        public void CopyFile(string pathFrom, string pathTo)
        {
            string url = root + "/" + pathFrom.TrimStart('/');
            using (var response = (FtpWebResponse)Request(url, WebRequestMethods.Ftp.GetFileSize).GetResponse())
                FileSize = (int)response.ContentLength;
            using (var response = (FtpWebResponse)Request(url, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (FileStream file = File.Create(pathTo))
            {
                var buffer = new byte[81920];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    file.Write(buffer, 0, read);
                    CopyStatus += read;
                }
            }
        }

        public string CombinePath(string path1, string path2)
        {
            // CopyFile only adds to CopyStatus and never resets it, so the counters are zeroed
            // here.
            FileSize = 0;
            CopyStatus = 0;
            return path1.TrimEnd('/') + "/" + path2.TrimStart('/');
        }

        public bool Connect(out string message)
        {
            // Every request carries the credential itself, so there is no session to open.
            message = "OK";
            return true;
        }

        public void Cancel()
        {
            current?.Abort();
        }

        public void Disconnect()
        {
        }

        private FtpWebRequest Request(string url, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Credentials = credential;
            // Keeps the latest request, so Cancel aborts whichever step of CopyFile is running.
            current = request;
            return request;
        }
    }
}
