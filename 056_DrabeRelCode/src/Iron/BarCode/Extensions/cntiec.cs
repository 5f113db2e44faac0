using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// Represents a PDF text object in the Pdfium library.
	/// Implements the <see cref="T:Iron.Extensions.cntiej" />
	/// Implements the <see cref="T:IronSoftware.Abstractions.Pdf.IDocumentTextObject" />
	/// </summary>
	/// <seealso cref="T:Iron.Extensions.cntiej" />
	/// <seealso cref="T:IronSoftware.Abstractions.Pdf.IDocumentTextObject" />
	internal partial class cntiec : cntiej, cntidm, IPdfDocumentObject, IDocumentObject, IDocumentTextObject, IBoundedPdfDocumentObject, IBounded, ITransformable, IColored, ICloneable, IJsonSerializable, IMarshalableStruct, IDisposable
	{
		public cntifl xegrlb
		{
			get
			{
				return interopContext;
			}
			set
			{
				interopContext = value;
			}
		}

		/// <summary>
		/// Gets or sets the ID of the document that contains the object.
		/// </summary>
		/// <value>The value of the ID of the document that contains the object.</value>
		public IDocumentId DocumentId
		{
			get
			{
				return documentId;
			}
			set
			{
				documentId = value;
			}
		}

		/// <summary>
		/// Gets or sets the index number for the object.
		/// </summary>
		/// <value>The value of the index number for the object.</value>
		public uint ObjNum
		{
			get
			{
				return objNum;
			}
			set
			{
				objNum = value;
			}
		}

		/// <summary>
		/// Gets or sets the index number of the page on which this object is.
		/// </summary>
		/// <value>The value of the index number of the page.</value>
		public uint PageIndex
		{
			get
			{
				return pageIndex;
			}
			set
			{
				pageIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the bounding box for the object.
		/// </summary>
		/// <value>The value of the bounding box for the object.</value>
		public RectangleF BoundingBox
		{
			get
			{
				return boundingBox;
			}
			set
			{
				boundingBox = value;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating the scale of the object.
		/// </summary>
		/// <value>The value of the object scale.</value>
		public PointF Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating the translation of the object.
		/// </summary>
		/// <value>The value of the object translation.</value>
		public PointF Translate
		{
			get
			{
				return translate;
			}
			set
			{
				translate = value;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating the rotation angle of the object.
		/// </summary>
		/// <value>The value of the object rotation.</value>
		public double Rotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
			}
		}

		/// <summary>
		/// The private _CorrectBBoxBottom.
		/// </summary>
		public double? dsnjfy
		{
			get
			{
				return correctBBoxBottom;
			}
			set
			{
				correctBBoxBottom = value;
			}
		}

		/// <summary>
		/// The private _CorrectBBoxRight.
		/// </summary>
		public double? dsnjfz
		{
			get
			{
				return correctBBoxRight;
			}
			set
			{
				correctBBoxRight = value;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating the matrix of object.
		/// </summary>
		/// <value>The value of the object matrix.</value>
		public MatrixStruct Matrix
		{
			get
			{
				return matrix;
			}
			set
			{
				matrix = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the text fill.
		/// </summary>
		/// <value>The color of the fill.</value>
		public Color FillColor
		{
			get
			{
				return fillColor;
			}
			set
			{
				fillColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the text outline.
		/// </summary>
		/// <value>The color of text outline</value>
		public Color StrokeColor
		{
			get
			{
				return strokeColor;
			}
			set
			{
				strokeColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the font size for the text.
		/// </summary>
		/// <value>The value of the font size.</value>
		public float FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text should be bolded.
		/// </summary>
		/// <value>The value of the bold.</value>
		public bool IsBold
		{
			get
			{
				return isBold;
			}
			set
			{
				isBold = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text should be italicized.
		/// </summary>
		/// <value>The value of the italic.</value>
		public bool IsItalic
		{
			get
			{
				return isItalic;
			}
			set
			{
				isItalic = value;
			}
		}

		/// <summary>
		/// Gets or sets the font of the text.
		/// </summary>
		/// <value>The value of the font.</value>
		public IDocumentFontObject Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}

		/// <summary>
		/// Gets or sets the rendering mode for the text.
		/// </summary>
		/// <value>The value of the render mode.</value>
		public TextRenderModes RenderMode
		{
			get
			{
				return renderMode;
			}
			set
			{
				renderMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the text contents of the text object.
		/// </summary>
		/// <value>The value of the text contents.</value>
		public string Contents
		{
			get
			{
				return contents;
			}
			set
			{
				contents = value;
			}
		}

		/// <summary>
		/// Gets the index number of the first character in the text object.
		/// </summary>
		/// <value>The vlaue of the index number of the first character.</value>
		public int ContentStart
		{
			get
			{
				return contentStart;
			}
			set
			{
				contentStart = value;
			}
		}

		/// <summary>
		/// The ZOrder relative to other objects on the same page.
		/// </summary>
		public RelativeZOrder ZOrder
		{
			get
			{
				return zOrder;
			}
			set
			{
				zOrder = value;
			}
		}

		/// <summary>
		/// This property defines the absolute Z position of this object in the page.
		/// 0 is the bottom, larger numbers are further to the front.
		/// </summary>
		public long ZPosition
		{
			get
			{
				return zPosition;
			}
			set
			{
				zPosition = value;
			}
		}

		private nint pointer = IntPtr.Zero;

		private cntieb nativeStruct;

		private cntifu fontPointerObject;

		private bool disposed;

		private cntifl interopContext;

		private IDocumentId documentId;

		private uint objNum;

		private uint pageIndex;

		private RectangleF boundingBox = RectangleF.Empty;

		private PointF scale = PointF.Empty;

		private PointF translate = PointF.Empty;

		private double rotation;

		private bool pointerIsExternal;

		private double? correctBBoxBottom;

		private double? correctBBoxRight;

		private MatrixStruct matrix = new MatrixStruct();

		private Color fillColor = Color.Black;

		private Color strokeColor = Color.Black;

		private float fontSize = cntiik.hvdwhk(18);

		private bool isBold;

		private bool isItalic;

		private IDocumentFontObject font = new cntiee();

		private TextRenderModes renderMode = unchecked((TextRenderModes)(-1));

		private string contents = "";

		private int contentStart;

		private RelativeZOrder zOrder = (RelativeZOrder)cntiik.hvdwhi(0);

		private long zPosition;

		/// <summary>
		/// Performs an implicit conversion from <see cref="T:Iron.Extensions.cntiec" /> to <see cref="T:System.IntPtr" />.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <returns>
		/// The result of the conversion.
		/// </returns>
		public static implicit operator nint(cntiec settings)
		{
			// Each conversion calls GetPointer, which rebuilds the native struct and allocates
			// unmanaged memory, so the result must be released through DeletePointer or Dispose.
			return settings.GetPointer();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Iron.Extensions.cntiec" /> class.
		/// </summary>
		/// <param name="textObject">The text object to copy.</param>
		internal cntiec(IDocumentTextObject textObject)
		{
			// Copies the fields one by one from any implementation of the text interface;
			// unmanaged state (pointer, native struct, font pointer object) is not copied, so the
			// new object allocates its own on the next GetPointer call.
			DocumentId = textObject.DocumentId;
			ObjNum = textObject.ObjNum;
			ContentStart = textObject.ContentStart;
			Contents = textObject.Contents;
			FillColor = textObject.FillColor;
			StrokeColor = textObject.StrokeColor;
			RenderMode = textObject.RenderMode;
			FontSize = textObject.FontSize;
			Font = textObject.Font;
			PageIndex = textObject.PageIndex;
			Scale = textObject.Scale;
			Translate = textObject.Translate;
			Rotation = textObject.Rotation;
			BoundingBox = textObject.BoundingBox;
			Matrix = textObject.Matrix;
			// Only sources of type cntiek carry the bounding-box corrections; for any other source
			// dsnjfy and dsnjfz stay null, so GetPointer later writes the matrix instead of the
			// corrections.
			cntiek corrected = textObject as cntiek;
			if (corrected != null)
			{
				dsnjfy = corrected.hurcza;
				dsnjfz = corrected.hurczb;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Iron.Extensions.cntiec" /> class.
		/// </summary>
		internal cntiec()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Iron.Extensions.cntiec" /> class.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="structPointer">The pointer.</param>
		internal cntiec(IDocumentId document, nint structPointer)
		{
			pointer = IntPtr.Zero;
			boundingBox = RectangleF.Empty;
			scale = PointF.Empty;
			translate = PointF.Empty;
			matrix = new MatrixStruct();
			fillColor = Color.Black;
			strokeColor = Color.Black;
			fontSize = cntiik.hvdwhk(18);
			font = new cntiee();
			renderMode = unchecked((TextRenderModes)(-1));
			contents = "";
			zOrder = (RelativeZOrder)cntiik.hvdwhi(0);
			// The whole native struct is copied into managed memory first, so every field below is
			// read from this copy and stays valid after the native block is freed at the end of
			// the constructor.
			cntieb nativeText = Marshal.PtrToStructure<cntieb>(structPointer);
			PageIndex = nativeText.lqrxwl;
			ContentStart = nativeText.lqrxwn;
			// The string is turned into a managed string here, before the struct may be freed
			// below, so Contents does not depend on native memory afterwards.
			Contents = StringMarshaler.PointerToString(nativeText.lqrxwp);
			FillColor = Color.FromArgb(nativeText.lqrxxl, nativeText.lqrxxi, nativeText.lqrxxj, nativeText.lqrxxk);
			StrokeColor = Color.FromArgb(nativeText.lqrxxp, nativeText.lqrxxm, nativeText.lqrxxn, nativeText.lqrxxo);
			FontSize = nativeText.lqrxxr;
			ObjNum = nativeText.lqrxwm;
			DocumentId = document;
			Scale = new PointF((float)nativeText.lqrxwu, (float)nativeText.lqrxwv);
			Translate = new PointF((float)nativeText.lqrxww, (float)nativeText.lqrxwx);
			Rotation = cntiik.hvdwhl(8);
			// Width is right minus left, e.g. left 10 and right 60 give width 50; height is the
			// top-minus-bottom difference multiplied by a constant factor, with the top used as
			// the rectangle's Y.
			BoundingBox = new RectangleF((float)nativeText.lqrxwq, (float)nativeText.lqrxws, (float)nativeText.lqrxwr - (float)nativeText.lqrxwq, cntiik.hvdwhk(17) * ((float)nativeText.lqrxws - (float)nativeText.lqrxwt));
			Matrix = new MatrixStruct
			{
				A = nativeText.lqrxxc,
				B = nativeText.lqrxxd,
				C = nativeText.lqrxxe,
				D = nativeText.lqrxxf,
				E = nativeText.lqrxxg,
				F = nativeText.lqrxxh
			};
			// The font wraps the native font pointer from the struct rather than copying font
			// data, so it is tied to the same document.
			Font = new cntifu(document, nativeText.lqrxxs, cntiik.hvdwhi(0) != 0);
			// The native block is released here only when its flag field is zero; otherwise the
			// memory is left for its owner to free.
			if (nativeText.lqrxxt == 0)
			{
				PdfiumInterop.FreeStruct(out structPointer, cntiik.hvdwhi(4));
			}
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="T:Iron.Extensions.cntiec" /> class.
		/// </summary>
		~cntiec()
		{
			Dispose(cntiik.hvdwhi(1) != 0);
		}

		/// <summary>
		/// Dispose managed and unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(cntiik.hvdwhi(0) != 0);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose of managed and unmanaged resources.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> dispose managed resources.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// The font pointer object is released here only on the disposing path;
				// DeletePointer below then handles the struct memory on both paths.
				if (disposing && fontPointerObject != null)
				{
					fontPointerObject.oachiq();
					IDisposable disposable = fontPointerObject;
					if (disposable != null)
					{
						disposable.Dispose();
					}
					fontPointerObject = null;
				}
				// Runs on both the Dispose and finalizer paths, because the unmanaged struct and
				// string buffer are not tracked by the garbage collector.
				DeletePointer();
				disposed = cntiik.hvdwhi(0) != 0;
			}
		}

		/// <summary>
		/// Deletes the pointer to the unmanaged area that was created for the transfer to Pdfium.
		/// </summary>
		public void DeletePointer()
		{
			// The font pointer object is rebuilt lazily by GetPointer, so releasing it here is
			// undone by any later GetPointer call.
			if (fontPointerObject != null)
			{
				fontPointerObject.oachiq();
				IDisposable disposable = fontPointerObject;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				fontPointerObject = null;
			}
			// Memory is freed only when a struct was actually written and its flag was set by
			// GetPointer; this is the same condition GetPointer checks before reallocating.
			if (pointer != IntPtr.Zero && nativeStruct.lqrxxt != 0)
			{
				// The contents buffer was allocated by StringMarshaler in GetPointer and is freed
				// even when the struct memory belongs to the caller.
				if (nativeStruct.lqrxwp != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(nativeStruct.lqrxwp);
					nativeStruct.lqrxwp = IntPtr.Zero;
				}
				// A caller-supplied pointer is owned by the caller, so only memory this object
				// allocated itself is freed.
				if (!pointerIsExternal)
				{
					Marshal.FreeHGlobal(pointer);
				}
			}
			pointer = IntPtr.Zero;
			pointerIsExternal = cntiik.hvdwhi(1) != 0;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object" />.
		/// </returns>
		public override int GetHashCode()
		{
			int result = cntiik.hvdwhi(0);
			return result;
		}

		/// <summary>
		/// Gets the pointer to unmanaged memory for the object.
		/// </summary>
		/// <param name="ptr">The existing pointer to copy into; if this value is null a new memory pointer will be allocated.</param>
		/// <returns>The value of the pointer to unmanaged memory.</returns>
		public nint GetPointer(nint? ptr = default(nint?))
		{
			cntieb nativeText = default(cntieb);
			// Releases what the previous call allocated before building a new struct, so repeated
			// calls do not keep the old string buffer or struct block.
			if (pointer != IntPtr.Zero && nativeStruct.lqrxxt != 0)
			{
				if (nativeStruct.lqrxwp != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(nativeStruct.lqrxwp);
					nativeStruct.lqrxwp = IntPtr.Zero;
				}
				if (!pointerIsExternal)
				{
					Marshal.FreeHGlobal(pointer);
				}
				pointer = IntPtr.Zero;
			}
			nativeText.lqrxxi = FillColor.R;
			nativeText.lqrxxj = FillColor.G;
			nativeText.lqrxxk = FillColor.B;
			nativeText.lqrxxl = FillColor.A;
			nativeText.lqrxxm = StrokeColor.R;
			nativeText.lqrxxn = StrokeColor.G;
			nativeText.lqrxxo = StrokeColor.B;
			nativeText.lqrxxp = StrokeColor.A;
			nativeText.lqrxxq = (int)RenderMode;
			nativeText.lqrxwm = ObjNum;
			nativeText.lqrxwl = PageIndex;
			nativeText.lqrxwu = Scale.X;
			nativeText.lqrxwv = Scale.Y;
			nativeText.lqrxww = Translate.X;
			nativeText.lqrxwx = Translate.Y;
			nativeText.lqrxwq = BoundingBox.Left;
			nativeText.lqrxwr = BoundingBox.Right;
			nativeText.lqrxws = BoundingBox.Top;
			nativeText.lqrxwt = BoundingBox.Bottom;
			// The corrections are used only when both values are present; if either one is
			// missing, the flag is set the other way and the object's Matrix is written instead.
			if (dsnjfy.HasValue && dsnjfz.HasValue)
			{
				nativeText.lqrxxb = cntiik.hvdwhi(0);
				nativeText.lqrxwy = dsnjfy.Value;
				nativeText.lqrxwz = dsnjfz.Value;
				nativeText.lqrxxa = Rotation;
				nativeText.lqrxxc = cntiik.hvdwhl(0);
				nativeText.lqrxxd = cntiik.hvdwhl(8);
				nativeText.lqrxxe = cntiik.hvdwhl(8);
				nativeText.lqrxxf = cntiik.hvdwhl(0);
				nativeText.lqrxxg = cntiik.hvdwhl(8);
				nativeText.lqrxxh = cntiik.hvdwhl(8);
			}
			else
			{
				nativeText.lqrxxb = cntiik.hvdwhi(1);
				nativeText.lqrxwy = cntiik.hvdwhl(8);
				nativeText.lqrxwz = cntiik.hvdwhl(8);
				nativeText.lqrxxa = cntiik.hvdwhl(8);
				nativeText.lqrxxc = Matrix.A;
				nativeText.lqrxxd = Matrix.B;
				nativeText.lqrxxe = Matrix.C;
				nativeText.lqrxxf = Matrix.D;
				nativeText.lqrxxg = Matrix.E;
				nativeText.lqrxxh = Matrix.F;
			}
			// Created once and reused on later calls until DeletePointer or Dispose clears it.
			if (fontPointerObject == null)
			{
				fontPointerObject = new cntifu(Font as cntieh);
			}
			nativeText.lqrxxs = fontPointerObject.GetPointer(default(nint?));
			nativeText.lqrxxr = FontSize;
			nativeText.lqrxwn = ContentStart;
			// Allocates a new unmanaged buffer for the text and writes its length into the struct;
			// this buffer is the one freed through nativeStruct.lqrxwp.
			nativeText.lqrxwp = StringMarshaler.StringToPointer(Contents, out nativeText.lqrxwo);
			nativeText.lqrxxt = cntiik.hvdwhi(0);
			// A copy of the struct is kept so that DeletePointer and the next GetPointer call can
			// find and free the string buffer.
			nativeStruct = nativeText;
			// When the caller passes a pointer, the struct is written into the caller's memory and
			// that memory is never freed here.
			pointerIsExternal = ptr.HasValue;
			if (!ptr.HasValue)
			{
				// The size comes from the marshaled layout of the struct, not from its managed
				// size.
				ptr = Marshal.AllocHGlobal(Marshal.SizeOf<cntieb>(nativeText));
			}
			pointer = ptr.Value;
			Marshal.StructureToPtr(nativeText, ptr.Value, cntiik.hvdwhi(1) != 0);
			return ptr.Value;
		}
	}
}
