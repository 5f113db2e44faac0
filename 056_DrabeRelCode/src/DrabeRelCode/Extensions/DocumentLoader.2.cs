/*
 * Loads wcrmam documents from a file path or a stream. The shorter LoadDocument overloads fill
 * missing arguments with a null name, null settings or mode wcrmcp.wcrnmc. All of them end in the
 * full path overload or in cnsuou. DetectFromBytes forwards raw bytes to cnsuoj.
 */
using System.Drawing.Imaging;
using System.IO;
using DrabeRelCode.Extensions;
using IronSoftware.Drawing;
namespace DrabeRelCode.Extensions
{
    static partial class DocumentLoader
    {

        #region loadDocuments

        public static wcrmam LoadDocument(string path, bool flag)
        {
            return LoadDocument(path, null, wcrmcp.wcrnmc, null, flag);
        }

        public static wcrmam LoadDocument(Stream stream, bool flag)
        {
            return LoadDocument(stream, wcrmcp.wcrnmc, flag);
        }

        public static wcrmam LoadDocument(string path, wcrmcp mode, bool flag)
        {
            return LoadDocument(path, null, mode, null, flag);
        }

        public static wcrmam LoadDocument(string path, string name, bool flag)
        {
            return LoadDocument(path, name, wcrmcp.wcrnmc, null, flag);
        }

        public static wcrmam LoadDocument(Stream stream, wcrmcp mode, bool flag)
        {
            // The null fills the name argument, so this call goes to the stream overload that
            // takes a name, which then passes null settings.
            return LoadDocument(stream, null, mode, flag);
        }

        public static wcrmam LoadDocument(string path, wcrmcp mode, wcrmcw settings, bool flag)
        {
            return LoadDocument(path, null, mode, settings, flag);
        }

        public static wcrmam LoadDocument(string path, string name, wcrmcp mode, bool flag)
        {
            return LoadDocument(path, name, mode, null, flag);
        }

        public static wcrmam LoadDocument(Stream stream, wcrmcp mode, wcrmcw settings, bool flag)
        {
            return cnsuou(stream, null, mode, settings, flag);
        }

        public static wcrmam LoadDocument(Stream stream, string name, wcrmcp mode, bool flag)
        {
            return cnsuou(stream, name, mode, null, flag);
        }

        public static wcrmam LoadDocument(string path, string name, wcrmcp mode,
    wcrmcw settings, bool flag)
        {

            wcrmam docIn;
            Stream stream = null;
            try
            {
                // The file is opened read-only. If it is missing or unreadable, this line throws
                // before any loading, and the finally block has no stream to close.
                stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                docIn = cnsuou(stream, name, mode, settings, flag);
                if (docIn != null)
                {
                    // Only a non-null result gets csaqpe, set to the absolute form of path, so a
                    // relative path resolves against the current directory.
                    docIn.csaqpe = Path.GetFullPath(path);
                }
            }
            finally
            {
                if (stream != null)
                {
                    // This runs whether cnsuou returns or throws, so the file handle is released
                    // before any exception reaches the caller.
                    stream.Close();
                }
            }

            return docIn;
        }

        #endregion loadDocuments

        public static int DetectFromBytes(byte[] data)
        {
            return cnsuoj(data);
        }
    }
}
