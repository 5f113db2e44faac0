using global::IronSoftware;
using System.Linq;
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// Represents a single checkbox form field to be added to a PDF document
	/// </summary>
	internal class PdfFormField : IFormField, ICheckBoxFormField, IPdfFormField, IPdfObject, IDocumentObject, IRectangularBounded
	{
		/// <summary>
		/// Reset writes this value into Value, and it is not one of AvailableValues.
		/// </summary>
		public static string DefaultValue = "NOT SET";

		private PdfDocument _pdfDocument;

		private IDocumentId _documentId;

		/// <summary>
		/// Setting the document or id also sets it on every widget, so the field and its widgets
		/// stay bound to the same document.
		/// </summary>
		public PdfDocument PdfDocument
		{
			get => _pdfDocument;
			set
			{
				_pdfDocument = value;
				foreach (var iw in Widgets)
				{
					((IPdfObject)iw).PdfDocument = value;
				}
			}
		}

		public IDocumentId DocumentId
		{
			get => _documentId;
			set
			{
				_documentId = value;
				foreach (var iw in Widgets)
				{
					iw.DocumentId = value;
				}
			}
		}

		public List<IFormFieldWidget> Widgets
		{
			get => _Widgets;
			protected set => _Widgets = value;
		}
		/// <summary>
		/// Index 0 is "Off" and index 1 is "On"; SetValue indexes into this list. A new list is
		/// built on every read.
		/// </summary>
		public List<string> AvailableValues => ["Off", "On"];

		private string _name;

		private string _alternateName;

		private string _value;

		private PdfFieldFlags _flags;

		private string _exportValue;

		private string _mappingName;

		private int _annotationFlags;

		private uint _objNum;

		public uint ObjNum { get => _objNum; set => _objNum = value; }

		/// <summary>
		/// The position and size members all delegate to the first widget. With no widgets they
		/// read as 0 and ignore writes.
		/// </summary>
		public uint PageIndex
		{
			get => Widgets.Count == 0 ? 0 : Widgets.First().PageIndex;
			set
			{
				if (Widgets.Count != 0)
				{
					Widgets.First().PageIndex = value;
				}
			}
		}

		/// <summary>
		/// THe X position of the bounding box of the object.
		/// </summary>
		public double xPosForBoundingBox
		{
			get
			{
				if (Widgets.Count == 0)
					return 0f;
				return Widgets.First().xPosForBoundingBox;
			}
			set
			{
				if (Widgets.Count != 0)
				{
					Widgets.First().xPosForBoundingBox = value;
				}

			}
		}

		/// <summary>
		/// Y Pos for Bounding Box, Origin is TopLeft
		/// </summary>
		public double yPosForBoundingBox
		{
			get
			{
				if (Widgets.Count == 0)
					return 0f;
				return Widgets.First().yPosForBoundingBox;
			}
			set
			{
				if (Widgets.Count != 0)
				{
					Widgets.First().yPosForBoundingBox = value;
				}
			}
		}

		/// <summary>
		/// width Of  Bounding Box, Origin is TopLeft
		/// </summary>
		public double widthForBoundingBox
		{
			get
			{
				if (Widgets.Count == 0)
					return 0f;
				return Widgets.First().widthForBoundingBox;
			}
			set
			{
				if (Widgets.Count != 0)
				{
					Widgets.First().widthForBoundingBox = value;
				}

			}
		}

		/// <summary>
		/// height for boundingBox, Origin is TopLeft
		/// </summary>
		public double heightForBoundingBox
		{
			get
			{
				if (Widgets.Count == 0)
					return 0f;
				return Widgets.First().heightForBoundingBox;
			}
			set
			{
				if (Widgets.Count != 0)
				{
					Widgets.First().heightForBoundingBox = value;
				}

			}
		}

		List<IFormFieldWidget> _Widgets = new List<IFormFieldWidget>();

		internal PdfFormField(IPdfFormField o)
		{
			// Widgets are copied and re-parented to this field, so edits to the copy do not reach
			// the source field's widgets.
			this.Widgets = o.Widgets.Select(a => new PdfFormFieldWidget(a) { FormField = this }).Cast<IFormFieldWidget>().ToList();
			this._pdfDocument = ((IPdfObject)o).PdfDocument;
			this._exportValue = o.ExportValue;
			this._flags = o.Flags;
			this._name = o.Name;
			this.ObjNum = o.ObjNum;
			this._documentId = o.DocumentId;
			this.FieldAlternateName = o.FieldAlternateName;
			this._value = o.Value;
		}

		internal PdfFormField(IDocumentId documentId, uint objNum, string name, string exportValue, IEnumerable<IFormFieldWidget> formFieldWidgets)
		{
			this._Widgets = new List<IFormFieldWidget>();
			// DocumentId is set while Widgets is still empty, so the loop below assigns the id to
			// the supplied widgets directly.
			this.DocumentId = documentId;
			this.ObjNum = objNum;
			this.Name = name;
			this._alternateName = name;
			this._value = exportValue;
			this.Widgets.AddRange(formFieldWidgets);
			this.Widgets.ForEach(a =>
			{
				a.FormField = this;
				a.DocumentId = documentId;
			});
		}

		/// <summary>
		/// Creates a checkbox field with a single widget on the given page.
		/// </summary>
		public PdfFormField(string name, string exportValue, uint pageIndex, double xPosForBoundingBox, double yPosForBoundingBox, double widthForBoundingBox, double heightForBoundingBox)
		{
			// No document is attached yet, so setting Name here does not trigger UpdateFormField.
			Name = name;
			_alternateName = name;
			_value = exportValue;
			var w = new PdfFormFieldWidget()
			{
				PageIndex = pageIndex,
				xPosForBoundingBox = xPosForBoundingBox,
				yPosForBoundingBox = yPosForBoundingBox,
				widthForBoundingBox = widthForBoundingBox,
				heightForBoundingBox = heightForBoundingBox,
				FormField = this
			};
			Widgets.Add(w);
		}



		/// <summary>
		/// The current value of the field.
		/// </summary>
		public string Value
		{
			get => _value;
			set
			{
				_value = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.SetFormFieldValue(DocumentId, this, value);
			}
		}

		/// <summary>
		/// The field flags.
		/// </summary>
		public PdfFieldFlags Flags
		{
			get => _flags;
			set
			{
				_flags = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateFormField(DocumentId, this);
			}
		}

		public string FieldType => "";

		public string CheckedStateName => "";

		/// <summary>
		/// FieldType 
		/// </summary>
		public PdfFieldType Type => PdfFieldType.CheckBox;

		/// <summary>
		/// The name of the field.
		/// </summary>
		public string Name
		{
			get => _name;
			set
			{
				_name = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateFormField(DocumentId, this);
			}
		}


		/// <summary>
		/// returns true if CheckBox will be initialized with a On state.
		/// </summary>
		public bool IsChecked
		{
			// Checked state is stored as the LevelOne bit of Flags, not taken from Value.
			get
			{
				return Flags.HasFlag(PdfFieldFlags.LevelOne);
			}
			set
			{
				// Flags is assigned through its setter, which already calls UpdateFormField; the
				// call below runs a second update for the same change.
				if (value)
					Flags |= PdfFieldFlags.LevelOne;
				else
					Flags &= ~PdfFieldFlags.LevelOne;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateFormField(DocumentId, this);
			}
		}


		/// <summary>
		/// export value.
		/// </summary>
		public string ExportValue
		{
			get => _exportValue;
			set
			{
				_exportValue = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateFormField(DocumentId, this);
			}
		}

		public string MappingName
		{
			get => _mappingName;
			set
			{
				_mappingName = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateFormField(DocumentId, this);
			}
		}

		/// <summary>
		/// 0 when the value is empty or an off value, otherwise 1.
		/// </summary>
		public int ValueIndex
		{
			get
			{
				// Throws if Value is null; only null, blank or whitespace values give 0 here.
				string s = Value.ToLower().Trim();
				if (string.IsNullOrWhiteSpace(s) || s == "" || s == "" || s == "" || s == "")
					return 0;
				return 1;
			}
			set => SetValue(value);
		}

		/// <summary>
		/// Sets the value to one of the available values; a negative index selects 1.
		/// </summary>
		/// <param name="valueIndex"></param>
		/// <returns></returns>
		public string SetValue(int valueIndex = -1)
		{
			// Negative means default, giving index 1 ("On"); anything above 1 throws. For example,
			// SetValue() sets "On" and SetValue(0) sets "Off".
			if (valueIndex < 0)
				valueIndex = 1;
			if (valueIndex > 1)
				throw new Exception("Only 0, 1 values are supported. or custom export values");
			Value = AvailableValues[valueIndex];
			return Value;
		}

		public void Reset()
		{
			Value = DefaultValue;
		}

		/// <summary>
		/// The alternate name of the field.
		/// </summary>
		public string FieldAlternateName { get => _alternateName; protected set => _alternateName = value; }

		/// <summary>
		/// The annotation flags for th checkbox.
		/// </summary>
		public int AnnotationFlags
		{
			get => _annotationFlags;
			set
			{
				_annotationFlags = value;
				if (DocumentId != null && PdfDocument != null)
					PdfDocument.UpdateFormField(DocumentId, this);
			}
		}
	}
}
