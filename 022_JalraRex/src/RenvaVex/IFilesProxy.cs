using System.Collections.Generic;
using IxtaVik;

namespace RenvaVex
{
    /// <summary>The file operations of a DMS proxy (FilesProxy and the providers that hand them on).</summary>
    public interface IFilesProxy
    {
        /// <summary>
        /// Each operation gets the general settings, the settings of the file's proxy and the
        /// calling client.
        /// </summary>
        bool UploadFile(string localFilePath, string targetFileName, bool withReplace, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient);
        bool DownloadFile(string localFolderPath, string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient);
        bool DeleteFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient);
        IFileProxySettings[] FindFiles(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient);
        /// <summary>
        /// ChangeFile gets both the current name and the new name, each with its own proxy
        /// settings.
        /// </summary>
        bool ChangeFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, string newFileName, IFileProxySettings newFileProxySettings, INetClient netClient);
        /// <summary>
        /// The cached settings are handed in as a list, and the result is a list of the same type.
        /// </summary>
        List<IFileProxySettings> GetFileSettings(ISettings generalSettings, List<IFileProxySettings> cachedSettings, INetClient netClient);
    }
}
