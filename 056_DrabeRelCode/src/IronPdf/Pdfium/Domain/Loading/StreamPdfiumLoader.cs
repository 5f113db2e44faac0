/*
 * Loads a PDF into the native library by streaming bytes from a managed Stream, then gives access
 * to the document's form environment, metadata and top-level bookmarks. The constructor starts the
 * native library and Dispose shuts it down, so one instance brackets one library session.
 * LoadDocument must run first: it stores the native document handle that Dispose later closes, and
 * the other loaders work on the document objects passed to them. The native reader pulls bytes
 * through the GetBlockData callback, which seeks and reads the held stream on demand.
 */
using System;
using IronPdf.Pdfium;
using IronPdf.Pdfium.Domain.Exceptions;
using IronPdf.Pdfium.Domain.Helpers;
using IronPdf.Pdfium.Domain.Native;
using IronPdf.Pdfium.Domain.Native.Marshaling;
using IronPdf.Pdfium.Domain.Behavior;
using System.IO;

namespace IronPdf.Pdfium.Domain.Loading
{

    /// <summary>
    /// Owns the source stream and the native document handle, and releases both in Dispose.
    /// </summary>
    internal class StreamPdfiumLoader : IPdfiumLoader, IDisposable
    {
        private Stream stream;
        private string password;
        private IntPtr document;

        /// <summary>
        /// Keeping the callback delegate in a field keeps it reachable while native code may still
        /// call it; a delegate referenced only by a local could be collected during loading.
        /// </summary>
        private PdfiumDelegates.FPDF_GetBlockDelegate getBlockData;
        private System.Runtime.InteropServices.GCHandle infoGCHandle;

