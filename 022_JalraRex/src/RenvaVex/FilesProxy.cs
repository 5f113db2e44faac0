/*
 * Abstract base for file-store proxies. It keeps the general settings given at construction and
 * declares the upload, download, delete, search, change and settings-listing operations that each
 * back end implements. Dispose forwards to the overridable OnDispose hook, which does nothing by
 * default. HandleException reduces an exception to its innermost cause.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.Client;
using System.Net.NetworkInformation;
using IxtaVik;

namespace RenvaVex
{
    public abstract class FilesProxy : IDisposable, IFilesProxy
    {
        protected ISettings GeneralSettings { get; }
        public bool EnableLogging { get; set; }

        public FilesProxy(ISettings generalSettings)
        {
            this.GeneralSettings = generalSettings;
        }

        /// <summary>
        /// Callers release a proxy through Dispose; subclasses put cleanup in OnDispose rather than
        /// overriding Dispose.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose() { }

        public abstract bool UploadFile(string localFilePath, string targetFileName, bool withReplace, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient);
        public abstract bool DownloadFile(string localFolderPath, string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient);
        public abstract bool DeleteFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient);
        public abstract IFileProxySettings[] FindFiles(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient);

        public abstract bool ChangeFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, string newFileName, IFileProxySettings newFileProxySettings, INetClient netClient);

        /// <summary>
        /// cachedSettings holds earlier results so an implementation can carry prior selections
        /// into the fresh list.
        /// </summary>
        public abstract List<IFileProxySettings> GetFileSettings(ISettings generalSettings, List<IFileProxySettings> cachedSettings, INetClient netClient);

        public virtual Exception HandleException(Exception ex)
        {
            // GetBaseException follows InnerException to the end; a TargetInvocationException
            // wrapping an IOException yields the IOException.
            return ex.GetBaseException();
        }
    }
}
