/*
 * Holds the state of one text object on a PDF page and pushes edits back to the document that owns
 * it. Most style and content setters store the new value, then call PdfDocument.UpdateTextObject,
 * but only when both DocumentId and PdfDocument are set; a detached object just keeps the values.
 * The two copy constructors fill backing fields directly, so copying never triggers an update.
 * Because serialization is opt-in, only members marked JsonProperty go into ToJson output. IsBold,
 * IsItalic, Scale and Translate are not marked, so they are left out.
 */
using System;
using System.Drawing;
using global::DrabeRelCode;
using global::IronSoftware;
using global::IronSoftware.Pdfium;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// Represents a text object in a pdf.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	internal class PdfTextObject : IPdfTextObject, IPdfObject, IDocumentObject, IDocumentTextObject, IBoundedDocumentObject, IBounded, ITransformable, IColored, IJsonSerializable
	{
		/// <summary>
		/// BoundingBox has no update call, so setting it changes only this object and not the
		/// document.
		/// </summary>
		private RectangleF _boundingBox = RectangleF.Empty;
		public PdfDocument PdfDocument { get; set; }
		public uint ObjNum { get; set; }
		[JsonProperty]
		public uint PageIndex { get; set; }
		public IDocumentId DocumentId { get; set; }
		[JsonProperty]
		public RectangleF BoundingBox
		{
			get
			{
				return _boundingBox;
			}
			set
			{
				_boundingBox = value;
			}
		}
		/// <summary>
		/// The private setter is assigned only in the copy constructors, or by Json.NET, which can
		/// set it because the property is marked JsonProperty.
		/// </summary>
		[JsonProperty]
		public MatrixStruct Matrix { get; private set; }

		[JsonProperty]
		public string Contents
		{
			get => _contents;
			set
			{
				_contents = value;
				// Both checks are needed. Without them, an object that is not attached to a
				// document would call into a null PdfDocument or pass a null id.
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		[JsonProperty]
		public Color FillColor
		{
			get => _fillColor;
			set
			{
				_fillColor = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		[JsonProperty]
		public Color StrokeColor
		{
			get => _strokeColor;
			set
			{
				_strokeColor = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		public IDocumentFontObject Font => _font;

		/// <summary>
		/// Unlike FontSize, this setter does not notify the document. A font change shows up only
		/// on the next update caused by another property.
		/// </summary>
		[JsonProperty]
		public PdfFontObject PdfFont
		{
			get => _font;
			set => _font = value;
		}

		[JsonProperty]
		public float FontSize
		{
			get => _fontSize;
			set
			{
				_fontSize = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		public bool IsBold
		{
			get => _isBold;
			set
			{
				_isBold = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		public bool IsItalic
		{
			get => _isItalic;
			set
			{
				_isItalic = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		[JsonProperty]
		public TextRenderModes RenderMode
		{
			get => _renderMode;
			set
			{
				_renderMode = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		public PointF Scale
		{
			get => _scale;
			set
			{
				_scale = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		public PointF Translate
		{
			get => _translate;
			set
			{
				_translate = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateTextObject(DocumentId, this);
			}
		}

		private PdfFontObject _font;
		private bool _isBold;
		private bool _isItalic;
		private TextRenderModes _renderMode;

		protected string _contents = "";

		/// <summary>
		/// Get or set for fill color of the text. 
		/// Default is black.
		/// </summary>
		protected Color _fillColor = Color.Black;

		/// <summary>
		/// Get or set the stroke color of the text. 
		/// Default is black.
		/// </summary>
		protected Color _strokeColor = Color.Black;

		private float _fontSize = DrabeRelCode.Constants.MIN_PDF_FONT_SIZE;
		protected PointF _scale = new PointF(Constants.DEFAULT_PDF_SCALE, Constants.DEFAULT_PDF_SCALE);
		protected PointF _translate = new PointF(0, 0);


		/// <summary>
		/// Json.NET creates the object through this constructor, then fills the JsonProperty
		/// members. Until then the field defaults apply: black colors, the default scale and the
		/// minimum font size.
		/// </summary>
		[JsonConstructor]
		internal PdfTextObject()
		{

		}
		/// <summary>
		/// The cast to PdfFontHandle throws InvalidCastException if the source's Font is any other
		/// type.
		/// </summary>
		internal PdfTextObject(IPdfTextObject po)
		{
			DocumentId = po.DocumentId;
			ObjNum = po.ObjNum;
			PageIndex = po.PageIndex;
			PdfDocument = po.PdfDocument;
			BoundingBox = po.BoundingBox;
			_fillColor = po.FillColor;
			_strokeColor = po.StrokeColor;
			_contents = po.Contents;
			_scale = po.Scale;
			_translate = po.Translate;
			Matrix = po.Matrix;
			_font = new PdfFontObject((PdfFontHandle)po.Font);
			_fontSize = po.FontSize;
			_isBold = po.IsBold;
			_isItalic = po.IsItalic;
			_renderMode = po.RenderMode;
		}

		internal PdfTextObject(IDocumentTextObject dto)
		{
			DocumentId = dto.DocumentId;
			ObjNum = dto.ObjNum;
			PageIndex = dto.PageIndex;
			BoundingBox = dto.BoundingBox;
			_fillColor = dto.FillColor;
			_strokeColor = dto.StrokeColor;
			_contents = dto.Contents;
			_scale = dto.Scale;
			_translate = dto.Translate;
			Matrix = dto.Matrix;
			var f = dto.Font;
			_font = new PdfFontObject(f);
			_isBold = dto.IsBold;
			_isItalic = dto.IsItalic;
			_renderMode = dto.RenderMode;
			// Unlike the other fields, FontSize goes through its setter. PdfDocument is never
			// assigned in this constructor and stays null, so the guard skips the update.
			FontSize = dto.FontSize;
		}
		/// <summary>
		/// Convert to json
		/// </summary>
		/// <returns></returns>
		public string ToJson()
		{
			var settings = new JsonSerializerSettings();
			// Auto adds a $type entry only where an object's runtime type differs from its
			// declared type, so derived types survive a round trip.
			settings.TypeNameHandling = TypeNameHandling.Auto;
			settings.Formatting = Formatting.Indented;
			var serializeObjectSettings = settings;
			string serializeObject = JsonConvert.SerializeObject(this, serializeObjectSettings);

			return serializeObject;
		}
	}
}