        public INativeBindingProvider Provider { get; set; } = new DefaultBindingProvider();
        public StreamPdfiumLoader(Stream stream, string password)
        {
            this.stream = stream;
            this.password = password;
            Provider.FPDF_InitLibrary();
        }
        /// <summary>
        /// Disposes the stream first, closes the document only if a valid handle was loaded, and
        /// then destroys the library to match the constructor's init call.
        /// </summary>
        public void Dispose()
        {
            stream?.Dispose();
            if (IntPtrHelper.ValidPointer(document))
            {
                Provider.FPDF_CloseDocument(document);
            }
            Provider.FPDF_DestroyLibrary();
            getBlockData = null;
        }
        /// <summary>
        /// Native read callback: copies size bytes starting at position into the native buffer, and
        /// returns false on any exception or short read so the native side sees a failed block.
        /// </summary>
        private bool GetBlockData(IntPtr param, uint position, IntPtr buffer, uint size)
        {
            byte[] rgBuffer = new byte[size];
            try
            {
                stream.Position = position;
                if (stream.Read(rgBuffer, 0, (int)size) != (long)size)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            // The copy runs only after a full read, so the native buffer is never filled from a
            // partly read array.
            System.Runtime.InteropServices.Marshal.Copy(rgBuffer, 0, buffer, (int)size);
            return true;
        }

        public Tuple<IntPtr, PdfAccessPermission> LoadDocument()
        {
            // The bound delegate is stored before the native call so the same reachable instance
            // is the one handed to native code.
            getBlockData = GetBlockData;
            document = Provider.FPDF_LoadCustomDocument((uint)stream.Length, password, getBlockData);
            if (!IntPtrHelper.ValidPointer(document))
            {
                // An invalid handle is turned into a managed exception built from the library's
                // last error code.
                throw ExceptionHelper.ToException(Provider.FPDF_GetLastError());
            }
            PdfAccessPermission documentPermissions = (PdfAccessPermission)Provider.FPDF_GetDocPermissions(document);
            return Tuple.Create(document, documentPermissions);
        }
        public IntPtr LoadFormEnvironment(INativeObject document)
        {
            if (!document.Handle.HasValue)
            {
                throw new IronPdfPdfiumException("Cannot load more than one form environment.", null);
            }
            FPDF_FORMFILLINFO info = new FPDF_FORMFILLINFO();
            infoGCHandle = System.Runtime.InteropServices.GCHandle.Alloc(info, System.Runtime.InteropServices.GCHandleType.Pinned);
            
            // Tries form-fill version 2 first and falls back to version 1 when initialization
            // returns an invalid pointer; if neither works, the last native error is thrown.
            int[] versionCandidates = new int[] { 2, 1 };
            IntPtr form = IntPtr.Zero;
            for (int i = 0; i < versionCandidates.Length; i++)
            {
                int version = versionCandidates[i];
                info.version = version;
                form = Provider.FPDFDOC_InitFormFillEnvironment(document.Handle.Value, info);
                if (IntPtrHelper.ValidPointer(form))
                {
                    break;
                }
            }
            if (!IntPtrHelper.ValidPointer(form))
            {
                throw ExceptionHelper.ToException(Provider.FPDF_GetLastError());
            }
            Provider.FPDF_SetFormFieldHighlightColor(form, FormFieldTypes.FPDF_FORMFIELD_UNKNOWN, 0xFFE4DD);
            Provider.FPDF_SetFormFieldHighlightAlpha(form, 100);
            // Document-level JavaScript and the open action run only after the highlight settings
            // are applied.
            Provider.FORM_DoDocumentJSAction(form);
            Provider.FORM_DoDocumentOpenAction(form);
            return form;
        }

        /// <summary>
        /// Fires the will-close document action before leaving the form environment, and frees the
        /// pinned info handle only if it is still allocated, so a repeated call does not fail on
        /// Free.
        /// </summary>
        public void UnloadFormEnvironment(IPdfiumDocument document)
        {
            if (document != null)
            {
                if (IntPtrHelper.ValidPointer(document.FormEnvironmentHandle))
                {
                    Provider.FORM_DoDocumentAAction(document.FormEnvironmentHandle.Value, FPDFDOC_AACTION.FPDFDOC_AACTION_WC);
                    Provider.FPDFDOC_ExitFormFillEnvironment(document.FormEnvironmentHandle.Value);
                    if (infoGCHandle.IsAllocated)
                    {
                        infoGCHandle.Free();
                    }
                }
            }
        }

        public TValue LoadMetadata<TValue>(IPdfiumDocument document, string metaKey)
        {
            byte[] buffer;
            string value;
            // A first call with an empty buffer returns the needed size in bytes, including a
            // two-byte UTF-16 terminator, so a result of 2 or less means no value and default is
            // returned.
            var length = Provider.FPDF_GetMetaText(document.Handle.Value, metaKey, new byte[0], 0);
            if (length <= 2)
            {
                return default;
            }
            buffer = new byte[length];
            Provider.FPDF_GetMetaText(document.Handle.Value, metaKey, buffer, buffer.Length);
            // Decodes UTF-16LE and drops the terminator; a two-character value gives length 6, and
            // 4 bytes are decoded.
            value = System.Text.Encoding.Unicode.GetString(buffer, 0, (int)length - 2);
            value = FormatValueIfPdfDateTimeFormat(value);
            // The converter for TValue parses the text, so a normalized date string can become a
            // DateTime.
            return (TValue)System.ComponentModel.TypeDescriptor.GetConverter(typeof(TValue)).ConvertFromString(value);
        }
        /// <summary>
        /// Rewrites a PDF date such as D:YYYYMMDDHHmmSS+HH'mm' into YYYY-MM-DD HH:mm:SS+HH:mm so
        /// standard parsers accept it; input that does not match is returned unchanged.
        /// </summary>
        private string FormatValueIfPdfDateTimeFormat(string value)
        {
            var match = new System.Text.RegularExpressions.Regex(@"^D:(\d{4})(\d{2})(\d{2})(\d{2})(\d{2})(\d{2})([-+Z])?(\d*)?'?(\d*)?'?$").Match(value);
            if (match.Success)
            {
                var year = match.Groups[1].Value;
                var month = match.Groups[2].Value;
                var day = match.Groups[3].Value;
                var hour = match.Groups[4].Value;
                var minute = match.Groups[5].Value;
                var second = match.Groups[6].Value;
                var sign = match.Groups[7]?.Value;
                var timeZone = string.Concat(sign, match.Groups[8]?.Value, ":", match.Groups[9]?.Value);
                var normalized = year + "-" + month + "-" + day + " " + hour + ":" + minute + ":" + second;
                // Without a sign no offset is appended, and Z becomes +00:00.
                if (!string.IsNullOrEmpty(sign))
                {
                    if (sign == "Z")
                    {
                        normalized += "+00:00";
                    }
                    else
                    {
                        normalized += timeZone;
                    }
                }
                return normalized;
            }
            return value;
        }

        /// <summary>
        /// Returns only top-level bookmarks: the first child of the root (zero pointer) and then
        /// its siblings until a zero handle; a document without bookmarks gives an empty list.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IPdfiumBookmark> LoadBookmarks(IPdfiumDocument document)
        {
            var result = new System.Collections.Generic.List<IPdfiumBookmark>();
            var bookmark = Provider.FPDF_BookmarkGetFirstChild(document.Handle.Value, new IntPtr(0));
            if (bookmark == IntPtr.Zero) return result;
            result.Add(new PdfiumBookmark(bookmark));
            while ((bookmark = Provider.FPDF_BookmarkGetNextSibling(document.Handle.Value, bookmark)) != IntPtr.Zero)
            {
                result.Add(new PdfiumBookmark(bookmark));
            }
            return result;
        }
    }
}
