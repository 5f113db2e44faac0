/*
 * Holds one form field of the RadioButton kind, together with a list (wsxnba) of cntier items that
 * carry its page and rectangle. Field-level setters store the value. Once both DocumentId and the
 * xegrlb manager are set, they also push the change through xegrlb.UpdateFormField, or through
 * SetFormFieldValue for wsxnbk. Setting DocumentId or xegrlb passes the value on to every item,
 * while the page and geometry properties read and write only the first item. The object is built
 * in one of three ways: by copying another cntiep, by wrapping existing items for a known
 * document, or by creating one new cntieo from position arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;

namespace Iron.BarCode.Extensions
{
	internal class cntiex : cntiet, cntiep, cntidm, IPdfDocumentObject, IDocumentObject, cntieq
	{
		public List<cntier> wsxnba { get; protected set; } = new List<cntier>();

		public List<string> wsxnbb { get; protected set; } = new List<string>();

		private cntifl formManager;

		/// <summary> Gets or sets the form manager responsible for form interactions </summary>
		public cntifl xegrlb
		{
			get
			{
				return formManager;
			}
			set
			{
				// Every item currently in wsxnba receives the same manager; items added to the
				// list later are not reached by this setter.
				formManager = value;
				foreach (cntier item in wsxnba)
				{
					item.xegrlb = value;
				}
			}
		}

		private IDocumentId documentId;

		public IDocumentId DocumentId
		{
			get
			{
				return documentId;
			}
			set
			{
				// The id is also written to each current item through its IPdfDocumentObject view,
				// so the field and its items refer to the same document.
				documentId = value;
				foreach (cntier item in wsxnba)
				{
					((IPdfDocumentObject)item).DocumentId = value;
				}
			}
		}

		private string appearanceString;

		public string wsxnbc
		{
			get
			{
				return appearanceString;
			}
			set
			{
				appearanceString = value;
				// Both a document id and a manager must be present before anything is sent; until
				// then the value is only kept in the backing field.
				if (DocumentId != null && xegrlb != null)
				{
					xegrlb.UpdateFormField(DocumentId, this);
				}
			}
		}

		private cntiff flags;

		public cntiff wsxnbd
		{
			get
			{
				return flags;
			}
			set
			{
				flags = value;
				if (DocumentId != null && xegrlb != null)
				{
					xegrlb.UpdateFormField(DocumentId, this);
				}
			}
		}

		public string wsxnbe => "RadioButton";

		private string fullName;

		public string wsxnbf
		{
			get
			{
				return fullName;
			}
			protected set
			{
				fullName = value;
			}
		}

		private int numericValue;

		public int wsxnbg
		{
			get
			{
				return numericValue;
			}
			set
			{
				numericValue = value;
				if (DocumentId != null && xegrlb != null)
				{
					xegrlb.UpdateFormField(DocumentId, this);
				}
			}
		}

		private string name;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
				if (DocumentId != null && xegrlb != null)
				{
					xegrlb.UpdateFormField(DocumentId, this);
				}
			}
		}

		public string wsxnbj => "Radio Button";

		public bool wsxnbh
		{
			get
			{
				// True when the hvdwgs bit is set in wsxnbd. The setter changes only that bit:
				// clearing it on flags hvdwgs|X leaves X in place.
				return wsxnbd.HasFlag(cntiff.hvdwgs);
			}
			set
			{
				if (value)
				{
					wsxnbd |= cntiff.hvdwgs;
				}
				else
				{
					wsxnbd &= ~cntiff.hvdwgs;
				}
				if (DocumentId != null && xegrlb != null)
				{
					xegrlb.UpdateFormField(DocumentId, this);
				}
			}
		}

		private string extraText;

		/// <summary>
		/// Only stored; this setter never calls the manager.
		/// </summary>
		public string wsxnbi
		{
			get
			{
				return extraText;
			}
			set
			{
				extraText = value;
			}
		}

		public cntifg Type => cntifg.RadioButton;

		private string fieldValue;

		public string wsxnbk
		{
			get
			{
				return fieldValue;
			}
			set
			{
				fieldValue = value;
				// A value change goes through SetFormFieldValue with the new value rather than
				// through UpdateFormField.
				if (DocumentId != null && xegrlb != null)
				{
					xegrlb.SetFormFieldValue(DocumentId, this, value);
				}
			}
		}

		private uint objectNumber;

		public uint ObjNum
		{
			get
			{
				return objectNumber;
			}
			set
			{
				objectNumber = value;
			}
		}

		public uint PageIndex
		{
			get
			{
				// With no items the page reads as 1 and the geometry properties below read as 0.0;
				// their setters do nothing in that case.
				if (wsxnba.Count == 0)
				{
					return 1u;
				}
				// Only the first item is consulted, so a field with several items reports the
				// first one's page.
				return wsxnba.First().PageIndex;
			}
			set
			{
				if (wsxnba.Count != 0)
				{
					wsxnba.First().PageIndex = value;
				}
			}
		}

		public double wsxnaw
		{
			get
			{
				if (wsxnba.Count == 0)
				{
					return 0.0;
				}
				return wsxnba.First().wsxnaw;
			}
			set
			{
				if (wsxnba.Count != 0)
				{
					wsxnba.First().wsxnaw = value;
				}
			}
		}

		public double wsxnax
		{
			get
			{
				if (wsxnba.Count == 0)
				{
					return 0.0;
				}
				return wsxnba.First().wsxnax;
			}
			set
			{
				if (wsxnba.Count != 0)
				{
					wsxnba.First().wsxnax = value;
				}
			}
		}

		public double wsxnay
		{
			get
			{
				if (wsxnba.Count == 0)
				{
					return 0.0;
				}
				return wsxnba.First().wsxnay;
			}
			set
			{
				if (wsxnba.Count != 0)
				{
					wsxnba.First().wsxnay = value;
				}
			}
		}

		public double wsxnaz
		{
			get
			{
				if (wsxnba.Count == 0)
				{
					return 0.0;
				}
				return wsxnba.First().wsxnaz;
			}
			set
			{
				if (wsxnba.Count != 0)
				{
					wsxnba.First().wsxnaz = value;
				}
			}
		}

		public void wxhoca(string font, int size, Color color)
		{
			throw new NotImplementedException("This function is not implemented for this class");
		}

		/// <summary>
		/// Copy constructor: items are cloned, and the other values go straight into backing
		/// fields, so construction makes no manager call.
		/// </summary>
		internal cntiex(cntiep source)
		{
			// CloneWidget makes a new cntieo per source item whose jpkajz points at this new
			// object, not at the source; Cast gives the list its cntier element type.
			wsxnba = source.wsxnba.Select(CloneWidget).Cast<cntier>().ToList();
			formManager = source.xegrlb;
			appearanceString = source.wsxnbc;
			flags = source.wsxnbd;
			name = source.Name;
			ObjNum = ((IPdfDocumentObject)source).ObjNum;
			documentId = ((IPdfDocumentObject)source).DocumentId;
			wsxnbf = source.wsxnbf;
			fieldValue = source.wsxnbk;
		}

		/// <summary>
		/// Wraps existing items for a known document. documentId is set through its backing field
		/// rather than its setter, so each item is given docId and the jpkajz back-reference here
		/// explicitly.
		/// </summary>
		internal cntiex(IDocumentId docId, uint objNum, string fieldName, string value, IEnumerable<cntier> widgets)
		{
			documentId = docId;
			ObjNum = objNum;
			name = fieldName;
			wsxnbf = fieldName;
			fieldValue = value;
			wsxnba.AddRange(widgets);
			wsxnba.ForEach(delegate(cntier widget)
			{
				widget.jpkajz = this;
				((IPdfDocumentObject)widget).DocumentId = docId;
			});
		}

		/// <summary>
		/// Builds a field with one new cntieo placed from the page, x, y, width and height
		/// arguments; no DocumentId or manager is set, so setters store values without notifying.
		/// </summary>
		public cntiex(string fieldName, uint pageIndex, double x, double y, double width, double height)
		{
			name = fieldName;
			wsxnbf = fieldName;
			wsxnba.Add(new cntieo
			{
				PageIndex = pageIndex,
				wsxnaw = x,
				wsxnax = y,
				wsxnay = width,
				wsxnaz = height,
				jpkajz = this
			});
		}

		/// <summary>
		/// The back-reference is assigned in the initializer, after cntieo has copied the source
		/// item.
		/// </summary>
		private cntieo CloneWidget(cntier widget)
		{
			return new cntieo(widget)
			{
				jpkajz = this
			};
		}
	}
}
