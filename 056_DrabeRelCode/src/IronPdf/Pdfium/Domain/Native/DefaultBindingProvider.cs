/*
 * Loads the native Pdfium module once per process and exposes its exported functions as instance
 * methods that satisfy INativeBindingProvider. Initialize must run first: it asks the deployment
 * engine for a PdfiumDeployment and keeps that deployment's library in a static field shared by
 * every instance. Each binding method then looks up a delegate whose type name matches the native
 * export, invokes it with the caller's arguments, and returns the native result unchanged. All
 * lookups and invocations run inside one lock, so no two native calls made through this class
 * overlap.
 */
using System;
using IronPdf.Pdfium.Domain.Native.Marshaling;

namespace IronPdf.Pdfium.Domain.Native
{
    /// <summary>
    /// Holds no per-instance state, so any number of instances route through the same static
    /// library and the same lock.
    /// </summary>
    internal class DefaultBindingProvider : INativeBindingProvider
    {
        /// <summary>
        /// The process id is interned so that every use of this text resolves to the single string
        /// instance in the runtime's intern pool, which lets all methods lock on one shared monitor
        /// object.
        /// </summary>
        private static readonly string LockOverAppDomains =
            string.Intern(System.Diagnostics.Process.GetCurrentProcess().Id.ToString());

        /// <summary>
        /// Null until a deployment supplies a library; once set, it is reused until the native side
        /// reports it closed.
        /// </summary>
        private static NativeLibraryLoader.NativeLibrary? library;

        /// <summary>
        ///     Loads the native module.
        /// </summary>
        /// <param name="deploymentPath">The path the native module is deployed to.</param>
        /// <exception cref="ArgumentNullException">deploymentPath.</exception>
        public static void Initialize(string? deploymentPath)
        {
            // A missing path is rejected before any deployment work starts, so the static library
            // stays as it was.
            if (deploymentPath == null)
            {
                throw new ArgumentNullException(nameof(deploymentPath));
            }

            LoadNativeLibrary(deploymentPath);
        }

        /// <summary>
        /// Can be called repeatedly: later calls only redeploy when no open library is present.
        /// </summary>
        private static void LoadNativeLibrary(string path)
        {
            // The property pattern matches only a non-null library whose IsClosed is false; a null
            // or closed library falls through to a fresh deployment.
            if (library is { IsClosed: false })
            {
                return;
            }

            // downloadMissing: true lets the deployment engine fetch missing native files into the
            // given path. The `as` cast yields null when the returned deployment is not a
            // PdfiumDeployment.
            var deployment = IronSoftware.Deployment.DeploymentEngine.Deploy<PdfiumDeployment>(path,downloadMissing:true) as PdfiumDeployment;

            // If deployment or its Library is null, library becomes null, and later binding calls
            // will fail when they dereference it.
            library = deployment?.Library;
        }


        /// <summary>
        /// Precondition: Initialize has completed with a non-null library. The delegate type's
        /// simple name is the export looked up, so each PdfiumDelegates type must be named exactly
        /// like its native function.
        /// </summary>
        private static T LoadFunction<T>()
            where T : Delegate
        {
            // The function is resolved again on every call; nothing here caches the delegate
            // between calls.
            return library!.LoadFunction<T>(typeof(T).Name);
        }

        public int FPDFAnnot_GetSubtype(IntPtr annotation)
        {
            // Lookup and invocation both happen inside the lock, so each native call finishes
            // before the next one through this class begins.
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFAnnot_GetSubtype>().Invoke(annotation);
            }
        }

