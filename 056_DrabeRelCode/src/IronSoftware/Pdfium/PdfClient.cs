using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using IronSoftware.Deployment;
using IronSoftware.Shared;
using Iron.BarCode.Extensions;
using IronPdf;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Color = IronSoftware.Drawing.Color;
using Image = SixLabors.ImageSharp.Image;
using PointF = IronSoftware.Drawing.PointF;
using Rectangle = IronSoftware.Drawing.Rectangle;
using RectangleF = IronSoftware.Drawing.RectangleF;

namespace IronSoftware.Pdfium
{
	/// <summary>
	/// Static fields of a generic class exist once per closed type, so each deployment type T has
	/// its own lock, initialization flag and log delegate. The native job and document collections
	/// are shared across types through `SharedNativeResourceFactory`, which is why initialization
	/// looks them up by key before creating them.
	/// </summary>
	internal abstract class PdfClient<T> : IDisposable, IPdfClient where T : PdfiumDeploymentBase
	{
		readonly bool _disposed;

		// see https://pdfium.googlesource.com/pdfium/+/refs/heads/master/public/fpdf_formfill.h#961
		private const int MaxFormFontNameLength = 63;
		/// <summary>
		/// Upper bound checked by `ValidateFormFontData`: 50 * 1024 * 1024 = 52,428,800 bytes; a
		/// font array one byte longer is rejected before it reaches the native form font call.
		/// </summary>
		private const int MaxFormFontDataBytes = 50 * 1024 * 1024; // 50 MB
		/// <summary>
		/// Lower bound checked before the four-byte signature probe in `ValidateFormFontData`, so
		/// indexes 0 to 3 are in range whenever the probe runs.
		/// </summary>
		private const int MinFormFontDataBytes = 12; // header + table directory minimum

		/// <summary>
		/// Shared by `GetBytes` and `ThrowIfDocumentAlreadyHasNewSignature`, so both ways of
		/// reaching a second signature in one save report the same text.
		/// </summary>
		private const string MultiSignatureNotSupportedMessage = "Applying more than one digital signature " +
			"to a single document save is not supported: only the last signature would verify, because each " +
			"signature covers the other signatures' contents. Sign and save one field per incremental " +
			"revision instead (sign a field, save, reopen the saved bytes, then sign the next).";

		#region Annotations

		/// <summary>
		/// Adds a URI link annotation on one page. A null rectangle falls back to a 100 by 20 box
		/// at the page origin, and a null color sends a null native struct. Only a negative native
		/// result counts as failure; the value is not returned.
		/// </summary>
		public void AddLinkAnnotation(IDocumentId id, string name, string url, int pageIndex, Rectangle rectangle = null,
			Color color = null, bool hidden = false, bool showBorder = false)
		{
			// The conversion runs only when a rectangle was supplied; the null-coalescing
			// assignment below then fills in the default box.
			var systemRect = rectangle != null ? rectangle.ToPdfiumRectangle() : null;
			
			systemRect ??= new PdfiumRectangle(0, 0, 100, 20);

			// A `using` declaration accepts a null value and simply skips disposal, so the native
			// color struct is released only when a color was given.
			using var col = color != null ? color.ToNativeStruct() : null;

			// The native call returns a status; only its sign is inspected, and a negative value
			// leads to the exception below.
			int mydir = PdfiumInterop.AddLinkAnnotation(id.NativeId, pageIndex, name, url, systemRect, col, hidden, showBorder);
			if (mydir < 0)
			{
				RetrieveNativeErrorAndThrow("Error while adding link annotation");
			}			
		}

		/// <summary>
		/// Adds a link that jumps to a position inside the same document and returns the
		/// non-negative native result. Destination coordinates and zoom are passed through
		/// unchecked; only the destination type is validated here.
		/// </summary>
		public int AddInternalLinkAnnotation(IDocumentId id, string name, int destPageIndex, int destType, int destLeft, int destRight,
			int destTop, int destBottom, int destZoom, int pageIndex, Rectangle rectangle = null, Color color = null, bool hidden = false,
			bool showBorder = false)
		{
			// `Enum.IsDefined` accepts only integers that match a declared `BookmarkDestinations`
			// member, so an undeclared value throws before any native work is done.
			if (!Enum.IsDefined(typeof(BookmarkDestinations), destType))
			{
				throw new InvalidArgumentException($"Invalid destination type '{destType}'. Must be a valid BookmarkDestinations enum value (0-7).");
			}

			// Same rectangle defaulting as `AddLinkAnnotation`: with no rectangle, the link covers
			// a 100 by 20 box at the origin.
			var systemRect = rectangle != null ? rectangle.ToPdfiumRectangle() : null;
			
			systemRect ??= new PdfiumRectangle(0, 0, 100, 20);

			using var col = color != null ? color.ToNativeStruct() : null;

			// `destType` is sent as its raw integer after the check above; a negative result is
			// turned into a `NativeException`.
			var res = PdfiumInterop.AddInternalLinkAnnotation(id.NativeId, pageIndex, name, destPageIndex, destType, destLeft, destRight,
				destTop, destBottom, destZoom, systemRect, col, hidden, showBorder);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow("Error while adding internal link annotation");
			}

			return res;
		}

		/// <summary>
		/// Appends a page of the given size and returns the non-negative native result. Width and
		/// height are not range-checked on the managed side, unlike `OpenEmptyDocument`.
		/// </summary>
		public int AddPage(IDocumentId id, double width, double height)
		{
			var res = PdfiumInterop.AddPage(id.NativeId, width, height);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while adding new page to document");
			}

			return res;
		}

		/// <summary>
		/// Validates the document id and page index, then creates a text annotation. The annotation
		/// object is updated in place: its `Index` is derived from the native result so later edit
		/// and remove calls can address it.
		/// </summary>
		public int AddTextAnnotation(IDocumentId id, PdfAnnotation annot)
		{
			if (!id.IsValid)
			{
				throw new InvalidArgumentException("Invalid document ID when adding new text annotation");
			}

			if (annot.PageIndex < 0)
			{
				throw new InvalidArgumentException("Invalid page index when adding new text annotation");
			}

			// `Rectangle` is converted without a null check, so the annotation must carry a
			// rectangle; the converted struct is disposed when the method exits.
			using var rect = annot.Rectangle.ToPdfiumRectangle();
			// A missing background color is allowed here and sent as a null struct; otherwise the
			// four RGBA components are copied into a native color.
			using var color = annot.BackgroundColor == null
				? null
				: new PdfiumColor(annot.BackgroundColor.R, annot.BackgroundColor.G, annot.BackgroundColor.B,
					annot.BackgroundColor.A);

			// The native call receives name, content, rectangle, optional color and flags; the
			// trailing constant argument is passed unchanged.
			var res = PdfiumInterop.AddTextAnnotation(id.NativeId, annot.PageIndex, annot.Name, annot.Content, rect,
				color, annot.Flags, 0);

			if (res < 0)
			{
				RetrieveNativeErrorAndThrow("Error while adding text annotation");
			}

			// The native result is stored back as `res - 1`. For example, a return of 3 sets
			// `Index` to 2, the value `EditTextAnnotation` and `RemoveAnnotation` later pass as
			// the annotation index.
			annot.Index = res - 1;
			return res;
		}

		/// <summary>
		/// Adds a path object to a page by converting the managed path into its native
		/// representation first; a negative native result throws.
		/// </summary>
		public void DrawPath(IDocumentId id, int page_index, IDocumentPathObject path)
		{
			PdfiumPathObj native_path = new PdfiumPathObj(path);
			
			int result = PdfiumInterop.DrawPath(id.NativeId, page_index, native_path);
			
			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while drawing path object");
			}
		}

		/// <summary>
		/// Rewrites an existing text annotation identified by page and `Index`. Unlike
		/// `AddTextAnnotation`, `BackgroundColor` is read directly here, so a null color fails with
		/// a `NullReferenceException` before the native call.
		/// </summary>
		public void EditTextAnnotation(IDocumentId id, PdfAnnotation annot)
		{
			if (!id.IsValid)
			{
				throw new InvalidArgumentException("Invalid document identifier for annotation editing");
			}

			if (annot.PageIndex < 0)
			{
				throw new InvalidArgumentException("Invalid page index for annotation editing");
			}

			// A negative index means the annotation was never placed through `AddTextAnnotation`
			// or fetched with an index, so it is rejected before native code sees it.
			if (annot.Index < 0)
			{
				throw new InvalidArgumentException("Invalid annotation index for annotation editing");
			}

			using var rect = annot.Rectangle.ToPdfiumRectangle();
			using var color =
				new PdfiumColor(annot.BackgroundColor.R, annot.BackgroundColor.G, annot.BackgroundColor.B,
					annot.BackgroundColor.A);

			var res = PdfiumInterop.EditTextAnnotation(id.NativeId, annot.PageIndex, annot.Index, annot.Name,
				annot.Content, rect, color, annot.Flags);

			if (res < 0)
			{
				// The message reports `annot.PdfId` rather than the `id` argument, so it shows the
				// id the annotation object carries.
				RetrieveNativeErrorAndThrow(
					$"Error while editing annotation {annot.Index} on page {annot.PageIndex} for document {annot.PdfId.NativeId}");
			}
		}
		
		/// <summary>
		/// Reads one text annotation and builds a `TextAnnotation` from native buffers. Each string
		/// buffer is copied and freed only when its length is positive. Rectangle and color
		/// pointers are converted and freed only when non-null, so absent parts come back as an
		/// empty string, an empty rectangle or a null color.
		/// </summary>
		public PdfAnnotation GetTextAnnotation(IDocumentId id, int pageIndex, int annotationIndex)
		{
			// The count is checked only for a negative error code; `annotationIndex` is not
			// compared to it, so range checking is left to the native `GetAnnotation`.
			int numAnnotations = PdfiumInterop.GetAnnotationCount(id.NativeId, pageIndex);
			
			if (numAnnotations < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while annotation count for document {id.NativeId}");
			}
			
			// The native side fills pointers for name and content with their lengths, plus
			// separate pointers to a rectangle struct and a color struct, and a hidden flag.
			var res = PdfiumInterop.GetAnnotation(id.NativeId, pageIndex, annotationIndex, out nint name, out int nameLength, out nint content, out int contentLength,out nint rect, out nint color, out bool isHidden);
			PdfAnnotation annotation = null;
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving annotation {annotationIndex} in page {pageIndex} from document {id.NativeId}");
			}
			else
			{
				// Defaults used when the native side returns nothing for a part: empty name and
				// content, a default rectangle and no color.
				string tmpName = "";
				string tmpContent = "";
				var tmpRect = new IronSoftware.Drawing.Rectangle();
				Color tmpColor = null;
				
				if (nameLength > 0)
				{
					tmpName = StringMarshaler.PointerToString(name, nameLength);
					PdfiumInterop.FreeBytes(name);
				}
				
				if (contentLength > 0)
				{
					tmpContent = StringMarshaler.PointerToString(content, contentLength);
					PdfiumInterop.FreeBytes(content);
				}

				// The second argument 0 marks a single struct rather than an array, matching the
				// `is_array` flag that the public `FreeBytes` wrapper maps to 1 or 0.
				if (rect != IntPtr.Zero)
				{
					tmpRect = PdfiumRectangle.FromNativeStruct(rect);
					PdfiumInterop.FreeBytes(rect, 0);
				}

				if (color != IntPtr.Zero)
				{
					tmpColor = PdfiumColor.FromNativeStruct(color);
					PdfiumInterop.FreeBytes(color, 0);
				}
				
				// A fresh `DocumentId` is built around the same native id, so the returned
				// annotation refers to the same open document.
				annotation = new TextAnnotation(new DocumentId(id.NativeId), pageIndex, annotationIndex, tmpName, tmpContent,
					                         tmpRect, tmpColor, isHidden);
			}

			return annotation;
		}

		/// <summary>
		/// Returns the annotation count for the page whose index is passed as `index`; a negative
		/// native result throws.
		/// </summary>
		public int GetAnnotationCount(IDocumentId id, int index)
		{
			int res = PdfiumInterop.GetAnnotationCount(id.NativeId, index);

			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while annotation count for document {id.NativeId}");
			}

			return res;
		}

		/// <summary>
		/// Reads every annotation on a page as one contiguous native array of `CPdfiumAnnot`
		/// structs. Each element is converted by offset, and the `finally` block frees the array
		/// whether conversion succeeds or throws.
		/// </summary>
		public List<PdfiumAnnotation> GetAnnotations(IDocumentId id, int pageIndex)
		{
			int res = PdfiumInterop.GetAnnotations(id.NativeId, pageIndex, out IntPtr annots);

			try
			{
				// The throw happens inside the `try`, so the `finally` below still frees any
				// pointer the native call returned with the error.
				if (res < 0)
					RetrieveNativeErrorAndThrow($"Error while retrieving annotations for document {id.NativeId} page {pageIndex}");

				// `res` is non-negative here because a negative value already threw, so the list
				// capacity is valid.
				var ret = new List<PdfiumAnnotation>(res);
				
				for (int i = 0; i < res; i++)
				{
					// Elements are addressed by byte offset: if `CPdfiumAnnot` is S bytes long,
					// element 2 starts at `annots + 2 * S`. The arithmetic is done in 64 bits to
					// avoid pointer truncation.
					var currPtr = new IntPtr(annots.ToInt64() + i * Marshal.SizeOf<CPdfiumAnnot>());
					ret.Add(PdfiumAnnotation.FromNativeStruct(currPtr));
				}

				return ret;
			}
			finally	// clean up in case of exception
			{
				if (annots != IntPtr.Zero)
				{
					// Freed as an array (flag 1), unlike the single structs freed with flag 0
					// elsewhere.
					PdfiumInterop.FreeStruct(out annots, 1);
				}
			}
		}

		/// <summary>
		/// Removes one annotation after checking that the id is valid and both indexes are
		/// non-negative, and returns the native result. Indexes of later annotations on the page
		/// are whatever the native side assigns after removal.
		/// </summary>
		public int RemoveAnnotation(IDocumentId id, int pageIndex, int annotIndex)
		{
			if (!id.IsValid)
			{
				throw new InvalidArgumentException("Invalid document identifier for annotation removal");
			}

			if (pageIndex < 0)
			{
				throw new InvalidArgumentException("Invalid page index for annotation removal");
			}

			if (annotIndex < 0)
			{
				throw new InvalidArgumentException("Invalid annotation index for annotation removal");
			}

			var res = PdfiumInterop.RemoveAnnotation(id.NativeId, pageIndex, annotIndex);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow(
					$"Error while removing annotation {annotIndex} on page {pageIndex} for document {id.NativeId}");
			}

			return res;
		}

		#endregion

		#region Attachments

		/// <summary>
		/// Creates an empty named attachment and returns the non-negative native result; its
		/// content is set separately through `SetAttachmentData`.
		/// </summary>
		public int AddAttachment(IDocumentId id, string name)
		{
			var res = PdfiumInterop.AddAttachment(id.NativeId, name);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while adding new attachment '{name}'");
			}

			return res;
		}

		/// <summary>
		/// Returns the number of embedded attachments; a negative native count throws.
		/// </summary>
		public int GetAttachmentCount(IDocumentId id)
		{
			var res = PdfiumInterop.GetAttachmentCount(id.NativeId);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while attachment count for document {id.NativeId}");
			}

			return res;
		}

		/// <summary>
		/// Copies an attachment's bytes into a managed array and then frees the native buffer. A
		/// zero length gives an empty array, because `Marshal.Copy` of zero bytes copies nothing.
		/// </summary>
		public byte[] GetAttachmentData(IDocumentId id, int index)
		{
			var length = PdfiumInterop.GetAttachmentData(id.NativeId, index, out var data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving data for attachment {index}");
			}

			// The length is non-negative at this point because a negative value already threw.
			var ret = new byte[length];

			Marshal.Copy(data, ret, 0, length);
			PdfiumInterop.FreeBytes(data);

			return ret;
		}

		/// <summary>
		/// Converts the attachment name buffer of `length` bytes through `StringMarshaler` and
		/// frees it afterwards.
		/// </summary>
		public string GetAttachmentName(IDocumentId id, int index)
		{
			var length = PdfiumInterop.GetAttachmentName(id.NativeId, index, out var data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving name for attachment {index}");
			}

			var ret = StringMarshaler.PointerToString(data, length);
			PdfiumInterop.FreeBytes(data);

			return ret;
		}

		/// <summary>
		/// Removes the attachment at `index`; a negative native result throws.
		/// </summary>
		public void RemoveAttachment(IDocumentId id, int index)
		{
			var res = PdfiumInterop.RemoveAttachment(id.NativeId, index);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while removing attachment {index}");
			}
		}

		/// <summary>
		/// Passes the span's memory to native code without copying it on the managed side. The
		/// method returns the `index` it was given, not the native result, which is checked only
		/// for errors.
		/// </summary>
		public int SetAttachmentData(IDocumentId id, int index, ReadOnlySpan<byte> bytes)
		{
			int res = -1;

			unsafe
			{
				// `fixed` pins the span's memory only until the block ends. The native call must
				// finish using or copying the bytes before the block exits, because the buffer can
				// move afterwards.
				fixed (byte* ptr = &MemoryMarshal.GetReference(bytes))
				{
					var byte_ptr = new IntPtr(ptr);

					res = PdfiumInterop.SetAttachmentData(id.NativeId, index, byte_ptr, bytes.Length);
				}
			}

			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while setting {bytes.Length} bytes to attachment {index}");
			}

			return index;
		}

		#endregion

		#region Bookmarks

		/// <summary>
		/// Adds an outline entry. The bookmark's place in the tree is given by its `Hierarchy`
		/// string, and a following sibling by `Before?.Hierarchy`. A null `Uri` or a missing
		/// `Before` is sent as an empty string, and the destination type enum is cast to its
		/// integer value.
		/// </summary>
		public void AddBookmark(IDocumentId id, PdfBookmark bookmark)
		{
			var res = PdfiumInterop.AddBookmark(id.NativeId, bookmark.Title, bookmark.Uri ?? "",
				bookmark.Hierarchy, bookmark.Before?.Hierarchy ?? "", bookmark.IsCollapsed, bookmark.PageIndex, (int)bookmark.DestType,
				bookmark.DestLeft, bookmark.DestRight, bookmark.DestTop, bookmark.DestBottom, bookmark.DestZoom);

			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while adding bookmark '{bookmark.Title}' to page {bookmark.PageIndex} in document {id.NativeId}");
			}
		}

		/// <summary>
		/// Enumerates bookmarks by index from 0 up to the native count and copies five strings per
		/// entry. Each string is freed only when its length is positive, and entries with no data
		/// get empty strings. A negative count or a failure on any entry throws, and entries
		/// already collected are discarded.
		/// </summary>
		public List<BookmarkInfo> GetBookmarks(IDocumentId id)
		{
			var res = PdfiumInterop.GetBookmarkCount(id.NativeId);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow(
					$"Error while retrieving bookmark count for document {id.NativeId}");
			}

			var ret = new List<BookmarkInfo>();
			// A count of zero skips the loop, so a document without bookmarks returns an empty
			// list.
			for (int index = 0; index < res; index++)
			{
				string title = "";
				string uri = "";
				string parent = "";
				string before = "";
				string destInfo = "";
				
				var r = PdfiumInterop.GetBookmark(id.NativeId, index, out var titlePtr, out int titleLen, out var uriPtr,
					out int uriLen, out var parentPtr, out int parentLen, out var destInfoPtr, out int destInfoLen,
					out var beforePtr, out int beforeLen, out int uIsCollapsed);
				if (r < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving bookmark {index} from document {id.NativeId}");
				}

				if (titleLen > 0)
				{
					title = StringMarshaler.PointerToString(titlePtr, titleLen);
					PdfiumInterop.FreeBytes(titlePtr);
				}
				
				if (uriLen > 0)
				{
					uri = StringMarshaler.PointerToString(uriPtr, uriLen);
					PdfiumInterop.FreeBytes(uriPtr);
				}
				
				if (parentLen > 0)
				{
					parent = StringMarshaler.PointerToString(parentPtr, parentLen);
					PdfiumInterop.FreeBytes(parentPtr);
				}
				
				if (destInfoLen > 0)
				{
					destInfo = StringMarshaler.PointerToString(destInfoPtr, destInfoLen);
					PdfiumInterop.FreeBytes(destInfoPtr);
				}
				
				if (beforeLen > 0)
				{
					before = StringMarshaler.PointerToString(beforePtr, beforeLen);
					PdfiumInterop.FreeBytes(beforePtr);
				}

				// The collapsed state is kept as the raw integer from native code; page index and
				// coordinates are not returned as numbers, only inside the `DestInfo` string.
				ret.Add(new BookmarkInfo() { Parent = parent, Before = before, IsCollapsed = uIsCollapsed, Title = title, Uri = uri, DestInfo = destInfo });
			}

			return ret;
		}

		/// <summary>
		/// Removes the bookmark matching title, hierarchy, URI and collapsed state, as passed to
		/// the native call.
		/// </summary>
		public void RemoveBookmark(IDocumentId id, PdfBookmark bookmark)
		{
			var res = PdfiumInterop.RemoveBookmark(id.NativeId, bookmark.Title, bookmark.Hierarchy, bookmark.Uri, bookmark.IsCollapsed);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while removing bookmark from document {id.NativeId}");
			}
		}

		/// <summary>
		/// Removes bookmarks one at a time in list order. The first failure throws, and the
		/// bookmarks removed before it stay removed.
		/// </summary>
		public void RemoveBookmarks(IDocumentId id, List<PdfBookmark> bookmarks)
		{
			for (var index = 0; index < bookmarks.Count; index++)
			{
				var res = PdfiumInterop.RemoveBookmark(id.NativeId, bookmarks[index].Title, bookmarks[index].Hierarchy, bookmarks[index].Uri, bookmarks[index].IsCollapsed);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while removing bookmark {index} from document {id.NativeId}");
				}
			}
		}

		#endregion

		#region Client Methods

		#region Initialization

		/// <summary>
		/// Installs the native binaries for deployment type T, using the static directory and
		/// download settings below.
		/// </summary>
		private void DeployLogic()
		{
			DeploymentEngine.Deploy<T>(CustomDeploymentDirectory, AutomaticallyDownloadNativeBinaries);
		}
		
		/// <summary>
		/// Static per closed generic type and read by `DeployLogic`, so changing it affects only
		/// clients of the same T that have not yet initialized.
		/// </summary>
		internal static bool AutomaticallyDownloadNativeBinaries { get; set; } = true;
		/// <summary>
		/// Set by the constructor when a non-blank directory is passed; null leaves the choice of
		/// location to `DeploymentEngine`.
		/// </summary>
		internal static string CustomDeploymentDirectory { get; set; } = null;
		
		#region Dispose

		/// <summary>
		/// Formats signing timestamps in `GetDataToSign` and `AddSignature`.
		/// </summary>
		readonly ISOStringDateFormatter _dateFormatter = new ISOStringDateFormatter();

        /// <summary>
        ///     Native mutex object
        /// </summary>
        private static readonly Mutex mutex = new Mutex(false);

		/// <summary>
		///     Native client initialization flag
		/// </summary>
		private static bool _initialized = false;

		/// <summary>
		///     Native Pdfium Log callback reference
		/// </summary>
		private static StringDelegate _eventLog = null;

		/// <summary>
		/// Records a custom deployment directory when one is given, then runs the one-time
		/// initialization. A null or whitespace directory keeps whatever static value was already
		/// set.
		/// </summary>
		protected PdfClient(bool deployPdfium = true, string directory = null)
		{
			if (!string.IsNullOrWhiteSpace(directory))
			{
				CustomDeploymentDirectory = directory;
			}

			PdfiumClientInit(deployPdfium);
		}


		[HandleProcessCorruptedStateExceptions]
		private void PdfiumClientInit(bool deployPdfium)
		{
			// `lock` uses the monitor of the `Mutex` instance, not the operating-system mutex, so
			// it serializes initialization among threads of this process for this closed type
			// only.
			lock (mutex)
			{
				// Later constructions of the same closed type skip every step below once an
				// earlier one has completed successfully.
				if (_initialized)
				{
					return;
				}

				if (deployPdfium)
				{
					DeployLogic();
				}

				using var nativeScope = NativeScope.Enter();

				// The delegate is stored in a static field so it stays reachable while native code
				// holds the callback; a delegate kept only in a local could be collected while
				// still registered.
				_eventLog = OnLog;
				PdfiumInterop.SetLogEvent(_eventLog);

				// The job collection is looked up by key first, so a collection created by another
				// client or closed type is reused instead of replaced.
				var jobs = SharedNativeResourceFactory.Get("jobs");
				if (jobs == IntPtr.Zero)
				{
					// we need to initialize our global resource collection
					Logger.Log($"Creating new job collection resource", ConsoleColor.DarkYellow);
					// Creation reports failure by leaving the out pointer zero, which is checked
					// below before the pointer is published for reuse.
					PdfiumInterop.CreateJobResultCollection(out jobs);
					if (jobs == IntPtr.Zero)
					{
						throw new NativeException($"Failed to create new job collection resource");
					}

					SharedNativeResourceFactory.Set("jobs", jobs);
				}

				// The document collection follows the same create-once pattern as the job
				// collection above.
				var docs = SharedNativeResourceFactory.Get("docs");
				if (docs == IntPtr.Zero)
				{
					// we need to initialize our global resource collection
					Logger.Log($"Creating new document collection resource", ConsoleColor.DarkYellow);
					PdfiumInterop.CreateDocumentCollection(out docs);
					if (docs == IntPtr.Zero)
					{
						throw new NativeException($"Failed to create new document collection resource");
					}

					SharedNativeResourceFactory.Set("docs", docs);
				}

				// The native engine receives both collections and a log path, or an empty path
				// when logging is off. A result of zero is treated as failure.
				var res = PdfiumInterop.InitializePdfEngine(jobs, docs, Logger.LoggingMode == Logger.LoggingModes.None ? "" : Logger.LogFilePath) != 0;
				if (!res)
				{
					RetrieveNativeErrorAndThrow($"Error while initializing Pdfium");
				}

				// The flag is set only after every step succeeded, so a failed initialization is
				// attempted again by the next constructor call.
				_initialized = true;

				Logger.Log("Successfully initialized local pdf client", ConsoleColor.DarkYellow);
			}
		}

		/// <summary>
		/// The finalizer only forwards to `Dispose`; native documents are released through
		/// `CloseDocument`, not here.
		/// </summary>
		~PdfClient()
		{
			Dispose();
		}

		/// <summary>
		/// Virtual so derived clients can add cleanup. The base class has no per-instance native
		/// handles: its only instance fields are the disposed flag and the date formatter.
		/// </summary>
		public virtual void Dispose()
		{
			if (_disposed)
			{
				return;
			}
		}

		#endregion

		#endregion

		#region Common

		/// <summary>
		/// Public wrapper that maps the boolean to the 1 or 0 flag the native free function takes
		/// for arrays or single blocks.
		/// </summary>
		public void FreeBytes(IntPtr pointer, bool is_array)
		{
			using var nativeScope = NativeScope.Enter();

			PdfiumInterop.FreeBytes(pointer, is_array ? 1 : 0);
		}

		/// <summary>
		/// Fetches per-character information for a page. The native buffer is not freed here; it is
		/// passed with its length to `PdfiumCharCollection`.
		/// </summary>
		public IDocumentCharCollection GetCharacters(IDocumentId id, int page_index)
		{
			Logger.Log($"Retrieving character objects for document {id} page {page_index}", ConsoleColor.DarkYellow);
			int length = PdfiumInterop.GetCharInfo(id.NativeId, page_index, out IntPtr data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving character objects for document {id} page {page_index}");
			}
			var coll = new PdfiumCharCollection(id, data, length, true);
			return coll;
		}

		/// <summary>
		/// Same as the page overload but limited to one text object, which is first converted to
		/// its native form.
		/// </summary>
		public IDocumentCharCollection GetCharacters(IDocumentId id, IDocumentTextObject text_object)
		{
			Logger.Log($"Retrieving character objects for document {id} object {text_object.ObjNum}", ConsoleColor.DarkYellow);
			PdfiumTextObj updated_text_object = new PdfiumTextObj(text_object);
			int length = PdfiumInterop.GetCharInfo(id.NativeId, updated_text_object, out IntPtr data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving character objects for document {id} object {text_object.ObjNum}");
			}
			var coll = new PdfiumCharCollection(id, data, length, true);
			return coll;
		}

		/// <summary>
		/// Copies page content from one page of the source document onto several pages of the
		/// destination, before or after existing content depending on `layermode`. Without explicit
		/// targets, every destination page is used.
		/// </summary>
		public void AddLayersFromAnotherPdf(IDocumentId destId, LayerModes layermode, IEnumerable<int> toPageIndexes,
			IDocumentId srcId, bool copyAnnotations, int backgroundPdfPageIndex = 0)
		{
			using var nativeScope = NativeScope.Enter();
			
			// A null or empty target list means all pages; here a page count below 1 is treated as
			// an error, so an empty destination document throws.
			if (toPageIndexes == null || !toPageIndexes.Any())
			{
				var page_count = PdfiumInterop.GetPageCount(destId.NativeId);
				if (page_count < 1)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving page count for document {destId.NativeId}");
				}
				toPageIndexes = Enumerable.Range(0, page_count);
			}
			else
			{
				// Explicit targets are sorted ascending. Duplicates are kept, and the lazy
				// sequence is enumerated again by both `ToArray` and `Count` below.
				toPageIndexes = toPageIndexes.OrderBy(n => n);
			}

			// `AppendBefore` maps to 1, any other mode to 0. The constant 1 and the unused
			// `copyAnnotations` flag do not change this call.
			var res = PdfiumInterop.MergePageObjectsToMultiplePages(srcId.NativeId, backgroundPdfPageIndex, destId.NativeId, toPageIndexes.ToArray(), toPageIndexes.Count(), 1, layermode == LayerModes.AppendBefore ? 1 : 0);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while merging layers from document {srcId.NativeId} into document {destId.NativeId}");
			}
		}

		/// <summary>
		/// Stamps text headers and footers on the selected pages, or on all pages when `pages` is
		/// null. Any index outside 0 to count-1 throws before any page is touched. Each side is
		/// drawn only if it has non-blank text or asks for a divider line.
		/// </summary>
		public void AddTextHeadersAndFooters(IDocumentId id, TextHeaderFooter options, IEnumerable<int> pages, string url, string htmlTitle, string pdfTitle)
		{
			int page_count = PdfiumInterop.GetPageCount(id.NativeId);
			if (page_count < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving page count for document {id}");
			}
			if (pages == null)
			{
				pages = Enumerable.Range(0, page_count);
			}
			if (pages.Any(p => p < 0 || p >= page_count))
			{
				throw new ArgumentOutOfRangeException(nameof(pages), "Invalid page number for headers/footers to document");
			}

			// A null `Header` makes every test false through the null-conditional chain, so
			// `AddTextHeaders`, which dereferences `options.Header`, is reached only when the
			// header exists.
			if (!string.IsNullOrWhiteSpace(options.Header?.HtmlLeftText) || !string.IsNullOrWhiteSpace(options.Header?.HtmlCenterText)
			      || !string.IsNullOrWhiteSpace(options.Header?.HtmlRightText) || (options.Header?.DrawDividerLine ?? false))
			{
				AddTextHeaders(id, options, pages, url, htmlTitle, pdfTitle);
			}

			// Same guard for the footer side; header and footer are independent, so either, both
			// or neither may be drawn.
			if (!string.IsNullOrWhiteSpace(options.Footer?.HtmlLeftText) || !string.IsNullOrWhiteSpace(options.Footer?.HtmlCenterText)
			      || !string.IsNullOrWhiteSpace(options.Footer?.HtmlRightText) || (options.Footer?.DrawDividerLine ?? false))
			{
				AddTextFooters(id, options, pages, url, htmlTitle, pdfTitle);
			}
		}

		/// <summary>
		/// Releases one reference to the native document and returns the references left, which
		/// pairs with `IncrementReference`; a negative result throws.
		/// </summary>
		public int CloseDocument(IDocumentId id)
		{
			using var nativeScope = NativeScope.Enter();
			
			Logger.Log("Closing document " + id, ConsoleColor.DarkYellow);
			int res = PdfiumInterop.CloseDocument(id.NativeId);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while closing document {id}");
			}
			Logger.Log($"Document {id} has {res} references remaining (-1)", ConsoleColor.DarkYellow);
			return res;
		}

		/// <summary>
		/// Draws a string on a page. It uses the embedded-font path when the font has an object
		/// number above 0, and otherwise looks the font up by name. Only the upper page bound and
		/// negative coordinates are checked; the native result is not inspected.
		/// </summary>
		public void DrawText(IDocumentId id, string text, PdfFont pdfFont, double fontSize, int pageIndex, double x, double y, Color color, double scale, double rotation)
		{
			int pagecount = PdfiumInterop.GetPageCount(id.NativeId);
			if (pageIndex >= pagecount)
			{
				throw new InvalidArgumentException($"Invalid page index of {pageIndex} when drawing text.");
			}
			if (x < 0 || y < 0)
			{
				throw new InvalidArgumentException($"Invalid coordinates of {x},{y} when drawing text.");
			}

			// A null color sends a null struct; `using` skips disposal in that case.
			using var native_color = color == null ? null : color.ToNativeStruct();

			if(pdfFont.ObjNum > 0)
			{
				PdfiumInterop.IRS_DrawTextViaFontInfo(id.NativeId, pageIndex, text, x, y, pdfFont, (float)fontSize, native_color, scale, rotation);
			}
			else
			{
				PdfiumInterop.DrawText(id.NativeId, pageIndex, text, x, y, pdfFont.Name, (float)fontSize, native_color, scale, rotation);
			}
		}
		
		/// <summary>
		/// Adds a prepared text object to a page after converting it to the native structure.
		/// </summary>
		public void DrawText(IDocumentId id, int page_index, IDocumentTextObject text)
		{
			PdfiumTextObj updated_text_object = new PdfiumTextObj(text);
			
			int result = PdfiumInterop.DrawTextObject(id.NativeId, page_index, updated_text_object);
			
			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while drawing text '{text.Contents}'");
			}
		}
		
		/// <summary>
		/// Draws several text objects with one native call by passing an unmanaged array of
		/// pointers to native text structures. Both the pointer array and the native text objects
		/// are released in `finally`, so none of them outlives the call, even when it throws.
		/// </summary>
		public void DrawTexts(IDocumentId id, int page_index, IList<IDocumentTextObject> texts)
		{
			// Convert texts to native text objects
			var nativeTexts = new List<PdfiumTextObj>(texts.Count);
			var nativeTextPointers = IntPtr.Zero;
			
			try
			{
				// Create native objects
				foreach (var text in texts)
				{
					var updatedTextObject = new PdfiumTextObj(text);
					nativeTexts.Add(updatedTextObject);
				}

				// Allocate memory for the array of pointers
				nativeTextPointers = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)) * texts.Count);
				
				// Copy pointers to native memory
				var pointers = new IntPtr[texts.Count];
				for (int i = 0; i < texts.Count; i++)
				{
					// Each pointer stays valid only while its `PdfiumTextObj` is undisposed, which
					// is until the `finally` block runs.
					pointers[i] = nativeTexts[i].GetPointer();
				}
				Marshal.Copy(pointers, 0, nativeTextPointers, texts.Count);

				// Call native method
				int result = PdfiumInterop.DrawTextObjects(id.NativeId, page_index, nativeTextPointers, texts.Count);
				
				if (result < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while drawing multiple text objects");
				}
			}
			finally
			{
				// Clean up native memory
				if (nativeTextPointers != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(nativeTextPointers);
				}
				
				// Dispose native text objects
				foreach (var nativeText in nativeTexts)
				{
					nativeText?.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Convenience overload that shares one `PdfFont` and size across all positioned strings,
		/// then uses the pointer-array overload.
		/// </summary>
		public void DrawTexts(IDocumentId id, int pageIndex, IEnumerable<(string Text, double X, double Y)> texts, string fontName, float fontSize)
		{
			var font = new PdfFont(fontName);
			var textObjects = texts.Select(t => new PdfTextDocumentObject(t.Text, t.X, t.Y, font, fontSize)).ToList<IDocumentTextObject>();
			DrawTexts(id, pageIndex, textObjects);
		}

		/// <summary>
		/// Serializes the open document to bytes, optionally as an incremental save. Watermarks are
		/// stamped into the open document itself before saving, so calling this twice with a
		/// watermark stamps it twice. Signatures are re-applied to the produced bytes only when no
		/// watermark was requested, and more than one signature throws after the bytes were
		/// produced.
		/// </summary>
		public byte[] GetBytes(IDocumentId id, bool incremental, AnyBitmap backgroundWatermark = null, AnyBitmap footerWatermark = null, List<DigitalSignature> signatures = null, string footerWatermarkURL = null)
		{
			byte[] data;
			using (var nativeScope = NativeScope.Enter())
			{
				if (backgroundWatermark != null)
				{
					Logger.Log($"Applying background watermark to document {id}", ConsoleColor.DarkYellow);
					StampBackgroundWatermark(id, backgroundWatermark);
				}

				if (footerWatermark != null)
				{
					Logger.Log($"Applying footer watermark to document {id}", ConsoleColor.DarkYellow);
					StampFooterWatermark(id, footerWatermark, footerWatermarkURL);
				}

				IntPtr outBytes = IntPtr.Zero;
				// The flag is passed as 1 for incremental and 0 for a full rewrite.
				var len = PdfiumInterop.GetDocumentBytes(id.NativeId, out outBytes, incremental ? 1 : 0);
				if (len < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving bytes for document {id.NativeId}");
				}

				// `len` is non-negative here; the bytes are copied into managed memory before the
				// native buffer is freed.
				data = new byte[len];
				Marshal.Copy(outBytes, data, 0, len);
				PdfiumInterop.FreeBytes(outBytes);
			}
			// With either watermark present the signature list is ignored entirely and the
			// unsigned bytes are returned.
			if (backgroundWatermark == null && footerWatermark == null)
			{
				if (signatures != null && signatures.Count > 1)
				{
					// Each signature covers the bytes of the others, so applying several in one save
					// would leave all but the last one invalid; sign one field per incremental revision.
					throw new NotSupportedException(MultiSignatureNotSupportedMessage);
				}
				// At most one signature reaches this point because of the check above.
				data = ReApplyDigitalSignatures(id, signatures, data);
			}

			return data;
		}

		/// <summary>
		/// Lists the document's fonts from a contiguous native array of `PdfFont.FontInfo` structs.
		/// Each `PdfFont` is built from an address inside that array before `FreeStruct` releases
		/// it, so fonts must read what they need at construction. A zero or negative count yields
		/// an empty collection.
		/// </summary>
		public PdfiumFontCollection GetFontInfo(IDocumentId id)
		{
			var faddr = IntPtr.Zero;
			var len = PdfiumInterop.GetFontInfo(id.NativeId, out faddr);
			var pdfiumFontCollection = new PdfiumFontCollection(this, id);

			for(int i = 0; i < len; i++)
			{
				// Element i starts at `faddr + i * sizeof(FontInfo)`; element 0 is at `faddr`
				// itself.
				var pdfiumFont = new PdfFont(this, id, faddr + (i * Marshal.SizeOf(typeof(PdfFont.FontInfo))));
				pdfiumFontCollection.Add(pdfiumFont);
			}

			// cleanup
			PdfiumInterop.FreeStruct(out faddr, 0);

			return pdfiumFontCollection;
		}

		/// <summary>
		/// Extracts text from the chosen pages, or from all pages when `pages` is null, joining
		/// pages with four newlines. Each page's text and the final result are trimmed. Unlicensed
		/// calls keep only the first 100 characters and append a notice. Cancellation is checked
		/// before starting and before each page.
		/// </summary>
		public string GetPageText(IDocumentId id, IEnumerable<int> pages, bool isLicensed = true, CancellationToken cancellationToken = default)
		{
			// Check for cancellation at the start
			cancellationToken.ThrowIfCancellationRequested();
			
			using var nativeScope = NativeScope.Enter();
			
			// Only a null `pages` is replaced here; listed indexes are sent to native code as
			// given.
			ValidatePages(id, ref pages);

			var sbText = "";
			var delim = "\n\n\n\n";
			var count = 0;
			foreach (var page_index in pages)
			{
				// Check for cancellation for each page
				cancellationToken.ThrowIfCancellationRequested();
				
				// The length is used only to detect an error; the text itself comes from the next
				// call.
				var pagetextlen = PdfiumInterop.GetPageTextLength(id.NativeId, page_index);
				if (pagetextlen < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving text length for page {page_index} in document {id.NativeId}");
				}

				IntPtr outBytes = IntPtr.Zero;
				var retlen = PdfiumInterop.GetPageText(id.NativeId, page_index, out outBytes);
				var pageText = "";
				if (retlen < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving text for page {page_index} in document {id.NativeId}");
				}
				else if (retlen > 0)
				{
					pageText = StringMarshaler.PointerToString(outBytes, retlen);
					PdfiumInterop.FreeBytes(outBytes);
				}

				// The delimiter goes before every page except the first, even when a page is
				// empty. Pages "A", "" and "B" give "A" plus eight newlines plus "B".
				if (count++ > 0)
				{
					sbText += delim;
				}

				sbText += pageText.Trim();
			}

			sbText = sbText.Trim(); // cleanup extra whitespace
			if (!isLicensed)
			{
				// `Math.Min` keeps `Substring` in range for text shorter than 100 characters.
				sbText = sbText.Substring(0, Math.Min(sbText.Length, 100)); // substring
				sbText += "\n\n\n\nTo extract all of the page text, obtain a license key from https://licensing.example/";
			}

			// U+FFFE is removed from the returned text.
			return sbText?.Replace("\uFFFE", string.Empty);
		}

		/// <summary>
		/// Returns the number of saved revisions; anything below 1 is treated as an error, so a
		/// successful call returns at least 1.
		/// </summary>
		public int GetRevisionCount(IDocumentId id)
		{
			var count = PdfiumInterop.GetRevisionCount(id.NativeId);
			if (count < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving revision count for document {id.NativeId}");
			}

			return count;
		}

		/// <summary>
		/// Copies the bytes of one revision. A length below 1 is an error, so an empty revision is
		/// never returned.
		/// </summary>
		public byte[] GetRevision(IDocumentId id, int index)
		{
			var len = PdfiumInterop.GetRevision(id.NativeId, index, out var outBytes);
			if (len < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving revision {index} of document {id.NativeId}");
			}

			var ret = new byte[len];
			Marshal.Copy(outBytes, ret, 0, len);
			PdfiumInterop.FreeBytes(outBytes);

			return ret;
		}

		/// <summary>
		/// Looks up a named paper size. Local copies receive the `ref` results so the `out`
		/// parameters are assigned only after the error check.
		/// </summary>
		public void GetPaperSizePreset(string name, out double widthOut, out double heightOut)
		{
			double width = 0d;
			double height = 0d;

			var res = PdfiumInterop.GetPaperSizePreset(name, ref width, ref height);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving paper size for present named '{name}'");
			}

			widthOut = width;
			heightOut = height;
		}

		/// <summary>
		/// Returns the raw permission bits cast to the enum; no error value is checked.
		/// </summary>
		public PdfiumPermissions GetPermissions(IDocumentId id)
		{
			using var nativeScope = NativeScope.Enter();
			
			return (PdfiumPermissions)PdfiumInterop.GetPermissions(id.NativeId);
		}

		/// <summary>
		/// Adds a reference to the native document and returns the new count. The count must be at
		/// least 1 afterwards, otherwise it throws. Each increment needs a matching
		/// `CloseDocument`.
		/// </summary>
		public int IncrementReference(IDocumentId id)
		{
			using var nativeScope = NativeScope.Enter();
			
			Logger.Log($"Incrementing {id} document reference", ConsoleColor.DarkYellow);
			var res = PdfiumInterop.IncrementReference(id.NativeId);
			if (res < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while incrementing reference for document {id.NativeId}");
			}
			Logger.Log($"Document {id} has {res} references remaining (+1)", ConsoleColor.DarkYellow);
			return res;
		}

		/// <summary>
		/// Inserts all pages of the source document into the destination at `atIndex`; a native
		/// result below 1 counts as failure.
		/// </summary>
		public void InsertPdf(IDocumentId destId, IDocumentId srcId, int atIndex = 0)
		{
			var res = PdfiumInterop.InsertPdf(destId.NativeId, srcId.NativeId, atIndex);
			if (res < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while inserting pages from one document {srcId.NativeId} to document {destId.NativeId}");
			}
		}

		/// <summary>
		/// Merges documents in the order given into a new native document. The ids are copied as
		/// 32-bit integers into an unmanaged array, so three documents need 12 bytes. The array is
		/// freed before the result is checked, and the new id belongs to the caller to close.
		/// </summary>
		public IDocumentId Merge(IEnumerable<IDocumentId> pdfs)
		{
			var count = pdfs.Count();
			var ptr = Marshal.AllocHGlobal(4 * count);
			Marshal.Copy(pdfs.Select(p => p.NativeId).ToArray(), 0, ptr, count);
			var res = PdfiumInterop.MergeDocuments(ptr, count);
			Marshal.FreeHGlobal(ptr);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while merging documents");
			}

			return new DocumentId(res);
		}

		/// <summary>
		/// Reads the stream from its current position to the end in 16 KB chunks, then opens the
		/// bytes. The stream is neither rewound nor disposed.
		/// </summary>
		public IDocumentId OpenDocument(Stream stream, string password, string ownerPassword, TrackChanges trackChanges = TrackChanges.Disabled)
		{
			byte[] buffer = new byte[16384];
			byte[] bytes = null;
			using (MemoryStream ms = new MemoryStream())
			{
				int read;
				while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					ms.Write(buffer, 0, read);
				}
				bytes = ms.ToArray();
			}

			return OpenDocument((ReadOnlySpan<byte>)bytes, password, ownerPassword, trackChanges);
		}

		/// <summary>
		/// Opens a document from bytes and registers it natively. The owner password takes priority
		/// over the user password, and whitespace-only values count as absent. For example, owner "
		/// " with user "abc" opens with "abc"; with both blank, an empty password is sent.
		/// </summary>
		public IDocumentId OpenDocument(ReadOnlySpan<byte> data, string password, string ownerPassword, TrackChanges trackChanges = TrackChanges.Disabled)
		{
			using var nativeScope = NativeScope.Enter();
			
			var newPassword = "";
			if (!string.IsNullOrWhiteSpace(ownerPassword))
			{
				newPassword = ownerPassword;
			}
			else if (!string.IsNullOrWhiteSpace(password))
			{
				newPassword = password;
			}

			int id = -1;
			unsafe
			{
				// The bytes stay pinned only for the duration of the open call, so the native side
				// must copy or parse them before returning.
				fixed (byte* ptr = &MemoryMarshal.GetReference(data))
				{
					var byte_ptr = new IntPtr(ptr);

					// The change-tracking mode is sent as its integer value.
					id = PdfiumInterop.OpenDocument(byte_ptr, data.Length, newPassword, (int) trackChanges);
				}
			}

			if (id < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while opening document from bytes");
			}

			return new DocumentId(id);
		}

		/// <summary>
		/// Places pages into a grid of `cols` by `rows` on pages of the given size and returns the
		/// id of the new document it creates.
		/// </summary>
		public IDocumentId CombinePages(IDocumentId id, double width, double height, int cols, int rows, bool draw_borders)
		{
			var new_id = PdfiumInterop.CombinePages(id.NativeId, width, height, cols, rows, draw_borders ? 1 : 0);
			if (new_id < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while pagenating document {id}");
			}

			return new DocumentId(new_id);
		}

		public IDocumentId OpenDocument(string path, string password, string ownerPassword, TrackChanges trackChanges = TrackChanges.Disabled)
		{
			// A missing file throws `ArgumentException` before any read; the whole file is then
			// read into memory and opened like a byte array.
			if (!File.Exists(path))
			{
				throw new ArgumentException($"Invalid file path '{path}'");
			}

			ReadOnlySpan<byte> data = File.ReadAllBytes(path);
			return OpenDocument(data, password, ownerPassword, trackChanges);
		}

		/// <summary>
		/// Creates a one-page blank document; zero or negative dimensions throw before any native
		/// call.
		/// </summary>
		public IDocumentId OpenEmptyDocument(double width, double height)
		{
			using var nativeScope = NativeScope.Enter();
			
			if (width <= 0 || height <= 0)
			{
				throw new ArgumentException($"Invalid width ({width}) or height ({height}) when creating new document");
			}

			var id = PdfiumInterop.OpenEmptyDocument(width, height);
			if (id < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while opening empty document of size {width}x{height}");
			}

			return new DocumentId(id);
		}

		/// <summary>
		/// Opens the output of a finished native job, using the same rule as the byte overload: a
		/// non-blank owner password wins over the user password.
		/// </summary>
		public IDocumentId OpenDocumentFromJobResult(int job_id, string password, string owner_password)
		{
			using var nativeScope = NativeScope.Enter();
			
			var newPassword = "";
			if (!string.IsNullOrWhiteSpace(owner_password))
			{
				newPassword = owner_password;
			}
			else if (!string.IsNullOrWhiteSpace(password))
			{
				newPassword = password;
			}

			var id = PdfiumInterop.OpenDocumentFromJobResult(job_id, newPassword);
			if (id < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while opening document from job result");
			}
			Logger.Log($"Created document {id} from job result {job_id}", ConsoleColor.DarkYellow);
			return new DocumentId(id);
		}

		/// <summary>
		/// Unlike the job overload above, the password is passed unchanged and no owner password is
		/// considered.
		/// </summary>
		public IDocumentId OpenDocumentFromJobResultWithoutForms(int jobId, string password)
		{
			using var nativeScope = NativeScope.Enter();
			
			var id = PdfiumInterop.OpenDocumentFromJobResultWithoutForms(jobId, password);
			if (id < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while open document from job {jobId}");
			}

			return new DocumentId(id);
		}

		/// <summary>
		/// Strips passwords and encryption from the open document; a negative native result throws.
		/// </summary>
		public void RemovePasswordsAndEncryption(IDocumentId id)
		{
			var res = PdfiumInterop.RemoveDocumentSecurity(id.NativeId);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while removing security from document {id.NativeId}");
			}
		}

		/// <summary>
		/// Replaces text on one page after checking both ends of the page range. It uses the
		/// font-aware native path when a font with an object number or a standard font name is
		/// supplied, and the plain path otherwise, where `customFontSize` is not used.
		/// </summary>
		public void ReplaceText(IDocumentId id, int pageIndex, string oldText, string newText, PdfFont pdfFont, float customFontSize)
		{
			int pagecount = PdfiumInterop.GetPageCount(id.NativeId);
			if (pageIndex < 0 || pageIndex >= pagecount)
			{
				throw new InvalidArgumentException($"Invalid page index {pageIndex}. Page index must be between 0 and {pagecount - 1}.");
			}

			bool hasFontContext = pdfFont != null && pdfFont.ObjNum != 0;
			// A font counts as standard only if its name is a key in
			// `StandardFonts.PdfiumFontNames`.
			bool hasStandardFontName = pdfFont != null && !string.IsNullOrEmpty(pdfFont.Name) && StandardFonts.PdfiumFontNames.ContainsKey(pdfFont.Name);

			var res = (hasFontContext | hasStandardFontName) ? PdfiumInterop.ReplaceTextViaFontInfo(id.NativeId, pageIndex, oldText, newText, pdfFont, customFontSize) : PdfiumInterop.ReplaceText(id.NativeId, pageIndex, oldText, newText);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while replacing text '{oldText}' in document {id.NativeId}");
			}
		}

		/// <summary>
		/// Redacts matching text on one page, optionally drawing boxes and inserting filler text;
		/// the matching options are passed straight to native code.
		/// </summary>
		public void RedactText(IDocumentId id, int pageIndex, string replaceText, bool isDrawBoxes, bool isMatchWholeWord, string filler_text, bool isCaseSensitive)
		{
			var res = PdfiumInterop.RedactText(id.NativeId, pageIndex, replaceText, isDrawBoxes, isMatchWholeWord, filler_text, isCaseSensitive);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while redacting text '{replaceText}' with '{filler_text}' on page {pageIndex} in document {id.NativeId}");
			}
		}
		
		/// <summary>
		/// Redacts the content within the specified regions of a PDF page.
		/// </summary>
		/// <param name="id">Document identifier</param>
		/// <param name="pageIndex">The page index</param>
		/// <param name="regions">The list of regions to be redacted. Each region is represented by a RectangleF</param>
		/// <param name="isDrawBoxes">Indicates whether to draw boxes around the redacted regions</param>
		public void RedactRegions(IDocumentId id, int pageIndex, IEnumerable<RectangleF> regions, bool isDrawBoxes)
		{
			// The rectangles are split into four parallel arrays in the same order. `regions` is
			// enumerated once per array and once more for the count, so the sequence must give the
			// same items each time.
			ReadOnlySpan<double> lefts = new ReadOnlySpan<double>(regions.Select(r => r.Left).ToArray());
			ReadOnlySpan<double> rights = new ReadOnlySpan<double>(regions.Select(r => r.Right).ToArray());
			// Top and bottom are normalized so `tops` holds the smaller value: a region with Top
			// 700 and Bottom 650 is sent as top 650 and bottom 700.
			ReadOnlySpan<double> tops = new ReadOnlySpan<double>(regions.Select(r => r.Top > r.Bottom ? r.Bottom : r.Top).ToArray());
			ReadOnlySpan<double> bottoms = new ReadOnlySpan<double>(regions.Select(r => r.Top > r.Bottom ? r.Top : r.Bottom).ToArray());
			
			int result = -1;
			unsafe
			{
				// All four arrays stay pinned together until the native call returns.
				fixed (double* ptrLefts = &MemoryMarshal.GetReference(lefts))
				fixed (double* ptrRights = &MemoryMarshal.GetReference(rights))
				fixed (double* ptrTops = &MemoryMarshal.GetReference(tops))
				fixed (double* ptrBottoms = &MemoryMarshal.GetReference(bottoms))
				{
					var dBLet_ptr = new IntPtr(ptrLefts);
					var dBRight_ptr = new IntPtr(ptrRights);
					var dBTop_ptr = new IntPtr(ptrTops);
					var dBBottom_ptr = new IntPtr(ptrBottoms);

					result = PdfiumInterop.RedactRegions(id.NativeId, pageIndex, regions.Count(), dBLet_ptr, dBRight_ptr,
						dBTop_ptr, dBBottom_ptr, isDrawBoxes);
				}
			}
			
			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while redacting regions in document {id.NativeId}");
			}
		}

		/// <summary>
		/// Applies permission bits and passwords, with blank passwords sent as empty strings. The
		/// native result becomes the returned `DocumentId`. Note the argument order: the user
		/// password goes before the owner password.
		/// </summary>
		public IDocumentId SetPermissions(IDocumentId id, PdfiumPermissions permissions, string ownerPassword, string userPassword, int encryptionType = 0, bool encryptMetadata = true)
		{
			if (string.IsNullOrWhiteSpace(ownerPassword))
			{
				ownerPassword = "";
			}
			if (string.IsNullOrWhiteSpace(userPassword))
			{
				userPassword = "";
			}
			var res = PdfiumInterop.SetPermissionsAndPasswords(id.NativeId, (int)permissions, userPassword, ownerPassword, encryptionType, encryptMetadata);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while setting permissions and passwords for document {id.NativeId}");
			}

			return new DocumentId(res);
		}

		/// <summary>
		/// Tiles a bitmap across every page as a background watermark. Each page gets three columns
		/// spanning its width and as many rows as fit its height, keeping the image's aspect ratio.
		/// Placements for all pages are collected first and drawn with one native `DrawImages`
		/// call.
		/// </summary>
		public void StampBackgroundWatermark(IDocumentId id, AnyBitmap bitmap)
		{
			if (bitmap == null)
			{
				throw new MissingArgumentException("Invalid bitmap for stamping background watermark");
			}
			IntPtr firstPixelData = bitmap.Scan0;
			// The stride's absolute value is used because a bottom-up bitmap can report a negative
			// stride. A 300-pixel-wide RGBA image with stride 1200 and height 150 gives 180,000
			// bytes.
			int size = Math.Abs(bitmap.Stride) * bitmap.Height;

			// The count is not checked for errors; a negative value simply skips the page loop.
			var pageCount = PdfiumInterop.GetPageCount(id.NativeId);

			// calculate aspect ratio for stamping
			double imgAspectRatio = (double)bitmap.Height / (double)bitmap.Width;

			var pageIndices = new List<int>();
			var posXes = new List<double>();
			var posYes = new List<double>();
			var widths = new List<double>();
			var heights = new List<double>();
			int result;
			for (int page_index = 0; page_index < pageCount; page_index++)
			{
				double left = 0d;
				double right = 0d;
				double top = 0d;
				double bottom = 0d;
				result = PdfiumInterop.GetPageBounds(id.NativeId, page_index, ref left, ref right, ref top, ref bottom);
				if (result < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving bounds for page {page_index}");
				}
				var width = Math.Abs(right - left);
				var height = Math.Abs(top - bottom);

				// stamp pattern
				var posXAmount = width/3d;
				// maintain image aspect ratio
				var desiredHeight = posXAmount * imgAspectRatio;
				// `rows` is the number of tiles across (the outer `currX` loop), and `cols` is the
				// number down (the inner `currY` loop).
				int rows = 3;
				// Rows down the page: with height 792 and tile height 204 * 0.5 = 102, 792 / 102 =
				// 7.76 rounds to 8. A value of exactly 7.5 would round away from zero to 8.
				int cols = (int) Math.Round(height/desiredHeight, MidpointRounding.AwayFromZero);

				for (int currX = 0; currX < rows; currX++)
				{
					for (int currY = 0; currY < cols; currY++)
					{
						// calculate offset
						var posX = currX * posXAmount;
						// Tiles are stacked down from the top edge. With top 792 and tile height
						// 102, the first tile's lower edge is at 690, and the eighth is at 792 -
						// 816 = -24, so the last row can extend past the bottom.
						var posY = top - (desiredHeight * (currY+1));
						
						// add
						pageIndices.Add(page_index);
						posXes.Add(posX);
						posYes.Add(posY);
						widths.Add(posXAmount);
						heights.Add(desiredHeight);
					}
				}
			}

			// allocate memory and marshal data prior to drawing
			IntPtr pageIndexPtr = Marshal.AllocHGlobal(pageIndices.Count * 4);
			Marshal.Copy(pageIndices.ToArray(), 0, pageIndexPtr, pageIndices.Count);

			IntPtr posXPtr = Marshal.AllocHGlobal(posXes.Count * 8);
			Marshal.Copy(posXes.ToArray(), 0, posXPtr, posXes.Count);

			IntPtr posYPtr = Marshal.AllocHGlobal(posYes.Count * 8);
			Marshal.Copy(posYes.ToArray(), 0, posYPtr, posYes.Count);

			IntPtr widthsPtr = Marshal.AllocHGlobal(widths.Count * 8);
			Marshal.Copy(widths.ToArray(), 0, widthsPtr, widths.Count);

			IntPtr heightsPtr = Marshal.AllocHGlobal(heights.Count * 8);
			Marshal.Copy(heights.ToArray(), 0, heightsPtr, heights.Count);

			
			// All tiles are sent in one call with 4 bytes per pixel and page rotation not ignored.
			result = PdfiumInterop.DrawImages(id.NativeId, widths.Count, pageIndexPtr, firstPixelData, size, posXPtr,
				posYPtr, bitmap.Width, bitmap.Height, widthsPtr, heightsPtr, 4,false);

			// The unmanaged arrays are released before the result is checked, so the error path
			// does not leave them allocated.
			Marshal.FreeHGlobal(pageIndexPtr);
			Marshal.FreeHGlobal(posXPtr);
			Marshal.FreeHGlobal(posYPtr);
			Marshal.FreeHGlobal(widthsPtr);
			Marshal.FreeHGlobal(heightsPtr);
			Marshal.FreeHGlobal(firstPixelData);
			
			if (result < 0)
			{
				RetrieveNativeErrorAndThrow("Error while stamping background watermarks");
			}
		}

		/// <summary>
		/// Stamps a footer watermark on every page of a PDF, this method is exclusively used by DrabeRelcode.
		/// </summary>
		/// <param name="id">Document identifier</param>
		/// <param name="bitmap">An object representing the footer watermark image</param>
		/// <param name="licensingUrl">A link to provide a clickable Link annotation to the license watermark</param>
		/// <exception cref="MissingArgumentException">Bitmap object is null</exception>
		/// <exception cref="NativeException">Something went wrong with a native operation</exception>
		public void StampFooterWatermark(IDocumentId id, AnyBitmap bitmap, string licensingUrl = null)
		{
			if (bitmap == null)
			{
				throw new MissingArgumentException("Invalid bitmap for stamping footer watermark");
			}

			IntPtr firstPixelData = bitmap.Scan0;
			// Buffer size is |stride| * height, as in the background watermark.
			int size = Math.Abs(bitmap.Stride) * bitmap.Height;
			
			// Aspect ratio determines what image size you should be using
			double imgAspectRatio = (double)bitmap.Height / (double)bitmap.Width;

			var pageIndices = new List<int>();
			var posXList = new List<double>();
			var posYList = new List<double>();
			var widths = new List<double>();
			var heights = new List<double>();

			var pageCount = PdfiumInterop.GetPageCount(id.NativeId);
			for (int page_index = 0; page_index < pageCount; page_index++)
			{
				double left = 0;
				double right = 0;
				double bottom = 0;
				double top = 0;

				// Only `left` and `right` are used below, so the order of the vertical values here
				// does not affect the placement.
				var res = PdfiumInterop.GetPageBounds(id.NativeId, page_index, ref left, ref right, ref bottom, ref top);

				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving bounds for page {page_index}");
				}

				// calculating width/height based off dimensions for the watermark image
				var width = Math.Abs(right - left);
				// With width 612 the image is 367.2 wide; an image 400 by 100 (ratio 0.25) is then
				// 91.8 high.
				double desiredWidth = width * 0.6;
				var imageHeight = desiredWidth * imgAspectRatio;
					
				// calculating center of PDF page
				var posX = (width / 2) - (desiredWidth / 2);
				// An `int` zero that is widened to double when added to the Y list; the image sits
				// at the page origin's vertical coordinate.
				var posY = 0;

				pageIndices.Add(page_index);
				posXList.Add(posX);
				posYList.Add(posY);
				widths.Add(desiredWidth);
				heights.Add(imageHeight);
				
				// Now that we have calculated where the watermark is going to be on the document, we can add a link to it
				System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle((int)posX, (int)posY, (int)desiredWidth, (int)imageHeight);
				// Annotation names carry the page index, so each page's link gets a distinct name.
				string name = $"IronPdfLinkPage{page_index}";
				AddLinkAnnotation(id, name, licensingUrl, page_index, (Rectangle)rectangle);
			}

			#region Marshalling data depending on how many pages we are using the method on

			// allocate memory and marshal data prior to drawing
			IntPtr pageIndexPtr = Marshal.AllocHGlobal(pageIndices.Count * 4);
			Marshal.Copy(pageIndices.ToArray(), 0, pageIndexPtr, pageIndices.Count);

			IntPtr posXPtr = Marshal.AllocHGlobal(posXList.Count * 8);
			Marshal.Copy(posXList.ToArray(), 0, posXPtr, posXList.Count);

			IntPtr posYPtr = Marshal.AllocHGlobal(posYList.Count * 8);
			Marshal.Copy(posYList.ToArray(), 0, posYPtr, posYList.Count);

			IntPtr widthsPtr = Marshal.AllocHGlobal(widths.Count * 8);
			Marshal.Copy(widths.ToArray(), 0, widthsPtr, widths.Count);

			IntPtr heightsPtr = Marshal.AllocHGlobal(heights.Count * 8);
			Marshal.Copy(heights.ToArray(), 0, heightsPtr, heights.Count);

			#endregion

			// One native call draws every page's image, with 4 bytes per pixel and page rotation
			// respected.
			var result = PdfiumInterop.DrawImages(id.NativeId, widths.Count, pageIndexPtr, firstPixelData, size, posXPtr,
				posYPtr, bitmap.Width, bitmap.Height, widthsPtr, heightsPtr, 4,false);

			// We have finished drawing the file so we can free any pointers allocated
			Marshal.FreeHGlobal(pageIndexPtr);
			Marshal.FreeHGlobal(posXPtr);
			Marshal.FreeHGlobal(posYPtr);
			Marshal.FreeHGlobal(widthsPtr);
			Marshal.FreeHGlobal(heightsPtr);
			Marshal.FreeHGlobal(firstPixelData);
			
			// If something went wrong with the native function then this will catch the error
			if (result < 0)
			{
				RetrieveNativeErrorAndThrow("Error while stamping footer watermarks");
			}
		}

		/// <summary>
		/// This method is used by digital signatures
		/// </summary>
		public byte[] GetDataToSign(IDocumentId id, int pageIndex, SignaturePermissions perms, string internalName, string signName, string signContactInfo, string signLocation, 
			string filter, string subFilter, int signPlaceholderLength, byte[] imgBytes, byte[] imgAlpha, int imgX, int imgY, int imgWight, int imgHeight, int imgDWidth, int imgDHeight, int bytesPerPixel, int isJpeg, out int signStartInBytes, out int signEndInBytes, out byte[] pdfBytes, out int signatureIndex)
		{
			// Only one new signature per save is allowed; this throws before any buffer is
			// allocated if one is already pending.
			ThrowIfDocumentAlreadyHasNewSignature(id);

			signStartInBytes = signEndInBytes = 0;
	  
			// The signing time is taken from the local clock at the moment of the call and
			// formatted by the shared ISO formatter.
			var signTime = _dateFormatter.ToString(DateTime.Now);
			
			var pBytePermsLast = new int[] { 999999999, 999999999, 999999999, 999999999 };

			var ptrPermLast = Marshal.AllocHGlobal(4 * pBytePermsLast.Length);
			Marshal.Copy(pBytePermsLast, 0, ptrPermLast, pBytePermsLast.Length);
			
			var ptrImg = Marshal.AllocHGlobal(imgBytes.Length);
			Marshal.Copy(imgBytes, 0, ptrImg, imgBytes.Length);
			
			var ptrImgAlpha = Marshal.AllocHGlobal(imgAlpha.Length);
			Marshal.Copy(imgAlpha, 0, ptrImgAlpha, imgAlpha.Length);
						
			IntPtr data = IntPtr.Zero;
			int dataLength = 0;
			// The native call returns the signature index. It also fills a buffer with the data to
			// be signed, the byte offsets where the signature value will go, and a copy of the
			// prepared PDF.
			signatureIndex = PdfiumInterop.GetDataToSign(id.NativeId, out data, out dataLength, pageIndex, internalName, signName, signContactInfo,
				signTime, "Document Signing", signLocation, filter, subFilter, ptrPermLast, (int) perms, signPlaceholderLength, ptrImg, imgBytes.Length, ptrImgAlpha, imgAlpha.Length, imgX, imgY, imgWight, imgHeight, imgDWidth, imgDHeight, bytesPerPixel, isJpeg, out signStartInBytes, out signEndInBytes, out IntPtr retPdfBytes, out int pdfBytesLen);
			byte[] ret = null;
			// With no data from native code, `ret` stays null, and callers receive null rather
			// than an empty array.
			if (dataLength > 0)
			{
				ret = new byte[dataLength];
				Marshal.Copy(data, ret, 0, dataLength);
			}

			pdfBytes = null;
			// `pdfBytes` stays null when native code returns no PDF copy.
			if (pdfBytesLen > 0)
			{
				pdfBytes = new byte[pdfBytesLen];
				Marshal.Copy(retPdfBytes, pdfBytes, 0, pdfBytesLen);
			}

			// Both native buffers are freed after their contents were copied above.
			PdfiumInterop.FreeBytes(data);
			PdfiumInterop.FreeBytes(retPdfBytes);
			
			return ret;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Draws header text on each listed page. Font ascent and descent are measured once,
		/// margins are converted to page units, and a baseline is computed per page from its
		/// height. Left, center and right texts then have their placeholders filled with
		/// page-specific values before drawing.
		/// </summary>
		private static void AddTextHeaders(IDocumentId id, TextHeaderFooter options, IEnumerable<int> pages, string url, string htmlTitle, string pdfTitle)
		{
			double ascent = 0;
			double descent = 0;
			float height = (float)options.Header.FontSize;
			PdfFont fonthandle = options.Header.PdfFont;		// try to use initial pdfFont value
			var fontname = options.Header.PdfFont.Name;	// fallback on Pdfium font name

			// try to use initial pdfFont value
			if (fonthandle.ObjNum > 0)
			{
				var res = PdfiumInterop.IRS_GetFontHeightViaFontInfo(id.NativeId, fonthandle, height, ref ascent, ref descent);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving height for font '{fonthandle}' in document {id}");
				}
			}
			else
			{
				// fallback on Pdfium font name
				var res = PdfiumInterop.GetFontHeight(id.NativeId, fontname, height, ref ascent, ref descent);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving height for font '{fontname}' in document {id}");
				}
			}

			double marginLeft = UnitConverter.PdfGlobalToPageUnits(options.MarginLeft);
			double marginRight = UnitConverter.PdfGlobalToPageUnits(options.MarginRight);
			double marginTop = UnitConverter.PdfGlobalToPageUnits(options.MarginTop);

			int pageCount = PdfiumInterop.GetPageCount(id.NativeId);
			foreach (var page in pages)
			{
				// Only the upper bound is checked here; negative indexes were already rejected by
				// `AddTextHeadersAndFooters`.
				if (page >= pageCount)
				{
					throw new InvalidArgumentException($"Invalid page index {page} when adding text headers (document only contains {pageCount} pages)");
				}
				double left = 0;
				double right = 0;
				double top = 0;
				double bottom = 0;
				double width = 0;
				double height2 = 0;
				var res = PdfiumInterop.GetPageBounds(id.NativeId, page, ref left, ref right, ref top, ref bottom);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving bounds for page {page} in document {id}");
				}
				height2 = System.Math.Abs(top - bottom);
				width = System.Math.Abs(right - left);
				// The baseline is the lower of "below the top margin" and "font ascent below the
				// top edge". With height 792, margin 36, descent -3 and ascent 10, this gives
				// min(759, 782) = 759.
				double y = Math.Min(height2 - marginTop - descent, height2 - ascent);
				// Placeholders are filled per page using total page count, starting page number,
				// current page, URL and titles; blank templates skip replacement and produce an
				// empty string.
				var leftTextResult = string.IsNullOrWhiteSpace(options.Header.HtmlLeftText) ? string.Empty : HeaderFooterText.Replace(options.Header.HtmlLeftText, pageCount, options.StartPageNum, page, url, htmlTitle, pdfTitle);
				var centerTextResult = string.IsNullOrWhiteSpace(options.Header.HtmlCenterText) ? string.Empty : HeaderFooterText.Replace(options.Header.HtmlCenterText, pageCount, options.StartPageNum, page, url, htmlTitle, pdfTitle);
				var rightTextResult = string.IsNullOrWhiteSpace(options.Header.HtmlRightText) ? string.Empty : HeaderFooterText.Replace(options.Header.HtmlRightText, pageCount, options.StartPageNum, page, url, htmlTitle, pdfTitle);

				// If fonthandle is valid, use _ViaFontInfo(fonthandle), otherwise fallback on fontname
				if (fonthandle.ObjNum > 0)
				{
					// Text color is fixed to black; the same path choice as the measurement above
					// decides which drawing function is used.
					ApplyTextHeadersFooters_ViaFontInfo(id, options, page, y, width, left, right, marginLeft, marginRight, fonthandle, height, leftTextResult, rightTextResult, centerTextResult, Color.Black);
				}
				else
				{
					ApplyTextHeadersFooters_ViaFontName(id, options, page, y, width, left, right, marginLeft, marginRight, fontname, height, leftTextResult, rightTextResult, centerTextResult, Color.Black);
				}

				// line under the header
				ApplyTextHeadersFootersDrawDividerLine(id, options, page, ascent, y, marginLeft, marginRight, true);
			}
		}

		/// <summary>
		/// Draws footer text on each listed page, mirroring `AddTextHeaders` but placing the
		/// baseline above the bottom margin.
		/// </summary>
		private static void AddTextFooters(IDocumentId id, TextHeaderFooter options, IEnumerable<int> pages, string url, string htmlTitle, string pdfTitle)
		{
			// Font
			double ascent = 0;
			double descent = 0;
			float height = (float)options.Footer.FontSize;
			PdfFont fonthandle = options.Footer.PdfFont;
			var fontname = options.Footer.PdfFont.Name;

			// try to use initial pdfFont value
			if (fonthandle.ObjNum > 0)
			{
				var res = PdfiumInterop.IRS_GetFontHeightViaFontInfo(id.NativeId, fonthandle, height, ref ascent, ref descent);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving height for font '{fonthandle}' in document {id}");
				}
			}
			else
			{
				// fallback on Pdfium font name
				var res = PdfiumInterop.GetFontHeight(id.NativeId, fontname, height, ref ascent, ref descent);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving height for font '{fontname}' in document {id}");
				}
			}

			double marginLeft = UnitConverter.PdfGlobalToPageUnits(options.MarginLeft);
			double marginRight = UnitConverter.PdfGlobalToPageUnits(options.MarginRight);
			double marginBottom = UnitConverter.PdfGlobalToPageUnits(options.MarginBottom);

			int pageCount = PdfiumInterop.GetPageCount(id.NativeId);
			foreach (var page in pages)
			{
				if (page >= pageCount)
				{
					throw new InvalidArgumentException($"Invalid page index {page} when adding text footers (document only contains {pageCount} pages)");
				}
				double left = 0;
				double right = 0;
				double top = 0;
				double bottom = 0;
				double width = 0;
				var res = PdfiumInterop.GetPageBounds(id.NativeId, page, ref left, ref right, ref top, ref bottom);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving bounds for page {page} in document {id}");
				}
				width = System.Math.Abs(right - left);
				// The baseline is the higher of "ascent above the bottom margin" and "descent
				// above the bottom edge". With bottom 0, margin 36, ascent 10 and descent -3, this
				// gives max(26, 3) = 26.
				double y = Math.Max(bottom + marginBottom - ascent, bottom - descent);

				// Replace keywords with actual text, if keywords are used.
				// Es: <div style="text-align:left">{date} {time}</div>
				//  -> <div style="text-align:left">2020/08/20 10:09</div>

				string leftTextResult = string.IsNullOrWhiteSpace(options.Footer.HtmlLeftText) ? string.Empty : HeaderFooterText.Replace(options.Footer.HtmlLeftText, pageCount, options.StartPageNum, page, url, htmlTitle, pdfTitle);
				string centerTextResult = string.IsNullOrWhiteSpace(options.Footer.HtmlCenterText) ? string.Empty : HeaderFooterText.Replace(options.Footer.HtmlCenterText, pageCount, options.StartPageNum, page, url, htmlTitle, pdfTitle);
				string rightTextResult = string.IsNullOrWhiteSpace(options.Footer.HtmlRightText) ? string.Empty : HeaderFooterText.Replace(options.Footer.HtmlRightText, pageCount, options.StartPageNum, page, url, htmlTitle, pdfTitle);

				// If fonthandle is valid, use _ViaFontInfo(fonthandle), otherwise fallback on fontname
				if (fonthandle.ObjNum > 0)
				{
					ApplyTextHeadersFooters_ViaFontInfo(id, options, page, y, width, left, right, marginLeft, marginRight, fonthandle, height, leftTextResult, rightTextResult, centerTextResult, Color.Black);
				}
				else
				{
					ApplyTextHeadersFooters_ViaFontName(id, options, page, y, width, left, right, marginLeft, marginRight, fontname, height, leftTextResult, rightTextResult, centerTextResult, Color.Black);
				}

				// line at the footer
				ApplyTextHeadersFootersDrawDividerLine(id, options, page, ascent, y, marginLeft, marginRight, false);
			}
		}

		/// <summary>
		/// Draws up to three strings at one baseline using a font looked up by name. Left text
		/// starts at the left margin, right text ends at the right margin after measuring its
		/// width, and center text is centered on the page width. Empty strings are skipped.
		/// </summary>
		private static void ApplyTextHeadersFooters_ViaFontName(IDocumentId id, TextHeaderFooter options, int page, double y, double width, double left, double right, double marginLeft, double marginRight, string fontName, float fontSize, string leftText, string rightText, string centerText, Color color)
		{
			int res;
			// Reused by the right and center branches; each width call overwrites it before use.
			double strWidth = 0;

			using var nativeColor = color == null ? null : color.ToNativeStruct();
			
			if (!string.IsNullOrEmpty(leftText))
			{
				var x = left + marginLeft;
				PdfiumInterop.DrawText(id.NativeId, page, leftText, x, y, fontName, fontSize, nativeColor, 1, 0);
			}

			if (!string.IsNullOrEmpty(rightText))
			{
				res = PdfiumInterop.GetStringWidth(id.NativeId, fontName, rightText, fontSize, ref strWidth);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving width for string '{options.Header.HtmlRightText}' in document {id}");
				}
				// Right alignment: with right 612, string width 80 and margin 36, the string
				// starts at 496.
				var x = right - strWidth - marginRight;
				PdfiumInterop.DrawText(id.NativeId, page, rightText, x, y, fontName, fontSize, nativeColor, 1, 0);
			}

			if (!string.IsNullOrEmpty(centerText))
			{
				res = PdfiumInterop.GetStringWidth(id.NativeId, fontName, centerText, fontSize, ref strWidth);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving width for string '{options.Header.HtmlCenterText}' in document {id}");
				}
				// Centered on half the width measured from 0, not from `left`: width 612 and
				// string width 100 give 256.
				var x = width / 2 - strWidth / 2;
				PdfiumInterop.DrawText(id.NativeId, page, centerText, x, y, fontName, fontSize, nativeColor, 1, 0);
			}
		}
		
		/// <summary>
		/// Same layout as the font-name variant, but measuring and drawing through a font already
		/// present in the document.
		/// </summary>
		private static void ApplyTextHeadersFooters_ViaFontInfo(IDocumentId id, TextHeaderFooter options, int page, double y, double width, double left, double right, double marginLeft, double marginRight, PdfFont pdfFontRef, float fontSize, string leftText, string rightText, string centerText, Color color)
		{
			int res;
			double strWidth = 0;

			using var nativeColor = color == null ? null : color.ToNativeStruct();

			if (!string.IsNullOrEmpty(leftText))
			{
				var x = left + marginLeft;
				PdfiumInterop.IRS_DrawTextViaFontInfo(id.NativeId, page, leftText, x, y, pdfFontRef, fontSize, nativeColor, 1, 0);
			}

			if (!string.IsNullOrEmpty(rightText))
			{
				res = PdfiumInterop.IRS_GetStringWidthViaFontInfo(id.NativeId, pdfFontRef, rightText, fontSize, ref strWidth);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving width for string '{options.Header.HtmlRightText}' in document {id}");
				}
				var x = right - strWidth - marginRight;
				PdfiumInterop.IRS_DrawTextViaFontInfo(id.NativeId, page, rightText, x, y, pdfFontRef, fontSize, nativeColor, 1, 0);
			}

			if (!string.IsNullOrEmpty(centerText))
			{
				res = PdfiumInterop.IRS_GetStringWidthViaFontInfo(id.NativeId, pdfFontRef, centerText, fontSize, ref strWidth);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving width for string '{options.Header.HtmlCenterText}' in document {id}");
				}
				var x = width / 2 - strWidth / 2;
				PdfiumInterop.IRS_DrawTextViaFontInfo(id.NativeId, page, centerText, x, y, pdfFontRef, fontSize, nativeColor, 1, 0);
			}
		}

		/// <summary>
		/// Draws the divider line for a header (`isHead` true) or a footer (false or null). The
		/// header line sits 2 units below the text baseline. The footer line sits 2 units above the
		/// top of the footer text, for example y 26 with ascent 10 gives 38.
		/// </summary>
		private static void ApplyTextHeadersFootersDrawDividerLine(IDocumentId id, TextHeaderFooter options, int pageIndex, double fontAscent, double y, double marginLeft, double marginRight, bool? isHead = default)
		{
			// line under the header
			if (isHead is true)
			{
				if (options.Header.DrawDividerLine)
				{
					PdfiumInterop.DrawDividerLine(id.NativeId, pageIndex, y - 2d,
						marginLeft, marginRight, options.Header.DividerLineColor.R, options.Header.DividerLineColor.G,
						options.Header.DividerLineColor.B, options.Header.DividerLineColor.A);
				}
			}

			// line at the footer
			if (isHead != true)
			{
				if (options.Footer.DrawDividerLine)
				{
					PdfiumInterop.DrawDividerLine(id.NativeId, pageIndex, y + fontAscent + 2d,
						marginLeft, marginRight, options.Footer.DividerLineColor.R, options.Footer.DividerLineColor.G,
						options.Footer.DividerLineColor.B, options.Footer.DividerLineColor.A);
				}
			}
		}

		/// <summary>
		/// Builds and throws a `NativeException` from the current native error text. It ends by
		/// throwing on every path, so callers do not continue past it in their error branches.
		/// </summary>
		private static void RetrieveNativeErrorAndThrow(string local_errorMessage)
		{
			string nativeError = null;
			try
			{
				// The native error is read into a 300-character buffer, so longer messages arrive
				// truncated.
				StringBuilder sb = new StringBuilder(300);
				PdfiumInterop.GetError(sb, 300);
				nativeError = sb.ToString().Trim();
			}
			catch (Exception ex)
			{
				// A failure while reading the error is only logged, so the original failure is
				// still reported instead of being replaced by the read error.
				Logger.Log($"Error while retrieving native exception from Pdfium", ex, ConsoleColor.DarkRed);
			}

			if (string.IsNullOrWhiteSpace(nativeError))
				nativeError = "Unknown native error";

			// The caller's context and the native text are combined, for example "Error while
			// closing document 5: 'Unknown native error'", before the helper formats the final
			// message.
			var msg = NativeExceptionHelper.GetMessage(local_errorMessage + ": '" + nativeError + "'",
				"https://docs.example/troubleshooting/native-exception/", "IRONPDF-NATIVE-EXCEPTION");
			throw new NativeException(msg);
		}

		/// <summary>
		/// Log callback invoked by native code. Any exception from logging is swallowed so it
		/// cannot propagate into the native caller.
		/// </summary>
		private static void OnLog(string text)
		{
			try
			{
				Logger.Log(text, ConsoleColor.DarkYellow);
			}
			catch
			{
				// ignore log exceptions
			}
		}

		/// <summary>
		/// Applies each signature to the saved bytes in list order, feeding each step's output into
		/// the next. Each signature's byte range comes from the open document by its `SignIndex`,
		/// not from the byte array.
		/// </summary>
		private byte[] ReApplyDigitalSignatures(IDocumentId id, List<DigitalSignature> signatures, byte[] data)
		{
			if (signatures != null)
			{
				foreach (var sig in signatures)
				{
					data = DigitalSignatureHelper.ReApplyDigitalSignature(data, sig, GetSignatureByteRange(id, sig.SignIndex));
				}
			}

			return data;
		}

		/// <summary>
		/// Replaces a null page list with all pages from 0 to count-1. A supplied list is returned
		/// as is, without range checks, so its indexes reach the native calls unchanged.
		/// </summary>
		private static void ValidatePages(IDocumentId id, ref IEnumerable<int> pages)
		{
			if (pages == null)
			{
				int pageCount = PdfiumInterop.GetPageCount(id.NativeId);
				if (pageCount < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving page count for document {id.NativeId}");
				}

				pages = Enumerable.Range(0, pageCount);
			}
			
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Draws a line segment. Here a result of 0 also counts as failure, and `color` must not be
		/// null because it is converted directly.
		/// </summary>
		public void DrawLine(IDocumentId id, int page_index, PointF start, PointF end, double width, Color color)
		{
			int result = PdfiumInterop.DrawLine(id.NativeId, page_index, start.X, start.Y, end.X, end.Y, width, color.ToNativeStruct());
			if (result < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while drawing line onto page {page_index}");
			}
		}

		/// <summary>
		/// Draws a rectangle from its left, top, width and height with separate stroke and fill
		/// colors; both colors must be non-null, and a result below 1 throws.
		/// </summary>
		public void DrawRectangle(IDocumentId id, int page_index, RectangleF rect, Color line_color, Color fill_color,
			double line_width)
		{
			int result = PdfiumInterop.DrawRectangle(id.NativeId, page_index, rect.Left, rect.Top, rect.Width, rect.Height,
				line_color.ToNativeStruct(), fill_color.ToNativeStruct(), line_width);
			if (result < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while drawing rectangle onto page {page_index}");
			}
		}
		
		#endregion

		#region Font

		/// <summary>
		/// Loads font info for one object number. Only -1 is treated as a native error; a zero
		/// pointer with no error is logged and returns null instead of throwing.
		/// </summary>
		public PdfFont GetFontInfoAt(IDocumentId id, uint objNum)
		{
			var ptr_fontInfo = IntPtr.Zero;
			var res = PdfiumInterop.IRS_GetFontInfoAt(id.NativeId, objNum, out ptr_fontInfo);
			
			if (res == -1)
			{
				RetrieveNativeErrorAndThrow("Error while getting FontInfo");
			}
			if(ptr_fontInfo == IntPtr.Zero)
			{
				Logger.Log("Warning: empty gathered font after getting font info at specific objnum", ConsoleColor.DarkYellow);
				return null;
			}
			return new PdfFont(this, id, ptr_fontInfo);
		}
		
		/// <summary>
		/// Adds a standard font by name and wraps the returned font info, returning null when
		/// native code returns no info.
		/// </summary>
		public PdfFont AddFont(IDocumentId id, string standardFontName)
		{
			var ptr_fontInfo = IntPtr.Zero;
			var res = PdfiumInterop.IRS_AddFont(id.NativeId, standardFontName, out ptr_fontInfo);
			if (res == -1)
			{
				RetrieveNativeErrorAndThrow("Error while adding font via AddFont()");
			}
			if(ptr_fontInfo == IntPtr.Zero)
			{
				Logger.Log("Warning: empty retunred FontInfo after AddFont() operation", ConsoleColor.DarkYellow);
				return null;
			}
			return new PdfFont(this, id, ptr_fontInfo);
		}
		
		/// <summary>
		/// Adds a font from raw bytes with the byte length passed as an unsigned count; it uses the
		/// same -1 and null-pointer handling as the other font loaders.
		/// </summary>
		public PdfFont AddFont(IDocumentId id, byte[] fontData)
		{
			var ptr_fontInfo = IntPtr.Zero;
			var res = PdfiumInterop.IRS_AddFontViaBytes(id.NativeId, fontData, (uint)fontData.Length, out ptr_fontInfo);            
			if (res == -1)
			{
				RetrieveNativeErrorAndThrow($"Error while adding font via Stream");
			}
			if(ptr_fontInfo == IntPtr.Zero)
			{
				Logger.Log($"Error: empty returned FontInfo after adding font", ConsoleColor.DarkYellow);
				return null;
			}
			return new PdfFont(this, id, ptr_fontInfo);
		}
		
		/// <summary>
		/// Embeds a font program for an existing font object, typed as `embedAsType`. It returns
		/// true on success, and a -1 result throws.
		/// </summary>
		public bool EmbedFont(IDocumentId id, uint objNum, byte[] fontData, PdfFontType embedAsType)
		{
			var res = PdfiumInterop.IRS_EmbedFont(id.NativeId, objNum, fontData, (uint)fontData.Length, embedAsType);
			if (res == -1)
			{
				RetrieveNativeErrorAndThrow($"Error while embeding font");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Removes a font by name and returns the object number native code reports as removed; the
		/// value starts at 0 and holds whatever the call writes.
		/// </summary>
		public uint RemoveFont(IDocumentId id, string fontName)
		{
			var objnumRemoved = (uint)0;
			var res = PdfiumInterop.IRS_RemoveFont(id.NativeId, fontName, out objnumRemoved);
			if (res == -1)
			{
				RetrieveNativeErrorAndThrow($"Error while removing font via font name");
			}
			return objnumRemoved;
		}
		
		/// <summary>
		/// Replaces a font object with a standard font and returns the new object number native
		/// code assigns.
		/// </summary>
		public uint ReplaceFont(IDocumentId id, uint objNum, string standardFontName)
		{
			uint newObjnum = 0;
			var res = PdfiumInterop.IRS_ReplaceFontAuto(id.NativeId, objNum, standardFontName, out newObjnum);
			if (res == -1)
			{
				RetrieveNativeErrorAndThrow($"Error while replacing font via standard font name");
			}
			return newObjnum;
		}
		
		/// <summary>
		/// Replaces a font object with font bytes of the given type, TrueType by default, and
		/// returns the new object number.
		/// </summary>
		public uint ReplaceFont(IDocumentId id, uint objNum, byte[] fontData, PdfFontType replacingFontType = PdfFontType.TrueType)
		{
			uint newObjnum = 0;
			var res = PdfiumInterop.IRS_ReplaceFontAutoViaBytes(id.NativeId, objNum, fontData, (uint)fontData.Length, replacingFontType, out newObjnum);
			if (res == -1)
			{
				RetrieveNativeErrorAndThrow($"Error while replacing font via bytes");
			}
			return newObjnum;
		}
		
		public void UnEmbedFont(IDocumentId id, IDocumentFontObject font)
		{
			// removes the embedded font program only when the object's font is actually embedded
			// and its ObjNum is a valid object number > 0.
			if(!font.IsEmbedded || font.ObjNum == 0)
			{
				return;
			}
			// The font is converted to its native structure and then to a pointer through the
			// type's explicit `IntPtr` conversion.
			var res = PdfiumInterop.UnEmbedFont(id.NativeId, (IntPtr)new PdfiumFontObj(font));
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while un-embedding font");
			}
		}

		/// Get the PdfFont list, searched by regex.
		public PdfiumFontCollection FindFonts(IDocumentId id, string regex)
		{
			var faddr = IntPtr.Zero;
			var len = PdfiumInterop.IRS_FindFonts(id.NativeId, regex, out faddr);

			if (len <= 0)
			{
				return new PdfiumFontCollection(this, id);
			}

			var pdfiumFontCollection = new PdfiumFontCollection(this, id);
			for (int i = 0; i < len; i++)
			{
				// Fonts are read at offsets inside the native array before it is freed below, as
				// in `GetFontInfo`.
				var pdfiumFont = new PdfFont(this, id, faddr + (i * Marshal.SizeOf(typeof(PdfFont.FontInfo))));
				pdfiumFontCollection.Add(pdfiumFont);
			}

			// cleanup
			PdfiumInterop.FreeStruct(out faddr, 0);

			return pdfiumFontCollection;
		}
		
		/// This function add pdfFont.ObjNum into page's Resources (DictObject).
		/// It returns the resource name the font was registered under.
		public unsafe string AddFontIntoPageResources(IDocumentId id, int pageIndex, PdfFont pdfFont)
		{
			// resName output at least 64
			var resNameOut = new byte[64] ;
			// The buffer stays pinned while native code writes the name into it.
			fixed (byte* resNameOutPtr = resNameOut)
			{
				var resNameLen = PdfiumInterop.IRS_AddFontInfoIntoPageResources(id.NativeId, pageIndex, pdfFont, resNameOutPtr);
				if (resNameLen == -1)
				{
					RetrieveNativeErrorAndThrow($"Error while adding font into page's resources");
				}
				var resName = System.Text.Encoding.ASCII.GetString(resNameOutPtr, resNameLen);
				return resName;
			}
		}

		#endregion

		#region Forms

		/// <summary>
		/// Adds a form field from its native structure and returns the non-negative native result.
		/// </summary>
		public int AddFormField(IDocumentId id, FormField form)
		{
			var res = PdfiumInterop.AddFormField(id.NativeId, (IntPtr)new PdfiumFormField(form));
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while adding form field to document {id}");
			}

			return res;
		}

		/// <summary>
		/// Adds a widget annotation to an existing form field, passing both as native structures;
		/// the non-negative native result is returned.
		/// </summary>
		public int AddFormFieldAnnotation(IDocumentId id, FormField form, FormFieldAnnotation annot)
		{
			var res = PdfiumInterop.AddFormFieldAnnotation(id.NativeId, (IntPtr)new PdfiumFormField(form), (IntPtr)new PdfiumFormFieldAnnotation(annot));
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while adding form field annotation to document {id}");
			}

			return res;
		}

		/// <summary>
		/// Reads all form fields. The native buffer and its length are handed to
		/// `FormFieldCollection`, which reads the entries.
		/// </summary>
		public FormFieldCollection GetFormFields(IDocumentId id)
		{
			using var nativeScope = NativeScope.Enter();
			
			Logger.Log($"Retrieving form fields for document {id}", ConsoleColor.DarkYellow);
			int length = PdfiumInterop.GetFormFields(id.NativeId, out IntPtr data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving form fields for document {id}");
			}
			var coll = new FormFieldCollection(this, id, data, length, true);
			
			return coll;
		}

		/// <summary>
		/// Sets a form field's value. For fields of type "Ch", the value must match one of the
		/// field's options, compared after trimming and ignoring case. With options "Red" and
		/// "Blue", " red " is accepted, but the untrimmed " red " is what is sent to native code.
		/// </summary>
		public void SetFormFieldValue(IDocumentId id, FormField form, string value)
		{
			if (form is { Type: "Ch" })
			{
				// A null option list is treated like an empty one and rejected below.
				var choices = form.Options?.ToList() ?? new List<string>();
				if (choices.Count == 0)
				{
					throw new InvalidArgumentException(
						$"Cannot set value '{value}' for combobox field '{form.Name}' - " +
						$"the field has no valid choices. The PDF may contain empty choice values.");
				}

				var isValid = choices.Any(c => string.Equals(c?.Trim(), value?.Trim(), StringComparison.OrdinalIgnoreCase));
				if (!isValid)
				{
					var validChoices = string.Join(", ", choices.Select(c => $"'{c}'"));
					throw new InvalidArgumentException(
						$"The value '{value}' is not valid for combobox field '{form.Name}'. " +
						$"Available choices are: {validChoices}");
				}
			}

			var res = PdfiumInterop.SetFormFieldValue(id.NativeId, (IntPtr)new PdfiumFormField(form), value);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while setting form field value to '{value}' in document {id.NativeId}");
			}
		}

		/// <summary>
		/// Replaces the font used to render text/widget appearance streams on form fields in the document
		/// with the supplied system or embedded font. Pass <c>forceEmbed: true</c> to embed the font program.
		/// </summary>
		public void SetFormFont(IDocumentId id, string fontName, byte[] fontData, bool forceEmbed = false)
		{
			ValidateFormFontName(fontName);
			if (fontData != null && fontData.Length > 0)
			{
				ValidateFormFontData(fontData);
			}

			uint length = (uint)(fontData != null ? fontData.Length : 0);
			var res = PdfiumInterop.IRS_SetFormFont(id.NativeId, fontName, fontData, length, forceEmbed);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while setting form font '{fontName}' on document {id.NativeId}");
			}
		}

		/// <summary>
		/// Disables the automatic font fallback so a custom SetFormFont value is not overridden during rendering.
		/// </summary>
		public void DisableFormFontFallback(IDocumentId id)
		{
			var res = PdfiumInterop.IRS_DisableFormFontFallback(id.NativeId);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while disabling form font fallback on document {id.NativeId}");
			}
		}

		/// <summary>
		/// Checks a form font name before it reaches native code: it must be non-empty, at most 63
		/// characters, and limited to ASCII letters, digits and '-', '_', '.', '+'. "Arial-Bold"
		/// passes, while "Arial Bold" fails on the space and "Café" fails on 'é'.
		/// </summary>
		private static void ValidateFormFontName(string fontName)
		{
			if (string.IsNullOrEmpty(fontName))
			{
				throw new ArgumentException("Font name must not be null or empty", nameof(fontName));
			}

			if (fontName.Length > MaxFormFontNameLength)
			{
				throw new ArgumentException(
					$"Font name exceeds maximum length ({fontName.Length} > {MaxFormFontNameLength})",
					nameof(fontName));
			}

			// strict whitelist: letters, digits, '-', '_', '.', '+'
			foreach (var c in fontName)
			{
				// In the pattern, `and` binds tighter than `or`, so this reads as (A to Z) or (a
				// to z), ASCII only.
				var isLetter = c is >= 'A' and <= 'Z' or >= 'a' and <= 'z';
				var isDigit = c is >= '0' and <= '9';
				var isAllowed = isLetter || isDigit || c switch
				{
					'-' => true, '_' => true, '.' => true, '+' => true,
					_ => false
				};

				if (!isAllowed)
				{
					throw new ArgumentException(
						$"Font name contains disallowed character '{c}'. " +
						"Allowed: letters, digits, '-', '_', '.', '+'.",
						nameof(fontName));
				}
			}
		}

		/// <summary>
		/// Checks font bytes for size and a known single-face header. The length checks come first
		/// so the probe below can safely read the first four bytes.
		/// </summary>
		private static void ValidateFormFontData(byte[] data)
		{
			if (data.Length < MinFormFontDataBytes)
			{
				throw new ArgumentException("Font data too small to be a valid font", nameof(data));
			}

			if (data.Length > MaxFormFontDataBytes)
			{
				throw new ArgumentException(
					$"Font data exceeds maximum allowed size ({data.Length} bytes)",
					nameof(data));
			}

			// Format signature probe - must look like TrueType (0x00010000), OpenType (OTTO),
			// or a single-face 'true' font. TrueType Collections (ttcf) are not accepted.
			bool isRecognizedSingleFace =
				(data[0] == 0x00 && data[1] == 0x01 && data[2] == 0x00 && data[3] == 0x00) ||  // TT 1.0
				(data[0] == 0x4F && data[1] == 0x54 && data[2] == 0x54 && data[3] == 0x4F) ||  // OTTO
				(data[0] == 0x74 && data[1] == 0x72 && data[2] == 0x75 && data[3] == 0x65);    // 'true'

			// Anything other than the three accepted headers is rejected, including font
			// collections and truncated data.
			if (!isRecognizedSingleFace)
			{
				throw new ArgumentException(
					"Font data is not a recognized TrueType/OpenType file " +
					"(TrueType Collection .ttc is not currently supported).",
					nameof(data));
			}
		}

		/// <summary>
		/// Removes a form field; any result below 1 counts as failure.
		/// </summary>
		public void RemoveFormField(IDocumentId id, FormField form)
		{
			var res = PdfiumInterop.RemoveFormField(id.NativeId, (IntPtr)new PdfiumFormField(form));
			if (res < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while removing form field");
			}
		}

		public void RemoveFormFieldAnnotation(IDocumentId id, FormField form, FormFieldAnnotation annot)
		{
			var res = PdfiumInterop.RemoveFormFieldAnnotation(id.NativeId, (IntPtr)new PdfiumFormField(form), (IntPtr)new PdfiumFormFieldAnnotation(annot));
			if (res < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while removing form field annotation");
			}
		}

		/// <summary>
		/// Applies a translation and scale to a page; a result below 1 throws.
		/// </summary>
		public void TransformPage(IDocumentId id, int page_index, double translate_x, double translate_y, double scale_x,
			double scale_y)
		{
			var res = PdfiumInterop.TransformPage(id.NativeId, page_index, translate_x, translate_y, scale_x, scale_y);
			if (res < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while transforming page {page_index} in document {id.NativeId}");
			}
		}

		/// <summary>
		/// Writes back a changed form field; the trailing 0 is passed unchanged, and a result below
		/// 1 throws.
		/// </summary>
		public void UpdateFormField(IDocumentId id, FormField form)
		{
			var res = PdfiumInterop.UpdateFormField(id.NativeId, (IntPtr)new PdfiumFormField(form), 0);
			if (res < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while updating form field");
			}
		}

		/// <summary>
		/// Writes back a changed widget annotation of a form field, with the same success rule as
		/// `UpdateFormField`.
		/// </summary>
		public void UpdateFormFieldAnnotation(IDocumentId id, FormField form, FormFieldAnnotation annot)
		{
			var res = PdfiumInterop.UpdateFormFieldAnnotation(id.NativeId, (IntPtr)new PdfiumFormField(form), (IntPtr)new PdfiumFormFieldAnnotation(annot), 0);
			if (res < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while updating form field annotation");
			}
		}

		#endregion

		#region Images

		/// <summary>
		/// Recompresses images in the document with optional downsampling and a two-color
		/// conversion. Arguments are range-checked before the native call: `targetDpi` and the
		/// two-color resolution must not be negative, mode must be 0 or 1, and the threshold must
		/// not exceed 255. Negative thresholds are allowed, and `quality` is not checked.
		/// </summary>
		public void CompressImages(IDocumentId id, int quality, bool useVisible, bool useHighQualitySampling, int targetDpi = 0, int bitonalMode = 0, int bitonalResolutionDpi = 0, int bitonalThreshold = 0)
		{
			if (targetDpi < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(targetDpi), "targetDpi must be >= 0 (0 disables downsampling).");
			}

			if (bitonalMode < 0 || bitonalMode > 1)
			{
				throw new ArgumentOutOfRangeException(nameof(bitonalMode), "bitonalMode must be 0 (off) or 1 (force).");
			}

			if (bitonalResolutionDpi < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(bitonalResolutionDpi), "bitonalResolutionDpi must be >= 0 (0 keeps the source resolution).");
			}

			if (bitonalThreshold > 255)
			{
				throw new ArgumentOutOfRangeException(nameof(bitonalThreshold), "bitonalThreshold must be <= 255 (<= 0 auto-computes an Otsu threshold).");
			}

			var res = PdfiumInterop.CompressImagesBitonal(id.NativeId, quality, useVisible ? 1 : 0, useHighQualitySampling ? 1 : 0, targetDpi, bitonalMode, bitonalResolutionDpi, bitonalThreshold);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while compressing images for document {id.NativeId}");
			}
		}

		/// <summary>
		/// Draws one bitmap on a page at the given position and size. The format chooses 4 or 3
		/// bytes per pixel. The pixel buffer from `FirstPixelData` is released with
		/// `Marshal.FreeHGlobal` right after the native call, before the result is checked.
		/// </summary>
		public void DrawImage(IDocumentId id, SixLabors.ImageSharp.Image<Rgba32> bitmap, int pageIndex, double x, double y, double desiredWidth, double desiredHeight, PdfBitmapFormat format = PdfBitmapFormat.Rgba32, bool ignorePageRotation = false)
		{
			if (bitmap == null)
			{
				throw new ArgumentNullException(nameof(bitmap), "Invalid (null) bitmap for drawing images onto a document");
			}

			new SixLabors.ImageSharp.Rectangle(0, 0, bitmap.Width, bitmap.Height);
			IntPtr firstPixelData = bitmap.FirstPixelData();
			// The buffer size is |stride| * height; for example, 4 bytes per pixel at 200 pixels
			// wide and 50 high gives 800 * 50 = 40,000 bytes.
			int size = Math.Abs(bitmap.GetStride()) * bitmap.Height;

			int bytesPerPixel;
			switch (format)
			{
				case PdfBitmapFormat.Rgba32:
					bytesPerPixel = 4;
					break;
				case PdfBitmapFormat.Rgb24:
					bytesPerPixel = 3;
					break;
				default:
					throw new ArgumentException("Currently only Format32bppArgb and Format32bppRgb formats are supported");
			}

			// Image width and height are sent in pixels alongside the desired size in page units,
			// so native code can scale.
			var result = PdfiumInterop.DrawImage(id.NativeId, pageIndex, firstPixelData, size, x, y, bitmap.Width, bitmap.Height, desiredWidth, desiredHeight, bytesPerPixel, ignorePageRotation);

			Marshal.FreeHGlobal(firstPixelData);

			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while drawing image");
			}
		}

		/// <summary>
		/// Draws one bitmap at many placements in a single native call. The five lists are parallel
		/// and must have the same length, so entry i of each list describes placement i. Two pages
		/// with one placement each need five lists of length 2.
		/// </summary>
		public void DrawImages(IDocumentId id, SixLabors.ImageSharp.Image<Rgba32> bitmap, List<int> pageIndices, List<double> xs, List<double> ys, List<double> desiredWidths, List<double> desiredHeights, PdfBitmapFormat format = PdfBitmapFormat.Rgba32, bool ignorePageRotation = false)
		{
			if (bitmap == null)
			{
				throw new ArgumentNullException(nameof(bitmap), "Invalid (null) bitmap for drawing images onto a document");
			}

			if (pageIndices.Count != xs.Count || pageIndices.Count != ys.Count || pageIndices.Count != desiredWidths.Count || pageIndices.Count != desiredHeights.Count)
			{
				throw new ArgumentException("Error while drawing images onto document: all list parameters must contain the same number of elements");
			}

			new SixLabors.ImageSharp.Rectangle(0, 0, bitmap.Width, bitmap.Height);
			IntPtr firstPixelData = bitmap.FirstPixelData();
			int size = Math.Abs(bitmap.GetStride()) * bitmap.Height;

			int bytesPerPixel;
			switch (format)
			{
				case PdfBitmapFormat.Rgba32:
					bytesPerPixel = 4;
					break;
				case PdfBitmapFormat.Rgb24:
					bytesPerPixel = 3;
					break;
				default:
					throw new ArgumentException("Currently only Format32bppArgb and Format32bppRgb formats are supported");
			}

			// All list args are lists of equal length
			IntPtr pageIndexPtr = Marshal.AllocHGlobal(pageIndices.Count * 4);
			Marshal.Copy(pageIndices.ToArray(), 0, pageIndexPtr, pageIndices.Count);

			IntPtr xPtr = Marshal.AllocHGlobal(xs.Count * 8);
			Marshal.Copy(xs.ToArray(), 0, xPtr, xs.Count);

			IntPtr yPtr = Marshal.AllocHGlobal(ys.Count * 8);
			Marshal.Copy(ys.ToArray(), 0, yPtr, ys.Count);

			IntPtr widthsPtr = Marshal.AllocHGlobal(desiredWidths.Count * 8);
			Marshal.Copy(desiredWidths.ToArray(), 0, widthsPtr, desiredWidths.Count);

			IntPtr heightsPtr = Marshal.AllocHGlobal(desiredHeights.Count * 8);
			Marshal.Copy(desiredHeights.ToArray(), 0, heightsPtr, desiredHeights.Count);

			// The number of placements is taken from `desiredWidths.Count`, which equals every
			// other list's count after the check above.
			int result = PdfiumInterop.DrawImages(id.NativeId, desiredWidths.Count, pageIndexPtr, firstPixelData, size, xPtr,
				yPtr, bitmap.Width, bitmap.Height, widthsPtr, heightsPtr, bytesPerPixel, ignorePageRotation);
			
			Marshal.FreeHGlobal(pageIndexPtr);
			Marshal.FreeHGlobal(xPtr);
			Marshal.FreeHGlobal(yPtr);
			Marshal.FreeHGlobal(widthsPtr);
			Marshal.FreeHGlobal(heightsPtr);
			Marshal.FreeHGlobal(firstPixelData);
			
			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while drawing images");
			}
		}

		/// <summary>
		/// Returns the raw encoded bytes of every image on the chosen pages, plus their placement
		/// rectangles. A rectangle is added before the extraction result is checked, so when an
		/// image is skipped `rects` holds more entries than the byte list and the two no longer
		/// line up by index. Only "unsupported bpp value" errors are skipped; any other failure
		/// propagates.
		/// </summary>
		public List<byte[]> GetRawPageImages(IDocumentId id, IEnumerable<int> pages, PdfiumImageFlags options, out List<SixLabors.ImageSharp.RectangleF> rects)
		{
			ValidatePages(id, ref pages);


			var imageBytes = new List<byte[]>();
			rects = new List<SixLabors.ImageSharp.RectangleF>();

			foreach (int page_index in pages)
			{
				// The image count is not checked for errors; a negative count skips the inner
				// loop.
				var yo = PdfiumInterop.GetPageImageCount(id.NativeId, page_index);
				for (int i = 0; i < yo; i++)
				{
					IntPtr outBytes = IntPtr.Zero;
					int len = PdfiumInterop.GetPageImage(id.NativeId, page_index, i, (int)options, out outBytes,
						out var left, out var top, out var width, out var height, out _, out _);
					rects.Add(new SixLabors.ImageSharp.RectangleF((float)left, (float)top, (float)width, (float)height));

					if (len < 1)
					{
						// some raw images cannot be extracted (e.g. unsupported bpp); skip those and continue with the rest
						try
						{
							// The error helper is called inside `try` only to get the formatted
							// native message, which is then examined in the `catch`.
							RetrieveNativeErrorAndThrow($"Error while retrieving image {i} on page {page_index} in document {id.NativeId}");
						}
						catch (Exception e)
						{
							// The match is on the lowercased message text, so it ignores case but
							// depends on the exact wording from native code.
							if (e.Message.ToLower().Contains("unsupported bpp value"))
							{
								Logger.Log($"Warning! Skipping extraction of unsupported image {i} on page {page_index} in document {id.NativeId}", ConsoleColor.DarkYellow);
								continue;
							}
							// A bare `throw` rethrows the same exception with its original stack
							// trace.
							throw;
						}
					}

					var ret = new byte[len];
					Marshal.Copy(outBytes, ret, 0, len);
					PdfiumInterop.FreeBytes(outBytes);
					outBytes = IntPtr.Zero;

					imageBytes.Add(ret);


				}
			}

			return imageBytes;
		}

		/// <summary>
		/// Decodes every image on the chosen pages into `Rgba32` images. Page indexes and
		/// rectangles are recorded before the extraction check, so they stay aligned with each
		/// other but not with `images` when an image is skipped. Unlike `GetRawPageImages`, every
		/// extraction error is logged and skipped instead of rethrown.
		/// </summary>
		public List<Image<Rgba32>> GetPageImages(IDocumentId id, IEnumerable<int> pages, PdfiumImageFlags options, out List<SixLabors.ImageSharp.RectangleF> rects, out List<int> pageIndices)
		{
			ValidatePages(id, ref pages);


			var images = new List<Image<Rgba32>>();
			rects = new List<SixLabors.ImageSharp.RectangleF>();
			pageIndices = new List<int>();

			foreach (int page_index in pages)
			{
				var page_image_count = PdfiumInterop.GetPageImageCount(id.NativeId, page_index);

				for (int i = 0; i < page_image_count; i++)
				{
					int size = PdfiumInterop.GetPageImage(id.NativeId, page_index, i, (int)options, out var firstPixelData, out var left, out var top,
						out var width, out var height, out _, out _);
					pageIndices.Add(page_index);
					rects.Add(new SixLabors.ImageSharp.RectangleF((float)left, (float)top, (float)width, (float)height));

					if (size < 1)
					{
						// bad image; skip processing
						try
						{
							RetrieveNativeErrorAndThrow($"Error while retrieving image {i} on page {page_index} in document {id.NativeId}");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("unsupported bpp value"))
							{
								Logger.Log($"Warning! Skipping extraction of unsupported image {i} on page {page_index} in document {id.NativeId}", ConsoleColor.DarkYellow);
								continue;
							}
							Logger.Log($"Warning! Error while extracting image {i} on page {page_index} in document {id.NativeId}: '{e.Message}'", e, ConsoleColor.DarkRed);
							continue;
						}
					}

					var imageData = new byte[size];
					Marshal.Copy(firstPixelData, imageData, 0, size);
					PdfiumInterop.FreeBytes(firstPixelData);

					using var ms = new MemoryStream(imageData);
					// `Image.Load` detects the encoded format from the bytes; `CloneAs` makes an
					// independent `Rgba32` copy, so disposing the loaded image here is fine.
					using var img = Image.Load(ms);
					images.Add(img.CloneAs<Rgba32>());

				}
			}

			return images;
		}

		// Result is Bgra PixelData
		// No built in way to load this into ImageSharp so we have to do some work ourselves
		public List<Image<Bgra32>> GetPageImagePixelDatas(IDocumentId id, IEnumerable<int> pages, out List<SixLabors.ImageSharp.RectangleF> rects, out List<int> pageIndices)
		{
			ValidatePages(id, ref pages);


			var images = new List<Image<Bgra32>>();
			rects = new List<SixLabors.ImageSharp.RectangleF>();
			pageIndices = new List<int>();

			foreach (int page_index in pages)
			{
				var page_image_count = PdfiumInterop.GetPageImageCount(id.NativeId, page_index);

				for (int i = 0; i < page_image_count; i++)
				{
					int size = PdfiumInterop.GetPageImage(id.NativeId, page_index, i, (int)PdfiumImageFlags.Bgra, out var firstPixelData, out var left, out var top,
						out var width, out var height, out var pixelWidth, out var pixelHeight);
					pageIndices.Add(page_index);
					rects.Add(new SixLabors.ImageSharp.RectangleF((float)left, (float)top, (float)width, (float)height));

					if (size < 1)
					{
						// bad image; skip processing
						try
						{
							RetrieveNativeErrorAndThrow($"Error while retrieving image {i} on page {page_index} in document {id.NativeId}");
						}
						catch (Exception e)
						{
							if (e.Message.ToLower().Contains("unsupported bpp value"))
							{
								Logger.Log($"Warning! Skipping extraction of unsupported image {i} on page {page_index} in document {id.NativeId}", ConsoleColor.DarkYellow);
								continue;
							}
							Logger.Log($"Warning! Error while extracting image {i} on page {page_index} in document {id.NativeId}: '{e.Message}'", e, ConsoleColor.DarkRed);
							continue;
						}
					}

					var imageData = new byte[size];
					Marshal.Copy(firstPixelData, imageData, 0, size);
					PdfiumInterop.FreeBytes(firstPixelData);

					ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(imageData);
					
					// `LoadPixelData` copies the span into a new image, so the managed array can
					// be released afterwards.
					var image = Image.LoadPixelData<Bgra32>(span, (int)pixelWidth, (int)pixelHeight);
					
					images.Add(image);
				}
			}

			return images;
		}

		/// <summary>
		/// Standard-quality render of one page; the returned pointer is a native buffer of
		/// `byte_count` bytes that is not freed here.
		/// </summary>
		public nint RenderPageImage(IDocumentId id, int page_index, int? maxWidthPx, int? maxHeightPx,
			PdfiumRenderFlags flags, int dpi, out int result_width, out int result_height, out int byte_count,
			bool flatten)
		{
			return RenderPageImageInternal(id, page_index, maxWidthPx, maxHeightPx, flags, dpi, out result_width,
				out result_height, out byte_count, flatten, false);
		}

		/// <summary>
		/// High-quality variant of `RenderPageImage`, with the same buffer rules.
		/// </summary>
		public nint RenderPageImageHighQuality(IDocumentId id, int page_index, int? maxWidthPx, int? maxHeightPx,
			PdfiumRenderFlags flags, int dpi, out int result_width, out int result_height, out int byte_count,
			bool flatten)
		{
			return RenderPageImageInternal(id, page_index, maxWidthPx, maxHeightPx, flags, dpi, out result_width,
				out result_height, out byte_count, flatten, true);
		}

		/// <summary>
		/// Renders a page to image data, keeping the page rotation, for conversion into a pix image.
		/// </summary>
		public nint RenderPageImageHighQualityForPix(IDocumentId id, int page_index, int? maxWidthPx, int? maxHeightPx,
			PdfiumRenderFlags flags, int dpi, out int result_width, out int result_height, out int byte_count,
			bool flatten)
		{
			return RenderPageImageInternal(id, page_index, maxWidthPx, maxHeightPx, flags, dpi, out result_width,
				out result_height, out byte_count, flatten, true, true);
		}

		/// <summary>
		/// Renders pages at standard quality; the cast succeeds because the internal method loads
		/// `Rgb24` images when `isHighQuality` is false.
		/// </summary>
		public List<Image<Rgb24>> RenderPageImages(IDocumentId id, IEnumerable<int> pages, int? maxWidthPx,
			int? maxHeightPx, PdfiumRenderFlags flags, int dpi, bool flatten)
		{
			return RenderPageImagesInternal(id, pages, maxWidthPx, maxHeightPx, flags, dpi, flatten,
				false).Select(x => (Image<Rgb24>)x).ToList();
		}

		/// <summary>
		/// High-quality variant; the internal method loads `Rgba32` images in that mode, matching
		/// the cast.
		/// </summary>
		public List<Image<Rgba32>> RenderPageImagesHighQuality(IDocumentId id, IEnumerable<int> pages, int? maxWidthPx,
			int? maxHeightPx, PdfiumRenderFlags flags, int dpi, bool flatten)
		{
			return RenderPageImagesInternal(id, pages, maxWidthPx, maxHeightPx, flags, dpi, flatten,
				true).Select(x => (Image<Rgba32>)x).ToList();
		}

		/// <summary>
		/// Renders one page to a native buffer and returns its pointer. Unlike the multi-page path,
		/// `flatten` flattens images in the original document in place. The pixel size is derived
		/// from the page bounds at `dpi`, capped by the limits, and swapped for 90 or 270 degree
		/// rotations. `byte_count` is set before the error check.
		/// </summary>
		internal nint RenderPageImageInternal(IDocumentId id, int page_index, int? maxWidthPx, int? maxHeightPx,
			PdfiumRenderFlags flags, int dpi, out int result_width, out int result_height, out int byte_count,
			bool flatten, bool isHighQuality, bool convertToPix = false)
		{
			using var nativeScope = NativeScope.Enter();
			
			// Dpi outside 10 to 2000 is rejected; 9 and 2001 throw, while 10 and 2000 are
			// accepted.
			if (dpi is < 10 or > 2000)
			{
				throw new ArgumentOutOfRangeException(nameof(dpi), dpi,
					$"Invalid dpi ({dpi}) specified for rendering page image of document {id.NativeId} (valid dpi range is 10 to 2000)");
			}

			double left = 0d, right = 0d, bottom = 0d, top = 0d;

			var res = PdfiumInterop.GetPageBounds(id.NativeId, page_index, ref left, ref right, ref top, ref bottom);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving bounds for page {page_index} in document {id.NativeId}");
			}
			if (flatten)
			{
				FlattenPages(id, new List<int> { page_index }, FlattenStyle.FlattenOnlyImages);
			}

			var (width, height) = CalculateWidthAndHeightByDPI(maxWidthPx, maxHeightPx, dpi, left, right, top, bottom);
			var rot = GetPageRotation(id, page_index);
			// For a quarter-turned page the output dimensions swap: a computed 1700 by 2200
			// becomes 2200 by 1700.
			if (rot == PdfPageRotation.Rotate90 || rot == PdfPageRotation.Rotate270)
			{
				(height, width) = (width, height);
			}
			// The rounded dimensions are truncated to integers: 1275.75 becomes 1275.
			result_width = (int)width;
			result_height = (int)height;
			
			// Unless rendering for pix conversion, the rotation sent to native code is reset to
			// none, while the dimensions above stay swapped.
			if (!convertToPix )
			{
				rot = PdfPageRotation.RotateNone;
			}

			var outBytes = IntPtr.Zero;
			int len = isHighQuality
				? PdfiumInterop.RenderPageBitmapHighQuality(id.NativeId, page_index, result_width, result_height,
					(int)rot, (int)flags, out outBytes)
				: PdfiumInterop.RenderPageBitmap(id.NativeId, page_index, result_width, result_height, (int)rot,
					(int)flags, out outBytes);
			byte_count = len;
			if (len < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while rendering bitmap for page {page_index} in document {id.NativeId}");
			}
			
			return outBytes;
		}

		/// <summary>
		/// Renders pages into ImageSharp images. With `flatten`, the selected pages are copied into
		/// a new document, flattened there, saved and reopened from bytes. The caller's document
		/// stays unchanged, and the reopened copy is closed after the loop. The page list is
		/// validated against the page count before any work.
		/// </summary>
		internal unsafe List<Image> RenderPageImagesInternal(IDocumentId id, IEnumerable<int> pages, int? maxWidthPx,
			int? maxHeightPx, PdfiumRenderFlags flags, int dpi, bool flatten, bool isHighQuality)
		{
			using var nativeScope = NativeScope.Enter();
			
			var images = new List<Image>();
			int page_count = PdfiumInterop.GetPageCount(id.NativeId);

			if (dpi is < 10 or > 2000)
			{
				throw new ArgumentOutOfRangeException(nameof(dpi), dpi,
					$"Invalid dpi ({dpi}) specified for rendering page images of document {id.NativeId} (valid dpi range is 10 to 2000)");
			}

			if (page_count < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving page count for document {id.NativeId}");
			}

			if (pages == null)
			{
				pages = Enumerable.Range(0, page_count);
			}

			// Every index must fall within 0 to count-1; one bad index throws before any page is
			// rendered.
			if (pages.Any(p => p < 0 || p >= page_count))
			{
				throw new ArgumentOutOfRangeException(nameof(pages), "Invalid page number specified when rendering page images");
			}

			var doc_id = id;
			var pageEnumeratable = pages;

			// Flatten on demand on a copy of the requested pages
			if (flatten)
			{
				// The copy holds only the requested pages in the requested order, so its pages are
				// addressed as 0 to n-1 below.
				IDocumentId copyId = CopyPages(id, pages, false, "");
				pageEnumeratable = Enumerable.Range(0, pages.Count());

				FlattenPages(copyId, pageEnumeratable, FlattenStyle.FlattenOnlyImages);

				// The flattened copy is serialized and closed, and the bytes are reopened as a
				// separate document used for rendering.
				var temp = GetBytes(copyId, false);
				CloseDocument(copyId);

				doc_id = OpenDocument((ReadOnlySpan<byte>)temp, "", "", TrackChanges.Disabled);
			}

			foreach (var page_index in pageEnumeratable)
			{
				double left = 0d, right = 0d, bottom = 0d, top = 0d;
				var res = PdfiumInterop.GetPageBounds(doc_id.NativeId, page_index, ref left, ref right, ref top, ref bottom);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving bounds for page {page_index} in document {doc_id.NativeId}");
				}

				var (width, height) = CalculateWidthAndHeightByDPI(maxWidthPx, maxHeightPx, dpi, left, right, top, bottom);

				var rot = GetPageRotation(doc_id, page_index);
				if (rot == PdfPageRotation.Rotate90 || rot == PdfPageRotation.Rotate270)
				{
					(height, width) = (width, height);
				}
				// Rotation is always reset to none in this path; only the swapped dimensions
				// reflect it.
				rot = PdfPageRotation.RotateNone;

				var outBytes = IntPtr.Zero;
				int len = isHighQuality
					? PdfiumInterop.RenderPageBitmapHighQuality(doc_id.NativeId, page_index, (int)width,
						(int)height, (int)rot, (int)flags, out outBytes)
					: PdfiumInterop.RenderPageBitmap(doc_id.NativeId, page_index, (int)width, (int)height,
						(int)rot, (int)flags, out outBytes);
				if (len < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while rendering bitmap for page {page_index} in document {doc_id.NativeId}");
				}

				// The span points straight into native memory. `Image.Load` decodes it into
				// managed pixel storage before `FreeBytes` releases the buffer.
				var bytes = new ReadOnlySpan<byte>(outBytes.ToPointer(), len);
				if (isHighQuality)
				{
					images.Add(Image.Load<Rgba32>(bytes));
				}
				else
				{
					images.Add(Image.Load<Rgb24>(bytes));
				}
				PdfiumInterop.FreeBytes(outBytes);
			}

			if (flatten)
			{
				CloseDocument(doc_id);
			}

			return images;
		}

		/// <summary>
		/// Converts page bounds to pixels at `dpi` and shrinks them to fit the maximum dimensions
		/// while keeping the aspect ratio. Results are rounded to two decimals. Example: 2000 by
		/// 1000 with both limits 1500 exceeds only in width, giving 1500 by 750.
		/// </summary>
		internal static (double, double) CalculateWidthAndHeightByDPI(int? maxWidthPx, int? maxHeightPx, int dpi,
			double left, double right, double top, double bottom)
		{
			var width = UnitConverter.PointsToPixels(right - left, dpi);
			var height = UnitConverter.PointsToPixels(top - bottom, dpi);
			// A requested maximum can only lower the limit from `RenderLimits.MaxImageDimension`,
			// never raise it.
			int maxImageWidth = maxWidthPx.HasValue
				? Math.Min(RenderLimits.MaxImageDimension(), maxWidthPx.Value)
				: RenderLimits.MaxImageDimension();
			int maxImageHeight = maxHeightPx.HasValue
				? Math.Min(RenderLimits.MaxImageDimension(), maxHeightPx.Value)
				: RenderLimits.MaxImageDimension();
			bool awidth = maxImageWidth < width;
			bool aheight = maxImageHeight < height;
			double ratiot = width / height;
			double newWidth = width;
			double newHeight = height;

			if (awidth)
			{
				// When both dimensions exceed, the longer side is fitted: 3000 by 4000 with limits
				// 2500 is taller, so height becomes 2500 and width 0.75 * 2500 = 1875.
				if (aheight) // closest to MaxWidth or MaxHeight?
				{
					var otherSide = height > width;

					if (otherSide) // height > width, apply MaxHeight
					{
						newHeight = maxImageHeight;
						newWidth = ratiot * maxImageHeight;
					}
					else
					{
						newWidth = maxImageWidth;
						newHeight = maxImageWidth / ratiot;
					}
				}
				else
				{
					newWidth = maxImageWidth;
					newHeight = maxImageWidth / ratiot;
				}
			}
			else if (aheight)
			{
				newHeight = maxImageHeight;
				newWidth = ratiot * maxImageHeight;
			}

			newWidth = Math.Round(newWidth, 2);
			newHeight = Math.Round(newHeight, 2);
			return (newWidth, newHeight);
		}

		#endregion

		#region Metadata

		/// <summary>
		/// Reads one metadata property as a string, returning an empty string when the native
		/// length is zero; a negative length throws.
		/// </summary>
		public string GetMetadata(IDocumentId id, string name)
		{
			var len = PdfiumInterop.GetMetadataProperty(id.NativeId, name, out var faddr);
			var value = "";
			if (len < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving value of metadata property {name} in document {id.NativeId}");
			}
			else if (len > 0)
			{
				value = StringMarshaler.PointerToString(faddr, len);
				PdfiumInterop.FreeBytes(faddr);
			}

			return value;
		}

		/// <summary>
		/// Reads all metadata as one native buffer that `DictStringMarshaler` converts into a
		/// dictionary before the buffer is freed.
		/// </summary>
		public Dictionary<string, string> GetMetadataDict(IDocumentId id)
		{
			var length = PdfiumInterop.GetMetadataDict(id.NativeId, out var data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while getting metadata dictionary from document {id}");
			}
			var ret = DictStringMarshaler.PointerToDict(data);

			PdfiumInterop.FreeBytes(data);

			return ret;
		}

		/// <summary>
		/// Reads metadata key names as a native array of `len` strings, converts it and frees it.
		/// </summary>
		public List<string> GetMetadataKeys(IDocumentId id)
		{
			var len = PdfiumInterop.GetMetadataKeys(id.NativeId, out var data);
			if (len < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving metadata keys for document {id.NativeId}");
			}

			var ret = ArrayStringMarshaler.PointerToArray(data, len);
			PdfiumInterop.FreeBytes(data);

			return ret.ToList();
		}

		/// <summary>
		/// Removes a metadata key; a negative native result throws.
		/// </summary>
		public void RemoveMetadataKey(IDocumentId id, string key)
		{
			var res = PdfiumInterop.RemoveMetadataKey(id.NativeId, key);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while removing metadata key '{key}' in document {id}");
			}
		}
		
		/// <summary>
		/// Remove tags from a PDF document
		/// <param name="id">Pdfium document identifier</param>
		/// </summary>
		/// <exception cref="NativeException">Throws a native exception if the removal process fails.</exception>
		public void RemoveStructTree(IDocumentId id)
		{
			var res = PdfiumInterop.RemoveStructTree(id.NativeId);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while removing struct tree in document {id}");
			}
		}

		/// <summary>
		/// Sets one metadata property after checking the key is ASCII: every ASCII character is one
		/// UTF-8 byte, so the byte count equals the length only for ASCII. "Title" gives 5 and 5
		/// and passes; "Titlé" gives 6 bytes and 5 characters and throws. The value is not checked.
		/// </summary>
		public void SetMetadata(IDocumentId id, string name, string value)
		{
			var count = Encoding.UTF8.GetByteCount(name);
			if (count != name.Length)
			{
				throw new Exception($"Invalid metadata key '{name}': metadata keys can only contain ASCII characters");
			}
			var res = PdfiumInterop.SetMetadataProperty(id.NativeId, name, value);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while setting metadata property '{name}' to '{value}' in document {id.NativeId}");
			}
		}

		/// <summary>
		/// Serializes the whole dictionary into one string with `DictStringMarshaler` and sends it
		/// in a single native call.
		/// </summary>
		public void SetMetadataDict(IDocumentId id, Dictionary<string, string> metadataDict)
		{
			var res = PdfiumInterop.SetMetadataDict(id.NativeId, DictStringMarshaler.DictionaryToString(metadataDict));
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while setting metadata dictionary from document {id}");
			}
		}

		#endregion

		#region OCGs

		/// <summary>
		/// Reads the optional content group (layer) tree as a native array of pointers, one per
		/// layer. Null slots are skipped, so the collection can hold fewer layers than the native
		/// count. Each layer is read through its own scope object, and the outer array is freed
		/// afterwards.
		/// </summary>
		public OrderedContentGroupCollection GetOcgs(IDocumentId id)
		{
			Logger.Log($"Retrieving OCG / layer tree for document {id}", ConsoleColor.DarkYellow);
			int written = PdfiumInterop.GetOcgInfo(id.NativeId, out IntPtr outPtr);
			if (written < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving OCG layers for document {id}");
			}
			var layers = new List<OrderedContentGroup>(written);

			if (written == 0 || outPtr == IntPtr.Zero)
			{
				// nothing to read
				return new OrderedContentGroupCollection(layers);
			}

			// the native result is an array of pointers, one per layer
			int slotStride = IntPtr.Size;
			for (int i = 0; i < written; i++)
			{
				IntPtr slotValue = Marshal.ReadIntPtr(outPtr, i * slotStride);
				if (slotValue != IntPtr.Zero)                                   // skip empty slots
				{
					// The scope object is disposed right after the layer is read, before moving to
					// the next slot.
					using var nativeScope = new PdfiumOcgInfoNativeScope(slotValue);
					layers.Add(nativeScope.ReadNativeOcg());
				}
			}

			PdfiumInterop.FreeBytes(outPtr, 0);
			return new OrderedContentGroupCollection(layers);
		}

		#endregion

		#region ImageObjects

		/// <summary>
		/// Fetches image object data for a page and passes the native buffer and count to
		/// `ImageObjectCollection`.
		/// </summary>
		public ImageObjectCollection GetImageObjects(IDocumentId id, int page_index)
		{
			Logger.Log($"Retrieving image objects for document {id} page {page_index}", ConsoleColor.DarkYellow);
			int length = PdfiumInterop.GetImageInfo(id.NativeId, page_index, out IntPtr data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving image objects for document {id} page {page_index}");
			}
			var coll = new ImageObjectCollection(this, id, data, length, true);
			return coll;
		}

		#endregion

		#region PathObjects

		/// <summary>
		/// Fetches path object data for a page and passes the buffer to `PathObjectCollection`.
		/// </summary>
		public PathObjectCollection GetPathObjects(IDocumentId id, int page_index)
		{
			Logger.Log($"Retrieving path objects for document {id} page {page_index}", ConsoleColor.DarkYellow);
			int length = PdfiumInterop.GetPathInfo(id.NativeId, page_index, out IntPtr data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving path objects for document {id} page {page_index}");
			}
			var coll = new PathObjectCollection(this, id, data, length, true);
			return coll;
		}

		#endregion

		#region TextObjects

		/// <summary>
		/// Fetches text objects as stored on the page; the final `false` passed to the collection
		/// is the only difference from `GetConsolidatedTextObjects`.
		/// </summary>
		public TextObjectCollection GetTextObjects(IDocumentId id, int page_index)
		{
			Logger.Log($"Retrieving text objects for document {id} page {page_index}", ConsoleColor.DarkYellow);
			int length = PdfiumInterop.GetTextInfo(id.NativeId, page_index, out IntPtr data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving text objects for document {id} page {page_index}");
			}
			var coll = new TextObjectCollection(this, id, data, length, true, false);
			return coll;
		}

		/// <summary>
		/// Same native call as `GetTextObjects`; the final `true` passed to the collection selects
		/// the consolidated form.
		/// </summary>
		public TextObjectCollection GetConsolidatedTextObjects(IDocumentId id, int page_index)
		{
			Logger.Log($"Retrieving text objects for document {id} page {page_index}", ConsoleColor.DarkYellow);
			int length = PdfiumInterop.GetTextInfo(id.NativeId, page_index, out IntPtr data);
			if (length < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving text objects for document {id} page {page_index}");
			}
			var coll = new TextObjectCollection(this, id, data, length, true, true);
			return coll;
		}

		#endregion

		#region Editing

		/// <summary>
		/// Removes an image object using its native form; any result below 1 throws.
		/// </summary>
		public void RemoveImageObject(IDocumentId id, ImageObject image_object)
		{
			var result = PdfiumInterop.RemoveImageObject(id.NativeId, (IntPtr)new PdfiumImageObj(image_object));
			if (result < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while removing image object");
			}
		}

		public void RemovePathObject(IDocumentId id, IDocumentPathObject path_object)
		{
			var result = PdfiumInterop.RemovePathObject(id.NativeId, (IntPtr)new PdfiumPathObj(path_object));
			if (result < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while removing path object");
			}
		}

		public void RemoveTextObject(IDocumentId id, IDocumentTextObject text_object)
		{
			var result = PdfiumInterop.RemoveTextObject(id.NativeId, (IntPtr)new PdfiumTextObj(text_object));
			if (result < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while removing text object");
			}
		}

		/// <summary>
		/// Writes a changed image object back. After success, a `PdfImageObject` records its
		/// current scale, translation and rotation as the previous values, so the next update
		/// starts from what was just applied.
		/// </summary>
		public void UpdateImageObject(IDocumentId id, ImageObject image_object)
		{
			var result = PdfiumInterop.UpdateImageObject(id.NativeId, (IntPtr)new PdfiumImageObj(image_object), 0);
			if (result < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while updating image object");
			}
			if(image_object is PdfImageObject castedImageObj)
			{
				castedImageObj.PreviousScale = castedImageObj.Scale;
				castedImageObj.PreviousTranslate = castedImageObj.Translate;
				castedImageObj.PreviousRotation = castedImageObj.Rotation;
			}
		}

		public void UpdatePathObject(IDocumentId id, IDocumentPathObject path_object)
		{
			var result = PdfiumInterop.UpdatePathObject(id.NativeId, (IntPtr)new PdfiumPathObj(path_object), 0);
			if (result < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while updating path object");
			}
		}

		/// <summary>
		/// The native copy of the text object is disposed at the end of the method, after the
		/// update call has used its pointer.
		/// </summary>
		public void UpdateTextObject(IDocumentId id, IDocumentTextObject text_object)
		{
			// PdfiumTextObj
			using PdfiumTextObj updated_text_object = new PdfiumTextObj(text_object);
			
			int result = PdfiumInterop.UpdateTextObject(id.NativeId, updated_text_object.GetPointer(), 0);
			
			if (result < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while updating text object");
			}
		}

		#endregion

		#region Page

		/// <summary>
		/// Copies the listed pages, in the order given and including duplicates, into a new native
		/// document whose id is returned for the caller to close. The index array is freed before
		/// the result is checked.
		/// </summary>
		public IDocumentId CopyPages(IDocumentId srcId, IEnumerable<int> pageIndexes, bool copyBookmarks = false, string password = "")
		{
			// Convert page indexes list to a native array of indexes
			var ptr = Marshal.AllocHGlobal(sizeof(int) * pageIndexes.Count());
			Marshal.Copy(pageIndexes.ToArray(), 0, ptr, pageIndexes.Count());

			// Call the native API to copy the pages into a new document
			int result = PdfiumInterop.CopyDocumentPages(srcId.NativeId, ptr, pageIndexes.Count(), copyBookmarks, password);

			// Free the memory allocated for the pageIndexes array
			Marshal.FreeHGlobal(ptr);

			// Check for errors
			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while copying pages from document {srcId.NativeId} to a new document");
			}

			// Return the new document ID
			return new DocumentId(result);
		}

		/// <summary>
		/// Copies pages into a new document for rasterization. The indexes are materialized once,
		/// and the unmanaged array is freed in `finally` even when the error helper throws.
		/// </summary>
		public IDocumentId CopyPagesForRasterization(IDocumentId srcId, IEnumerable<int> pageIndexes)
		{
			var indexArray = pageIndexes as int[] ?? pageIndexes.ToArray();

			IntPtr ptr = Marshal.AllocHGlobal(sizeof(int) * indexArray.Length);
			
			try
			{
				Marshal.Copy(indexArray, 0, ptr, indexArray.Length);

				int result = PdfiumInterop.CopyDocumentPagesForRasterization(
					srcId.NativeId, 
					ptr, 
					indexArray.Length);

				if (result < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while copying pages (for rasterization) from document {srcId.NativeId} to a new document");
				}

				return new DocumentId(result);
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}

		/// <summary>
		/// Grows a page by the given amounts on each side; a negative native result throws.
		/// </summary>
		public void ExtendPageSize(IDocumentId id, int pageIndex, double left, double right, double top, double bottom)
		{
			var result = PdfiumInterop.ExtendPageSize(id.NativeId, pageIndex, left, right, top, bottom);
			if (result < 0)
			{
				RetrieveNativeErrorAndThrow(
					$"Error while extending page {pageIndex} in document {id.NativeId} by {left},{right},{top},{bottom}");
			}
		}

		/// <summary>
		/// Flattens each chosen page, or all pages when `pages` is null, and returns one result per
		/// page in the same order. Listed indexes are not range-checked beforehand, so a bad index
		/// fails at the native call.
		/// </summary>
		public List<FlattenResult> FlattenPages(IDocumentId id, IEnumerable<int> pages, FlattenStyle style)
		{
			using var nativeScope = NativeScope.Enter();
			
			ValidatePages(id, ref pages);

			var ret = new List<FlattenResult>();
			foreach (int page_index in pages)
			{
				int flattenSuccessCode = PdfiumInterop.FlattenPage(id.NativeId, page_index, (int)style);
				if (flattenSuccessCode < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while flattening page {page_index} of document {id.NativeId}");
				}

				ret.Add((FlattenResult)flattenSuccessCode);
			}

			return ret;
		}

		/// <summary>
		/// Public form of the bounds query: the four values are written through `ref`, and a
		/// negative result throws.
		/// </summary>
		public void GetPageBounds(IDocumentId id, int pageIndex, ref double left, ref double right, ref double top,
			ref double bottom)
		{
			int res = PdfiumInterop.GetPageBounds(id.NativeId, pageIndex, ref left, ref right, ref top, ref bottom);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving get page bound of document {id.NativeId}");
			}
		}

		/// <summary>
		/// Returns the page count; a negative value throws.
		/// </summary>
		public int GetPageCount(IDocumentId id)
		{
			using var nativeScope = NativeScope.Enter();
			
			int count = PdfiumInterop.GetPageCount(id.NativeId);
			if (count < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving page count of document {id.NativeId}");
			}

			return count;
		}

		/// <summary>
		/// Builds size and rotation info for every page. Height and width are absolute differences
		/// of the bounds, so their order does not matter.
		/// </summary>
		public IList<PdfDocumentPageInfo> GetPageInfo(IDocumentId id)
		{
			using var nativeScope = NativeScope.Enter();
			
			var ret = new List<PdfDocumentPageInfo>();
			var index_count = GetPageCount(id);
			for (int index = 0; index < index_count; index++)
			{
				double left = 0d, right = 0d, top = 0d, bottom = 0d;
				int res = PdfiumInterop.GetPageBounds(id.NativeId, index, ref left, ref right, ref top, ref bottom);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while retrieving bounds for page {index} of document {id.NativeId}");
				}

				var rot = GetPageRotation(id, index);
				var height = Math.Abs(bottom - top);
				var width = Math.Abs(right - left);
				var page = new PdfSystemDocumentPageInfo(height, width, rot, index);
				ret.Add(page);
			}

			return ret;
		}

		/// <summary>
		/// Single-page form; it casts the native rotation directly instead of going through
		/// `GetPageRotation`, with the same result.
		/// </summary>
		public PdfDocumentPageInfo GetPageInfo(IDocumentId id, int index)
		{
			using var nativeScope = NativeScope.Enter();
			
			double left = 0d, right = 0d, top = 0d, bottom = 0d;
			int res = PdfiumInterop.GetPageBounds(id.NativeId, index, ref left, ref right, ref top, ref bottom);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving bounds for page {index} of document {id.NativeId}");
			}

			var rot = (PdfPageRotation)PdfiumInterop.GetPageRotation(id.NativeId, index);
			var height = Math.Abs(bottom - top);
			var width = Math.Abs(right - left);
			return new PdfSystemDocumentPageInfo(height, width, rot, index);
		}

		/// <summary>
		/// The native rotation value is cast to the enum without checking for an error code.
		/// </summary>
		public PdfPageRotation GetPageRotation(IDocumentId id, int pageIndex)
		{
			return (PdfPageRotation)PdfiumInterop.GetPageRotation(id.NativeId, pageIndex);
		}

		/// <summary>
		/// Removes a set of pages and returns the count native code reports after the last removal.
		/// Indexes are de-duplicated and sorted, then each is adjusted for pages already removed.
		/// Removing every page is refused, so a null list, which means all pages, always throws.
		/// </summary>
		public int RemovePages(IDocumentId id, IEnumerable<int> pagesIn)
		{
			var pageCount = PdfiumInterop.GetPageCount(id.NativeId);
			if (pageCount < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving page count for document {id.NativeId}");
			}

			if (pagesIn == null)
			{
				pagesIn = Enumerable.Range(0, pageCount);
			}

			if (pagesIn.Any(p => p < 0 || p >= pageCount))
			{
				throw new ArgumentOutOfRangeException(nameof(pagesIn), "Invalid page number for removing pages");
			}

			// the code automatically fixes the required index changes due to shifting of pages after each earlier removal
			var result = GetPageCount(id);
			// Duplicates are dropped before counting, so {3, 3} removes one page.
			var pagesNew = pagesIn.Distinct().ToList();
			pagesNew.Sort();
			// If no page would remain, it throws, so a document cannot be emptied here.
			if (pagesNew.Count >= result)
			{
				throw new Exception($"Invalid number of pages for removal ({pagesNew.Count}) from document {id.NativeId} with {result} total pages");
			}

			// confirm all pages are in bounds before attempting to change them
			for (var index = 0; index < pagesNew.Count; index++)
			{
				var page = pagesNew[index];
				if (page < 0 || page >= result)
				{
					throw new Exception($"Invalid page index {page} for page removal from document {id.NativeId} with {result} total pages");
				}
			}

			// change all required indices and account for any page shifting from earlier deletions
			for (var index = 0; index < pagesNew.Count; index++)
			{
				// After sorting distinct indexes, every later entry is larger, so each is
				// decremented once per earlier removal. For pages {1, 3, 5} the first pass gives
				// [1, 2, 4] and the second [1, 2, 3].
				for (var nextIndex = index + 1; nextIndex < pagesNew.Count; nextIndex++)
				{
					if (pagesNew[nextIndex] >= pagesNew[index])
					{
						pagesNew[nextIndex] = pagesNew[nextIndex] - 1;
					}
				}
			}

			// begin deleting pages
			for (var index = 0; index < pagesNew.Count; index++)
			{
				var page = pagesNew[index];
				// The adjusted indexes match the shrinking document: removing 1, then 2, then 3
				// takes out the original pages 1, 3 and 5. An empty list removes nothing and
				// returns the original count.
				result = PdfiumInterop.RemovePage(id.NativeId, page);
				if (result < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while removing page {page} from document {id.NativeId}");
				}
			}

			Logger.Log($"Successfully removed {pagesNew.Count} pages; {result} remaining", ConsoleColor.DarkYellow);
			return result;
		}

		/// <summary>
		/// Changes a page's size; zero or negative dimensions throw before the native call.
		/// </summary>
		public void ResizePage(IDocumentId id, int pageIndex, double width, double height)
		{
			if (width <= 0 || height <= 0)
			{
				throw new ArgumentException($"Invalid width ({width}) and/or height ({height}) for resizing a page");
			}

			var res = PdfiumInterop.ResizePage(id.NativeId, pageIndex, width, height);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while resizing page {pageIndex} in document {id.NativeId} to {width}x{height}");
			}
		}

		/// <summary>
		/// Sets one rotation on the chosen pages, or all pages when `pages` is null. All indexes
		/// are checked before any change, so a bad index changes nothing. A native failure part way
		/// through leaves the earlier pages rotated.
		/// </summary>
		public void SetPageRotation(IDocumentId id, IEnumerable<int> pages, PdfPageRotation rotation)
		{
			var pageCount = PdfiumInterop.GetPageCount(id.NativeId);
			if (pageCount < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving page count for document {id.NativeId}");
			}

			if (pages == null)
			{
				pages = Enumerable.Range(0, pageCount);
			}

			if (pages.Any(p => p < 0 || p >= pageCount))
			{
				throw new ArgumentOutOfRangeException(nameof(pages), "Invalid page number for setting page rotation");
			}

			foreach (int page_index in pages)
			{
				var res = PdfiumInterop.SetPageRotation(id.NativeId, page_index, (int)rotation);
				if (res < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while setting rotation for page {page_index} in document {id.NativeId}");
				}
			}
		}

		#endregion

		#region Signatures

		/// <summary>
		/// Guards the in-memory signing calls: only one new signature can be applied to a document before it
		/// is saved and reopened, because each signature covers the bytes of the others.
		/// </summary>
		/// <exception cref="NotSupportedException">The document already holds a new, unsaved signature.</exception>
		private void ThrowIfDocumentAlreadyHasNewSignature(IDocumentId id)
		{
			// Counts signatures added to the open document but not yet saved; a negative count is
			// a native error.
			var count = PdfiumInterop.GetNewSignatureCount(id.NativeId);
			if (count < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving the new signature count for document {id.NativeId}");
			}

			if (count >= 1)
			{
				throw new NotSupportedException(MultiSignatureNotSupportedMessage);
			}
		}

		/// <summary>
		/// Adds a digital signature to the document, either into an existing signature field or as a new field.
		/// </summary>
		/// <exception cref="ArgumentNullException"><paramref name="signature"/> is <c>null</c>.</exception>
		/// <exception cref="NativeException">An error occurred while adding the signature natively.</exception>
		public int AddSignature(IDocumentId id, DigitalSignature signature, int pageIndex, SignaturePermissions perms)
		{
			if (signature == null)
			{
				throw new ArgumentNullException(nameof(signature),
					"Invalid (null) PDF signature when adding a new signature");
			}

			// A non-blank field name signs an existing field; otherwise a new signature field is
			// created on `pageIndex`.
			var signExisting = !string.IsNullOrWhiteSpace(signature.SignatureFieldName);
			if (signExisting && signature.SignatureImage != null)
			{
				throw new NotSupportedException(
					"SignatureImage cannot be combined with SignatureFieldName. Applying a signature " +
					"image rewrites the field's rectangle and page, which would move the pre-placed " +
					"signature block. Sign the named field without an image, or leave " +
					"SignatureFieldName unset to append a new field.");
			}

			// Only one pending signature is allowed per save, so a second call before saving
			// throws here.
			ThrowIfDocumentAlreadyHasNewSignature(id);

			var permsLast = new int[] { 999999999, 999999999, 999999999, 999999999 };

			// The key and certificate come from the signature object and are serialized into
			// signature data without revocation information; `subFilter` is set by that step.
			var (key, certificate) = DigitalSignatureHelper.GetKeyAndCertificate(signature);
			// Filter name written into the signature dictionary for both the existing-field and
			// new-field paths.
			string defaultFilter = "Adobe.PPKMS";
			string hashAlgorithmOid = HashGeneration.GetHashAlgorithmOid(signature.HashingAlgorithm);
			string signatureCmsSignatureOid = CmsSigningMechanisms.GetSigningMechanismOid(signature.CmsSigningType);

			var dataWithoutRevocationInfo = DigitalSignatureHelper.Serialize(key,
				certificate,
				defaultFilter,
				signature.Salt,
				hashAlgorithmOid,
				signatureCmsSignatureOid,
				out var subFilter);


			if (subFilter.ToUpper().Trim().Contains("ETSI.RFC3161"))
			{
				// RFC3161 does not work on certain systems when saving permissions in a 2nd save.
				perms = SignaturePermissions.NoPermissions;
			}

			// A missing signing date falls back to the current local time, and the chosen date is
			// stored back on the signature object.
			signature.SignatureDate = signature.SigningDate ?? DateTime.Now;
			string signTime = _dateFormatter.ToString(signature.SignatureDate.Value);

			// Placeholder overwritten by both branches; a native failure throws instead of leaving
			// it in place.
			var ret = -999;
			var unmanagedPdf = IntPtr.Zero;
			var unmanagedPermsLast = IntPtr.Zero;
			try
			{
				// The signature bytes and the permission array are copied into unmanaged memory
				// that the `finally` block frees on both success and failure.
				int unmanagedSize = dataWithoutRevocationInfo.Length;
				unmanagedPdf = Marshal.AllocHGlobal(unmanagedSize);
				Marshal.Copy(dataWithoutRevocationInfo, 0, unmanagedPdf, unmanagedSize);

				unmanagedPermsLast = Marshal.AllocHGlobal(4 * permsLast.Length);
				Marshal.Copy(permsLast, 0, unmanagedPermsLast, permsLast.Length);

				if (signExisting)
				{
					Logger.Log($"Signing document {id.NativeId} into existing signature field '{signature.SignatureFieldName}' of {dataWithoutRevocationInfo.Length} bytes, using sub filter of {subFilter} ({key.GetHashCode()})", ConsoleColor.DarkYellow);
					var resultSig = PdfiumInterop.SignExistingSignatureField(id.NativeId, signature.SignatureFieldName,
						signature.SigningContact, signature.Signer, signTime, signature.SigningLocation, signature.SigningReason,
						defaultFilter, subFilter, unmanagedPdf, dataWithoutRevocationInfo.Length, unmanagedPermsLast,
						permsLast.Length, (int)perms);
					Logger.Log($"Document {id.NativeId} signing result: {resultSig}", ConsoleColor.DarkYellow);

					if (resultSig < 0)
					{
						RetrieveNativeErrorAndThrow(
							$"Error while signing signature field '{signature.SignatureFieldName}'");
					}

					// For an existing field, the native result is returned unchanged.
					ret = resultSig;
				}
				else
				{
					Logger.Log($"Signing document {id.NativeId} with signature {signature.InternalName} of {dataWithoutRevocationInfo.Length} bytes, using sub filter of {subFilter} ({key.GetHashCode()})", ConsoleColor.DarkYellow);

					var resultapple = PdfiumInterop.AddSignature(id.NativeId, pageIndex, signature.InternalName,
						signature.SigningContact, signature.Signer, signTime, signature.SigningLocation, signature.SigningReason,
						defaultFilter, subFilter, unmanagedPdf, dataWithoutRevocationInfo.Length, unmanagedPermsLast,
						permsLast.Length, (int)perms);
					Logger.Log($"Document {id.NativeId} signing result: {resultapple}", ConsoleColor.DarkYellow);

					if (resultapple < 0)
					{
						RetrieveNativeErrorAndThrow("Error while adding signature");
					}

					// For a new field, the native result is lowered by one: a return of 1 gives 0,
					// which is also the index used for the signature image below.
					ret = resultapple - 1;
				}
				
			}
			finally
			{
				if (unmanagedPdf != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(unmanagedPdf);
				}

				if (unmanagedPermsLast != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(unmanagedPermsLast);
				}
			}


			// Draw signature image
			if (signature.SignatureImage != null)
			{
				Logger.Log($"Adding signature image for document {id.NativeId}", ConsoleColor.DarkYellow);
				var desiredWidth = signature.SignatureImage.SignatureImageSize.X;
				var desiredHeight = signature.SignatureImage.SignatureImageSize.Y;
				var desiredWidth2 = signature.SignatureImage.SignatureImageSize.Width;
				var desiredHeight2 = signature.SignatureImage.SignatureImageSize.Height;
				var xx = (SixLabors.ImageSharp.Image<Rgba32>)signature.SignatureImage.SigImage;
				AddSignatureImage(id, xx,
					signature.SignatureImage.SigPage, ret, desiredWidth, desiredHeight, desiredWidth2, desiredHeight2);
			}

			return ret;
		}

		/// <summary>
		/// Signs through an external signer. The current document is saved, reopened as a separate
		/// copy and prepared there, so the caller's open document is not changed. The signer writes
		/// its signature into the prepared bytes, which are returned, and the copy is closed in
		/// `finally` even when signing fails.
		/// </summary>
		public byte[] AddSignatureHsm(IDocumentId id, CryptoSigner signer, int pageIndex, PdfSignature signatureImage,
			SignaturePermissions perms, string password = "", string ownerPassword = "")
		{
			// The signer must be initialized before any document work starts.
			if (!signer.Initialized)
			{
				throw new InvalidOperationException("Signer not initialized");
			}

			ThrowIfDocumentAlreadyHasNewSignature(id);

			var pdfBytes = GetBytes(id, false);
			var signatureDocumentId = OpenDocument((ReadOnlySpan<byte>)pdfBytes, password, ownerPassword);
			try
			{
				AllocateImageInfo(signatureImage, out var imgBytes, out var alphaData, out var imgX, out var imgY,
					out var imgWight, out var imgHeight, out var desiredWidth, out var desiredHeight);

				// The certificate subject fills both the signer-name and contact slots, and the
				// issuer fills the location slot; the image is sent as 3 bytes per pixel with the
				// JPEG flag set.
				var dataToAdd = GetDataToSign(signatureDocumentId, pageIndex, perms, signer.PdfSignatureSpace, signer.Certificate.SubjectDN.ToString(), signer.Certificate.SubjectDN?.ToString(), signer.Certificate.IssuerDN?.ToString(), signer.CertFilter, signer.CertSubFilter, signer.SignerSpace, imgBytes, alphaData, imgX, imgY, imgWight, imgHeight, desiredWidth, desiredHeight,3,1, out var startSign, out var endSign, out var dataToSign, out var index);

				// The signer receives the prepared PDF, the data to sign and the two byte offsets;
				// `dataToSign` is the prepared PDF that is returned after signing.
				signer.SignData(dataToSign, dataToAdd, endSign, startSign);

				return dataToSign;
			}
			finally
			{
				CloseDocument(signatureDocumentId);
			}
		}

		/// <summary>
		/// Attaches an image to a signature's appearance. The bitmap is encoded as JPEG, which
		/// carries no alpha, and its alpha channel is extracted separately and sent alongside. The
		/// call uses 3 bytes per pixel with the JPEG flag set.
		/// </summary>
		public unsafe void AddSignatureImage(IDocumentId id, SixLabors.ImageSharp.Image<Rgba32> bitmap, int pageIndex,
			int signatureIndex, double x, double y, double desiredWidth, double desiredHeight)
		{
			if (bitmap == null)
			{
				throw new ArgumentNullException(nameof(bitmap), "Invalid (null) bitmap for drawing images onto a document");
			}

			ReadOnlySpan<byte> bitmapAsSpan = null;
			using (MemoryStream ms = new MemoryStream())
			{
				bitmap.SaveAsJpeg(ms);
				bitmapAsSpan = ms.ToArray();
			}

			// Without an alpha channel the helper returns a zero pointer and length, and the image
			// is drawn without transparency.
			ExtractAlphaData(bitmap, out IntPtr alphaData, out int alphaDataLength);
			int result = 0;
			fixed (byte* bitmapPtr = &MemoryMarshal.GetReference(bitmapAsSpan))
			{
				var bitmapIdPtr = new IntPtr(bitmapPtr);
				result = PdfiumInterop.AddSignatureImage(id.NativeId, pageIndex, signatureIndex, bitmapIdPtr,
					bitmapAsSpan.Length, x, y, bitmap.Width, bitmap.Height, desiredWidth, desiredHeight, 3, 1, alphaData, alphaDataLength);
			}

			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while drawing signature image");
			}
		}

		/// <summary>
		/// Converts the document to the chosen PDF/A version using an ICC profile and an embedded
		/// XMP metadata template. A null or empty profile is replaced by the embedded sRGB profile.
		/// Both unmanaged copies are freed after the call, before the result is checked.
		/// </summary>
		public void ConvertToPdfA(IDocumentId id, byte[] iccBytes, IronPdf.InternalPdfAVersion pdfAVersion)
		{
			if (iccBytes == null || iccBytes.Length < 1)
			{
				// Use default sRGB ICC color profile
				using (var ms = new MemoryStream())
				using (var iccProfile = EmbeddedResources.GetRGBAsciiICC())
				{
					iccProfile.CopyTo(ms);
					iccBytes = ms.ToArray();
				}
			}

			var iccPointer = Marshal.AllocHGlobal(iccBytes.Length);
			Marshal.Copy(iccBytes, 0, iccPointer, iccBytes.Length);

			using var ms1 = new MemoryStream();
			using var xmpStream = EmbeddedResources.GetPdfAXmpMetadataStream();

			xmpStream.CopyTo(ms1);
			var xmpBytes = ms1.ToArray();
			var xmpPointer = Marshal.AllocHGlobal(xmpBytes.Length);
			Marshal.Copy(xmpBytes, 0, xmpPointer, xmpBytes.Length);

			var result = PdfiumInterop.PdfAConverter(id.NativeId, xmpPointer, xmpBytes.Length,
													 iccPointer, iccBytes.Length, pdfAVersion);
			
			Marshal.FreeHGlobal(xmpPointer);
			Marshal.FreeHGlobal(iccPointer);

			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while converting {pdfAVersion.ToString()}");
			}
		}

		/// <summary>
		/// Embeds a file for PDF/A with descriptive fields chosen by the index arguments, which are
		/// passed through unchanged; the unmanaged copy of the file is freed before the result is
		/// checked.
		/// </summary>
		public void EmbedFileToPdfA(IDocumentId id, byte[] embedFileBytes, string embedFileName, string afDesc, int conformLvlIdx, int docTypeIdx, int propVerIdx, int schNamespaceIdx, int schPrefixIdx, int afRelIdx)
		{
			IntPtr unmanagedPointer = Marshal.AllocHGlobal(embedFileBytes.Length);

			if(unmanagedPointer == IntPtr.Zero)
			{
				throw new OutOfMemoryException("Failed to allocate memory for embedding file.");
			}

			Marshal.Copy(embedFileBytes, 0, unmanagedPointer, embedFileBytes.Length);

			var res = PdfiumInterop.EmbedFileToPdfA(id.NativeId, unmanagedPointer, embedFileBytes.Length, embedFileName, afDesc, conformLvlIdx, docTypeIdx, propVerIdx, schNamespaceIdx, schPrefixIdx, afRelIdx);

			Marshal.FreeHGlobal(unmanagedPointer);

			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while embedding file to PDF/A");
			}
		}

		/// <summary>
		/// Changes the PDF to PDF/UA-1 according to the document.
		/// </summary>
		public void ConvertToPdfUA(IDocumentId id, int naturalLangIndex, PdfUAVersions pdfUAVersion)
		{
			using (var ms = new MemoryStream())
			using (var iccProfileStream = EmbeddedResources.GetRGBAsciiICC())
			{
				// Use default sRGB ICC color profile
				iccProfileStream.CopyTo(ms);
				var iccBytes = ms.ToArray();
				var iccPointer = Marshal.AllocHGlobal(iccBytes.Length);
				Marshal.Copy(iccBytes, 0, iccPointer, iccBytes.Length);

				// Language Code
				var langIndex = new NaturalLanguageProvider();
				var naturalLangStr = langIndex.GetNaturalLang(naturalLangIndex);

				var result = PdfiumInterop.ApplyPdfUACompliance(id.NativeId, iccPointer, iccBytes.Length, naturalLangStr, pdfUAVersion);

				Marshal.FreeHGlobal(iccPointer);

				if (result < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while converting to PDF/UA version {pdfUAVersion.PdfUAToString()}");
				}
			}
		}

		/// <summary>
		/// Sets alternative text on one image; blank text throws `ArgumentException` before the
		/// native call.
		/// </summary>
		public void SetImageAltText(IDocumentId id, int pageIndex, int imageIndex, string altText)
		{
			if (string.IsNullOrWhiteSpace(altText))
			{
				throw new ArgumentException("Alt text must be a non-empty string.", nameof(altText));
			}

			var result = PdfiumInterop.SetImageAltText(id.NativeId, pageIndex, imageIndex, altText);

			if (result < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while setting alt text on image {imageIndex} of page {pageIndex} in document {id.NativeId}");
			}
		}

		/// <summary>
		/// Changes the PDF to PDF/UA-1 according to the Html content.
		/// </summary>
		public void ConvertToPdfUAForScreenReader(IDocumentId id, string htmlDom, int naturalLangIndex)
		{
			using (var ms = new MemoryStream())
			using (var iccProfileStream = EmbeddedResources.GetRGBAsciiICC())
			{
				// Use default sRGB ICC color profile
				iccProfileStream.CopyTo(ms);
				var iccBytes = ms.ToArray();
				var iccPointer = Marshal.AllocHGlobal(iccBytes.Length);
				Marshal.Copy(iccBytes, 0, iccPointer, iccBytes.Length);

				// Language Code
				var langIndex = new NaturalLanguageProvider();
				var naturalLangStr = langIndex.GetNaturalLang(naturalLangIndex);

				var result = PdfiumInterop.ApplyPdfUAComplianceForScreenReader(id.NativeId, iccPointer, iccBytes.Length, htmlDom, naturalLangStr);

				Marshal.FreeHGlobal(iccPointer);

				if (result < 0)
				{
					RetrieveNativeErrorAndThrow($"Error while rendering PDF/UA-1 from Html");
				}
				
			}
		}

		/// <summary>
		/// Returns a signature's byte range as integers. The native length is in bytes, so 16 bytes
		/// become 4 integers: the first range's offset and length, then the second's. A length
		/// below 1 throws.
		/// </summary>
		public int[] GetSignatureByteRange(IDocumentId id, int index)
		{
			var length = PdfiumInterop.GetSignatureByteRange(id.NativeId, index, out var ptr);
			if (length < 1)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving byte range for signature {index} in document {id.NativeId}");
			}

			var ret = new int[length / 4];
			Marshal.Copy(ptr, ret, 0, length / 4);
			PdfiumInterop.FreeBytes(ptr);

			return ret;
		}

		/// <summary>
		/// Counts signatures by fully reading them through `GetSignatures`, including their
		/// contents.
		/// </summary>
		public int GetSignatureCount(IDocumentId id)
		{
			// maintain backwards compatibility
			return GetSignatures(id).Count;
		}

		/// <summary>
		/// Reads the signatures and, when there are any, the duplicated field names, then hands
		/// both with the saved bytes to the verifier. With no signatures the name set is null.
		/// </summary>
		public List<VerifiedDigitalSignature> GetVerifiedSignatures(IDocumentId id, byte[] data, bool detectIncrementalTampering = false)
		{
			var signatures = GetSignatures(id);
			// Compute the set of field names that appear on more than one signature field.
			// Off the hot path: only when at least one signature was found.
			var collisions = signatures.Count > 0
				? GetDuplicateFieldNames(id)
				: null;
			var ret = DigitalSignatureHelper.VerifySignatures(signatures, data, id, detectIncrementalTampering, collisions);

			return ret;
		}

		/// <summary>
		/// Returns the field names (/T) that appear on more than one form field, so a signature on a
		/// colliding field cannot have its verdict taken from a name-keyed lookup. Comparison is
		/// case-sensitive and ordinal. On a failure to enumerate the fields an empty set is returned.
		/// </summary>
		private HashSet<string> GetDuplicateFieldNames(IDocumentId id)
		{
			try
			{
				// Only fields whose partial name equals their full name are grouped. Two fields
				// both named "Sig" produce {"Sig"}, while a field named "Parent.Sig" with partial
				// name "Sig" is left out.
				return new HashSet<string>(
					GetFormFields(id)
						.Where(field => !string.IsNullOrEmpty(((FormField)field).PartialName)
							&& string.Equals(((FormField)field).PartialName, ((FormField)field).Name, StringComparison.Ordinal))
						.GroupBy(field => ((FormField)field).PartialName, StringComparer.Ordinal)
						.Where(group => group.Count() > 1)
						.Select(group => group.Key),
					StringComparer.Ordinal);
			}
			catch (Exception ex)
			{
				Logger.Log("Warning: Failed to enumerate form fields for duplicate field name detection.", ex, ConsoleColor.DarkRed);
				return new HashSet<string>(StringComparer.Ordinal);
			}
		}

		/// <summary>
		/// Removes all signatures and their associated data from the document.
		/// </summary>
		/// <param name="id">Document identifier</param>
		/// <exception cref="NativeException">Something went wrong removing signatures.</exception>
		public void RemoveSignatures(IDocumentId id)
		{
			var res = PdfiumInterop.RemoveSignatures(id.NativeId);
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while removing signatures in document {id.NativeId}");
			}
		}

		/// <summary>
		/// Reads all signatures through one native call that returns parallel arrays, one entry per
		/// signature. Each top-level array is copied and freed at once. Each per-signature buffer
		/// is freed through `FreeAndClear`, which zeroes its slot, so the cleanup in `finally`
		/// frees only what a broken loop left behind and never frees the same pointer twice.
		/// </summary>
		internal static List<PdfSignatureInfo> GetSignatures(IDocumentId id)
		{
			var ret = new List<PdfSignatureInfo>();

			var res = PdfiumInterop.GetSignatures(id.NativeId, out var indexesPtr, out var contentsLengthsPtr,
				out var contentsPtr, out var byteRangeLengthsPtr, out var byteRangesPtr, out var subFilterLengthsPtr,
				out var subFiltersPtr, out var reasonLengthsPtr, out var reasonsPtr, out var locationLengthsPtr,
				out var locationsPtr, out var contactLengthsPtr, out var contactsPtr, out var timeLengthsPtr,
				out var timesPtr, out var reservedPtr, out var signerNameLengthsPtr, out var signerNamesPtr,
				out var fieldNameLengthsPtr, out var fieldNamesPtr, out var etsiLengthsPtr, out var etsiPtr);
			// A negative result throws, and zero returns an empty list before any array is read.
			if (res < 0)
			{
				RetrieveNativeErrorAndThrow($"Error while retrieving digital signatures");
			}
			else if (res < 1)
			{
				// No signatures
				return ret;
			}

			var indexes = new int[res];
			var contentsLengths = new int[res];
			var contentsPtrs = new IntPtr[res];
			var contents = new byte[res][];
			var byteRangeLengths = new int[res];
			var byteRangePtrs = new IntPtr[res];
			var byteRanges = new int[res][];
			var subFilterLengths = new int[res];
			var subFilterPtrs = new IntPtr[res];
			var reasonLengths = new int[res];
			var reasonPtrs = new IntPtr[res];
			var locationLengths = new int[res];
			var locationPtrs = new IntPtr[res];
			var contactLengths = new int[res];
			var contactPtrs = new IntPtr[res];
			var timeLengths = new int[res];
			var timePtrs = new IntPtr[res];
			var reserved = new int[res];
			var signerNameLengths = new int[res];
			var signerNamePtrs = new IntPtr[res];
			var fieldNameLengths = new int[res];
			var fieldNamePtrs = new IntPtr[res];
			var etsiLengths = new int[res];
			var etsiPtrs = new IntPtr[res];
			var etsiData = new byte[res][];

			// Each array holds `res` entries; with 2 signatures, two integers or two pointers are
			// copied from each.
			Marshal.Copy(indexesPtr, indexes, 0, res);
			PdfiumInterop.FreeBytes(indexesPtr);

			Marshal.Copy(contentsLengthsPtr, contentsLengths, 0, res);
			PdfiumInterop.FreeBytes(contentsLengthsPtr);

			Marshal.Copy(contentsPtr, contentsPtrs, 0, res);
			PdfiumInterop.FreeBytes(contentsPtr);

			Marshal.Copy(byteRangeLengthsPtr, byteRangeLengths, 0, res);
			PdfiumInterop.FreeBytes(byteRangeLengthsPtr);

			Marshal.Copy(byteRangesPtr, byteRangePtrs, 0, res);
			PdfiumInterop.FreeBytes(byteRangesPtr);

			Marshal.Copy(subFilterLengthsPtr, subFilterLengths, 0, res);
			PdfiumInterop.FreeBytes(subFilterLengthsPtr);

			Marshal.Copy(subFiltersPtr, subFilterPtrs, 0, res);
			PdfiumInterop.FreeBytes(subFiltersPtr);

			Marshal.Copy(reasonLengthsPtr, reasonLengths, 0, res);
			PdfiumInterop.FreeBytes(reasonLengthsPtr);

			Marshal.Copy(reasonsPtr, reasonPtrs, 0, res);
			PdfiumInterop.FreeBytes(reasonsPtr);

			Marshal.Copy(locationLengthsPtr, locationLengths, 0, res);
			PdfiumInterop.FreeBytes(locationLengthsPtr);

			Marshal.Copy(locationsPtr, locationPtrs, 0, res);
			PdfiumInterop.FreeBytes(locationsPtr);

			Marshal.Copy(contactLengthsPtr, contactLengths, 0, res);
			PdfiumInterop.FreeBytes(contactLengthsPtr);

			Marshal.Copy(contactsPtr, contactPtrs, 0, res);
			PdfiumInterop.FreeBytes(contactsPtr);

			Marshal.Copy(timeLengthsPtr, timeLengths, 0, res);
			PdfiumInterop.FreeBytes(timeLengthsPtr);

			Marshal.Copy(timesPtr, timePtrs, 0, res);
			PdfiumInterop.FreeBytes(timesPtr);

			Marshal.Copy(reservedPtr, reserved, 0, res);
			PdfiumInterop.FreeBytes(reservedPtr);

			Marshal.Copy(signerNameLengthsPtr, signerNameLengths, 0, res);
			PdfiumInterop.FreeBytes(signerNameLengthsPtr);

			Marshal.Copy(signerNamesPtr, signerNamePtrs, 0, res);
			PdfiumInterop.FreeBytes(signerNamesPtr);

			Marshal.Copy(fieldNameLengthsPtr, fieldNameLengths, 0, res);
			PdfiumInterop.FreeBytes(fieldNameLengthsPtr);

			Marshal.Copy(fieldNamesPtr, fieldNamePtrs, 0, res);
			PdfiumInterop.FreeBytes(fieldNamesPtr);

			Marshal.Copy(etsiLengthsPtr, etsiLengths, 0, res);
			PdfiumInterop.FreeBytes(etsiLengthsPtr);

			Marshal.Copy(etsiPtr, etsiPtrs, 0, res);
			PdfiumInterop.FreeBytes(etsiPtr);


			try
			{
				for (int i = 0; i < res; i++)
				{
					contents[i] = new byte[contentsLengths[i]];
					Marshal.Copy(contentsPtrs[i], contents[i], 0, contentsLengths[i]);
					FreeAndClear(contentsPtrs, i);

					byteRanges[i] = new int[byteRangeLengths[i]];
					Marshal.Copy(byteRangePtrs[i], byteRanges[i], 0, byteRangeLengths[i]);
					FreeAndClear(byteRangePtrs, i);

					var subFilterString = StringMarshaler.PointerToString(subFilterPtrs[i], subFilterLengths[i]);
					FreeAndClear(subFilterPtrs, i);

					var reasonString = StringMarshaler.PointerToString(reasonPtrs[i], reasonLengths[i]);
					FreeAndClear(reasonPtrs, i);

					var locationString = StringMarshaler.PointerToString(locationPtrs[i], locationLengths[i]);
					FreeAndClear(locationPtrs, i);

					var contactString = StringMarshaler.PointerToString(contactPtrs[i], contactLengths[i]);
					FreeAndClear(contactPtrs, i);

					var timeString = StringMarshaler.PointerToString(timePtrs[i], timeLengths[i]);
					FreeAndClear(timePtrs, i);

					var signerNameString = StringMarshaler.PointerToString(signerNamePtrs[i], signerNameLengths[i]);
					FreeAndClear(signerNamePtrs, i);

					var fieldNameString = StringMarshaler.PointerToString(fieldNamePtrs[i], fieldNameLengths[i]);
					FreeAndClear(fieldNamePtrs, i);

					etsiData[i] = new byte[etsiLengths[i]];
					// ETSI data is copied only when present; an empty entry stays a zero-length
					// array.
					if (etsiLengths[i] > 0)
					{
						Marshal.Copy(etsiPtrs[i], etsiData[i], 0, etsiLengths[i]);
					}
					FreeAndClear(etsiPtrs, i);

					// Revocation data is only attached for adbe.x509.rsa_sha1 signatures
					var signedWithType = string.Equals(subFilterString?.Trim(), "adbe.x509.rsa_sha1", StringComparison.OrdinalIgnoreCase);
					PdfSignatureInfo sig = signedWithType && etsiData[i].Length != 0
						? new PdfSignatureInfo(contents[i], etsiData[i])
						: new PdfSignatureInfo(contents[i]);

					// convert UTC to local time
					if (!string.IsNullOrWhiteSpace(timeString))
					{
						var formatter = new ISOStringDateFormatter();
						// Native times are parsed and converted from UTC to local time, and a
						// blank time leaves `SignedTime` unset.
						sig.SignedTime = formatter.ToDateTime(timeString).ToLocalTime();
					}

					sig.ByteRange = byteRanges[i];
					sig.SigningReason = reasonString;
					sig.SigningLocation = locationString;
					sig.SigningContact = contactString;
					sig.SubFilter = subFilterString;
					sig.Contents = contents[i];
					sig.SignerName = signerNameString;
					sig.FieldName = fieldNameString;

					ret.Add(sig);
				}
			}
			finally
			{
				// final cleanup just in case the loop broke
				FreeRemaining(contentsPtrs, byteRangePtrs, subFilterPtrs, reasonPtrs, locationPtrs, contactPtrs,
					timePtrs, signerNamePtrs, fieldNamePtrs, etsiPtrs);
			}

			return ret;
		}

		/// <summary>
		/// Frees one native buffer and zeroes its slot. A zero slot is skipped, so calling it again
		/// for the same index is harmless.
		/// </summary>
		private static void FreeAndClear(IntPtr[] pointers, int index)
		{
			if (pointers[index] == IntPtr.Zero)
			{
				return;
			}

			PdfiumInterop.FreeBytes(pointers[index]);
			pointers[index] = IntPtr.Zero;
		}

		/// <summary>
		/// Frees every slot not already cleared across all the given pointer arrays.
		/// </summary>
		private static void FreeRemaining(params IntPtr[][] pointerArrays)
		{
			foreach (var array in pointerArrays)
			{
				for (int i = 0; i < array.Length; i++)
				{
					FreeAndClear(array, i);
				}
			}
		}

		/// <summary>
		/// Copies a bitmap's alpha channel into newly allocated unmanaged memory for the caller.
		/// Pixel formats without alpha leave a zero pointer and a length of 0.
		/// </summary>
		internal static void ExtractAlphaData(Image<Rgba32> bitmap, out IntPtr firstPixelAlphaData,
			out int alphaDataLength)
		{
			firstPixelAlphaData = IntPtr.Zero;

			try
			{
				byte[] alphaData = bitmap.GetPixelDataAlpha();
				alphaDataLength = alphaData.Length;

				firstPixelAlphaData = Marshal.AllocHGlobal(alphaData.Length);
				Marshal.Copy(alphaData, 0, firstPixelAlphaData, alphaData.Length);
			}
			catch (NotSupportedException)
			{
				// The specified operation is not supported to image pixel formats that have no Alpha component.
				// Skip setting signature alpha
				alphaDataLength = 0;
			}
		}

		/// <summary>
		/// Prepares signature image data for `GetDataToSign`. With no image, every output is zero
		/// or empty, so no image is drawn. Otherwise the image is encoded as JPEG, its alpha is
		/// extracted, and position and size come from `SignatureImageSize`.
		/// </summary>
		private static void AllocateImageInfo(PdfSignature signatureImage, out byte[] imgBytes,
			out byte[] alphaData,
			out int imgX, out int imgY,
			out int imgWight, out int imgHeight, out int desiredWidth, out int desiredHeight)
		{
			alphaData = Array.Empty<byte>();
			
			imgBytes = Array.Empty<byte>();
			imgX = 0;
			imgY = 0;
			imgWight = 0;
			imgHeight = 0;
			desiredWidth = 0;
			desiredHeight=0;

			if (signatureImage != null)
			{
				var xx = (SixLabors.ImageSharp.Image<Rgba32>) signatureImage.SigImage;
				using (MemoryStream ms = new MemoryStream())
				{
					xx.SaveAsJpeg(ms);
					imgBytes = ms.ToArray();
					alphaData = xx.GetPixelDataAlpha();
					imgX = signatureImage.SignatureImageSize.X;
					imgY = signatureImage.SignatureImageSize.Y;
					imgWight = xx.Width;
					imgHeight = xx.Height;
					desiredWidth = signatureImage.SignatureImageSize.Width;
					desiredHeight = signatureImage.SignatureImageSize.Height;
				}
			}

		}

		#endregion

		#endregion
	}
}