        public IntPtr FPDFPage_GetAnnot(IntPtr page, int index)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPage_GetAnnot>().Invoke(page, index);
            }
        }

        public int FPDFPage_GetAnnotCount(IntPtr page)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPage_GetAnnotCount>().Invoke(page);
            }
        }

        public int FPDFPage_CountObjects(IntPtr page)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPage_CountObjects>().Invoke(page);
            }
        }

        /// <summary>
        /// The caller's getBlockData callback is how the native side pulls file bytes; fileLength
        /// tells it how many bytes exist in total.
        /// </summary>
        public IntPtr FPDF_LoadCustomDocument(uint fileLength, string password,
            PdfiumDelegates.FPDF_GetBlockDelegate getBlockData)
        {
            // The access structure is built before taking the lock because it touches no shared
            // state.
            var file = new FPDF_FILEACCESS { m_FileLen = fileLength, m_GetBlock = getBlockData };

            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_LoadCustomDocument>().Invoke(file, password);
            }
        }

        public IntPtr FPDF_StructTree_GetForPage(IntPtr page)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_StructTree_GetForPage>().Invoke(page);
            }
        }

        public void FPDF_CloseDocument(IntPtr document)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDF_CloseDocument>().Invoke(document);
            }
        }

        public FPDF_ERR FPDF_GetLastError()
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_GetLastError>().Invoke();
            }
        }

        public int FPDFAnnot_GetFormFieldType(IntPtr form, IntPtr annotation)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFAnnot_GetFormFieldType>().Invoke(form, annotation);
            }
        }

        public IntPtr FPDFPage_GetObject(IntPtr page, int index)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPage_GetObject>().Invoke(page, index);
            }
        }

        public int FPDFPageObj_GetType(IntPtr pageObject)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPageObj_GetType>().Invoke(pageObject);
            }
        }

        public int FPDF_GetPageCount(IntPtr document)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_GetPageCount>().Invoke(document);
            }
        }

        public int FPDF_GetFormType(IntPtr document)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_GetFormType>().Invoke(document);
            }
        }

        /// <summary>
        /// Goes through the same lookup path as every other binding, so Initialize must already
        /// have set the library before this native setup call.
        /// </summary>
        public void FPDF_InitLibrary()
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDF_InitLibrary>().Invoke();
            }
        }

        public void FPDF_DestroyLibrary()
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDF_DestroyLibrary>().Invoke();
            }
        }

        public IntPtr FPDFDOC_InitFormFillEnvironment(IntPtr document, FPDF_FORMFILLINFO formInfo)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFDOC_InitFormFillEnvironment>().Invoke(document, formInfo);
            }
        }

        /// <summary>
        /// The managed enum is converted to its underlying int because the native delegate takes a
        /// plain integer field type.
        /// </summary>
        public void FPDF_SetFormFieldHighlightColor(IntPtr form, FormFieldTypes fieldType, uint color)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDF_SetFormFieldHighlightColor>().Invoke(form, (int)fieldType, color);
            }
        }

        public void FPDF_SetFormFieldHighlightAlpha(IntPtr form, byte alpha)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDF_SetFormFieldHighlightAlpha>().Invoke(form, alpha);
            }
        }

        public void FORM_DoDocumentJSAction(IntPtr form)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FORM_DoDocumentJSAction>().Invoke(form);
            }
        }

        public void FORM_DoDocumentOpenAction(IntPtr form)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FORM_DoDocumentOpenAction>().Invoke(form);
            }
        }

        public void FORM_DoDocumentAAction(IntPtr form, FPDFDOC_AACTION action)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FORM_DoDocumentAAction>().Invoke(form, action);
            }
        }

        public void FPDFDOC_ExitFormFillEnvironment(IntPtr form)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDFDOC_ExitFormFillEnvironment>().Invoke(form);
            }
        }

        public int FPDFAnnot_GetFormControlCount(IntPtr form, IntPtr annotation)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFAnnot_GetFormControlCount>().Invoke(form, annotation);
            }
        }

        public IntPtr FPDF_LoadPage(IntPtr document, int index)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_LoadPage>().Invoke(document, index);
            }
        }

        public void FPDF_ClosePage(IntPtr page)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDF_ClosePage>().Invoke(page);
            }
        }

        public IntPtr FPDFText_LoadPage(IntPtr page)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFText_LoadPage>().Invoke(page);
            }
        }

        public void FPDFText_ClosePage(IntPtr textPageHandle)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDFText_ClosePage>().Invoke(textPageHandle);
            }
        }

        /// <summary>
        /// Returns whatever count the native function reports; the buffer must be allocated by the
        /// caller with room for length units.
        /// </summary>
        public int FPDFText_GetText(IntPtr textPageHandle, int startIndex, byte[] buffer, uint length)
        {
            lock (LockOverAppDomains)
            {
                // The delegate's parameter order differs from this method's: length comes before
                // buffer, so the arguments are swapped here.
                return LoadFunction<PdfiumDelegates.FPDFText_GetText>().Invoke(textPageHandle, startIndex, length, buffer);
            }
        }

        public int FPDFAnnot_GetStringValue(IntPtr annotation, string key, byte[] buffer, uint length)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFAnnot_GetStringValue>().Invoke(annotation, key, buffer, length);
            }
        }

        public bool FPDFAnnot_SetStringValue(IntPtr annotation, string key, string value)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFAnnot_SetStringValue>().Invoke(annotation, key, value);
            }
        }

        public int FPDFText_CountChars(IntPtr textPageHandle)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFText_CountChars>().Invoke(textPageHandle);
            }
        }

        /// <summary>
        /// length is an int on this interface but the native delegate expects uint.
        /// </summary>
        public uint FPDF_GetMetaText(IntPtr document, string metaKey, byte[] buffer, int length)
        {
            lock (LockOverAppDomains)
            {
                // The cast is unchecked by default, so a negative length such as -1 would arrive
                // as 4294967295.
                return LoadFunction<PdfiumDelegates.FPDF_GetMetaText>().Invoke(document, metaKey, buffer, (uint)length);
            }
        }

        public uint FPDF_GetDocPermissions(IntPtr document)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_GetDocPermissions>().Invoke(document);
            }
        }

        /// <summary>
        /// Any object is accepted as the value; its ToString result is what is written, e.g. the
        /// integer 5 becomes the text "5".
        /// </summary>
        public uint FPDF_SetMetaText(IntPtr document, string metaKey, object value)
        {
            lock (LockOverAppDomains)
            {
                // ToString is called on value directly, so a null value throws before the native
                // call.
                return LoadFunction<PdfiumDelegates.FPDF_SetMetaText>().Invoke(document, metaKey, value.ToString());
            }
        }

        /// <summary>
        /// The caller's saveBlockData callback receives the written bytes block by block.
        /// </summary>
        public bool FPDF_SaveAsCopy(IntPtr document, FPDF_SAVE_FLAGS flags,
            PdfiumDelegates.FPDF_SaveBlockDelegate saveBlockData)
        {
            // The write structure carries version 1 alongside the callback; it is assembled
            // outside the lock because it is local.
            var fileWrite = new FPDF_FILEWRITE { version = 1, WriteBlock = saveBlockData };

            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_SaveAsCopy>().Invoke(document, fileWrite, flags);
            }
        }

        /// <summary>
        /// Returns IntPtr.Zero without touching the native library or the lock, so it works even
        /// before Initialize.
        /// </summary>
        public IntPtr FPDF_BookmarkGetFirstChild(IntPtr document, IntPtr bookmark)
        {
            return IntPtr.Zero;
        }

        public IntPtr FPDFBitmap_CreateEx(int width, int height, int format, IntPtr data, int stride)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFBitmap_CreateEx>().Invoke(width, height, format, data, stride);
            }
        }

        /// <summary>
        /// background is the fill color as a signed int; the native function takes it as an
        /// unsigned 32-bit value.
        /// </summary>
        public void FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, int background)
        {
            lock (LockOverAppDomains)
            {
                // The int-to-uint cast keeps the bit pattern, so -1 becomes 4294967295
                // (0xFFFFFFFF).
                LoadFunction<PdfiumDelegates.FPDFBitmap_FillRect>()
                    .Invoke(bitmap, left, top, width, height, (uint)background);
            }
        }

        /// <summary>
        /// flags are forwarded as the FPDF enum and rotate as a plain int; both pass straight to
        /// the native renderer.
        /// </summary>
        public void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int x, int y, int width, int height, int rotate,
            FPDF flags)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDF_RenderPageBitmap>()
                    .Invoke(bitmap, page, x, y, width, height, rotate, flags);
            }
        }

        public void FPDFBitmap_Destroy(IntPtr bitmap)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDFBitmap_Destroy>().Invoke(bitmap);
            }
        }

        /// <summary>
        /// The out parameters are assigned by the native call through the delegate; the bool result
        /// reports whether that lookup succeeded.
        /// </summary>
        public bool FPDF_GetPageSizeByIndex(IntPtr document, int pageIndex, out double width, out double height)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDF_GetPageSizeByIndex>().Invoke(document, pageIndex, out width,
                    out height);
            }
        }

        /// <summary>
        /// The subtype enum is passed as is, and the returned handle is whatever the native side
        /// allocates for the new annotation.
        /// </summary>
        public IntPtr FPDFPage_CreateAnnot(IntPtr page, FPDF_ANNOTATION_SUBTYPE annotationType)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPage_CreateAnnot>().Invoke(page, annotationType);
            }
        }

        public IntPtr FPDFPageObj_NewImageObj(IntPtr document)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPageObj_NewImageObj>().Invoke(document);
            }
        }

        public bool FPDFAnnot_AppendObject(IntPtr annotation, IntPtr @object)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFAnnot_AppendObject>().Invoke(annotation, @object);
            }
        }

        public void FPDFPage_CloseAnnot(IntPtr annotation)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDFPage_CloseAnnot>().Invoke(annotation);
            }
        }

        /// <summary>
        /// font is passed as a managed string and fontSize as a float; the returned handle is used
        /// by FPDFText_SetText and FPDFPage_InsertObject.
        /// </summary>
        public IntPtr FPDFPageObj_NewTextObj(IntPtr document, string font, float fontSize)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPageObj_NewTextObj>().Invoke(document, font, fontSize);
            }
        }

        public bool FPDFText_SetText(IntPtr textObject, string text)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFText_SetText>().Invoke(textObject, text);
            }
        }

        /// <summary>
        /// Inserting an object changes page content only in memory; FPDFPage_GenerateContent is the
        /// binding that asks the native side to rebuild the page content.
        /// </summary>
        public void FPDFPage_InsertObject(IntPtr page, IntPtr @object)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDFPage_InsertObject>().Invoke(page, @object);
            }
        }

        public bool FPDFPage_GenerateContent(IntPtr page)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPage_GenerateContent>().Invoke(page);
            }
        }

        /// <summary>
        /// The rectangle is passed by value in the FS_RECTF layout expected by the native delegate.
        /// </summary>
        public bool FPDFAnnot_SetRect(IntPtr annotation, FS_RECTF rectangle)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFAnnot_SetRect>().Invoke(annotation, rectangle);
            }
        }

        public bool FPDFAnnot_GetRect(IntPtr annotation, FS_RECTF rectangle)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFAnnot_GetRect>().Invoke(annotation, rectangle);
            }
        }

        /// <summary>
        /// The six values a through f are forwarded in order as one transform matrix for the page
        /// object.
        /// </summary>
        public void FPDFPageObj_Transform(IntPtr @object, double a, double b, double c, double d, double e, double f)
        {
            lock (LockOverAppDomains)
            {
                LoadFunction<PdfiumDelegates.FPDFPageObj_Transform>().Invoke(@object, a, b, c, d, e, f);
            }
        }

        /// <summary>
        /// Stroke color components are passed as uint, unlike the fill color binding below, which
        /// takes bytes.
        /// </summary>
        public bool FPDFPageObj_SetStrokeColor(IntPtr @object, uint r, uint g, uint b, uint a)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPageObj_SetStrokeColor>().Invoke(@object, r, g, b, a);
            }
        }

        /// <summary>
        /// Each color channel here is a byte, so values are limited to 0 through 255 before
        /// reaching the native call.
        /// </summary>
        public bool FPDFPageObj_SetFillColor(IntPtr @object, byte r, byte g, byte b, byte a)
        {
            lock (LockOverAppDomains)
            {
                return LoadFunction<PdfiumDelegates.FPDFPageObj_SetFillColor>().Invoke(@object, r, g, b, a);
            }
        }
    }
}
