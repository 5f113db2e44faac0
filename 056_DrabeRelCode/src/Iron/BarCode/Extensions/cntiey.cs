/*
 * Holds one form field of the TextArea kind, with a list (wsxnba) of cntier items that carry its
 * page and rectangle, and a flag set wsxnbd that several boolean properties read and toggle bit by
 * bit. Setters of stored values forward changes to the xegrlb manager once both it and DocumentId
 * are present. wxhoca rebuilds the appearance string from a font, size and colour. Setting
 * DocumentId or xegrlb passes the value on to every item, while page and geometry properties use
 * only the first item. Constructors copy another cntiep, wrap existing items for a known document,
 * or create one new item from position arguments; the last two start from a default appearance
 * string.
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
	internal class cntiey : cntiet, cntiep, cntidm, IPdfDocumentObject, IDocumentObject, cntieq
	{
		public List<cntier> wsxnba { get; protected set; } = new List<cntier>();

		public List<string> wsxnbb { get; protected set; } = new List<string>();

		/// <summary>
		/// Each boolean property here maps to one bit of wsxnbd and writes through the wsxnbd
		/// setter, so toggling it also notifies the manager when one is attached. For example,
		/// setting udsebo to false clears only hvdwgw and keeps every other bit.
		/// </summary>
		public bool udsebo
		{
			get
			{
				return wsxnbd.HasFlag(cntiff.hvdwgw);
			}
			set
			{
				if (value)
				{
					wsxnbd |= cntiff.hvdwgw;
				}
				else
				{
					wsxnbd &= ~cntiff.hvdwgw;
				}
			}
		}

		public bool udsebp
		{
			get
			{
				return wsxnbd.HasFlag(cntiff.hvdwha);
			}
			set
			{
				if (value)
				{
					wsxnbd |= cntiff.hvdwha;
				}
				else
				{
					wsxnbd &= ~cntiff.hvdwha;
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
				// Nothing is sent until both a document id and a manager exist; a field built by
				// the public constructor has neither.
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

		public string wsxnbe => "Tx";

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

		public string wsxnbj => "Text Area";

		public bool udsebq
		{
			get
			{
				return wsxnbd.HasFlag(cntiff.hvdwgx);
			}
			set
			{
				if (value)
				{
					wsxnbd |= cntiff.hvdwgx;
				}
				else
				{
					wsxnbd &= ~cntiff.hvdwgx;
				}
			}
		}

		public bool udsebr
		{
			get
			{
				return wsxnbd.HasFlag(cntiff.hvdwgy);
			}
			set
			{
				if (value)
				{
					wsxnbd |= cntiff.hvdwgy;
				}
				else
				{
					wsxnbd &= ~cntiff.hvdwgy;
				}
			}
		}

		public bool udsebs
		{
			get
			{
				return wsxnbd.HasFlag(cntiff.hvdwgz);
			}
			set
			{
				if (value)
				{
					wsxnbd |= cntiff.hvdwgz;
				}
				else
				{
					wsxnbd &= ~cntiff.hvdwgz;
				}
			}
		}

		public bool wsxnbh
		{
			get
			{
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
			}
		}

		private string extraText;

		/// <summary>
		/// Only stored; this setter makes no manager call.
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
				// The new text is passed to SetFormFieldValue instead of the general
				// UpdateFormField call.
				if (DocumentId != null && xegrlb != null)
				{
					xegrlb.SetFormFieldValue(DocumentId, this, value);
				}
			}
		}

		private cntifl formManager;

		public cntifl xegrlb
		{
			get
			{
				return formManager;
			}
			set
			{
				formManager = value;
				// Every current item receives the manager; the copy constructor depends on this by
				// calling the setter after wsxnba has been filled.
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
				documentId = value;
				// The id is also written to each current item through its IPdfDocumentObject view.
				foreach (cntier item in wsxnba)
				{
					((IPdfDocumentObject)item).DocumentId = value;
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
				// With no items the page reads as 1 and the geometry reads as 0.0; setters do
				// nothing in that case, and otherwise they touch only the first item.
				if (wsxnba.Count == 0)
				{
					return 1u;
				}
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

		public cntifg Type => cntifg.TextArea;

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

		/// <summary>
		/// Writes a dictionary with /Rect, /Q and /DA into wsxnbc, so the wsxnbc setter notifies
		/// the manager when attached. The size goes into the first /Rect entry, while the Tf size
		/// stays 0. Each colour channel is scaled from 0–255 to 0–1: R=255, G=128, B=0 with font
		/// "/Helv" gives "/Helv 0 Tf 1 0.5019608 0 rg". FormattableString.Invariant keeps "." as
		/// the decimal separator in every culture.
		/// </summary>
		public void wxhoca(string font, int size, Color color)
		{
			wsxnbc = FormattableString.Invariant($"<<\n/Rect [{size} 0 0 0]\n/Q 0\n/DA ({font} 0 Tf {color.R / 255f} {color.G / 255f} {color.B / 255f} rg)>>");
		}

		/// <summary>
		/// Copy constructor: wsxnba is filled first so the xegrlb and DocumentId setters that
		/// follow reach the cloned items. The other values go into backing fields, so no manager
		/// call is made for them.
		/// </summary>
		internal cntiey(cntiep source)
		{
			// Each source item becomes a new cntieo whose jpkajz refers to this new object; Cast
			// gives the list its cntier element type.
			wsxnba = source.wsxnba.Select(CloneWidget).Cast<cntier>().ToList();
			xegrlb = source.xegrlb;
			appearanceString = source.wsxnbc;
			flags = source.wsxnbd;
			name = source.Name;
			numericValue = source.wsxnbg;
			ObjNum = ((IPdfDocumentObject)source).ObjNum;
			DocumentId = ((IPdfDocumentObject)source).DocumentId;
			wsxnbf = source.wsxnbf;
			fieldValue = source.wsxnbk;
		}

		/// <summary>
		/// Wraps existing items for a known document. documentId is set through its backing field,
		/// so each item is given docId and the jpkajz back-reference explicitly below.
		/// </summary>
		internal cntiey(IDocumentId docId, uint objNum, string fieldName, string value, IEnumerable<cntier> widgets)
		{
			documentId = docId;
			ObjNum = objNum;
			// Default appearance: black fill ("0 0 0 rg") and font /Helv at size 0.
			appearanceString = "<< /DA (0 0 0 rg /Helv 0 Tf) >>";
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
		/// Builds a field with one new cntieo from the page, x, y, width and height arguments. No
		/// DocumentId or manager is set, so setters only store values until both are assigned.
		/// </summary>
		public cntiey(string fieldName, string value, uint pageIndex, double x, double y, double width, double height)
		{
			appearanceString = "<< /DA (0 0 0 rg /Helv 0 Tf) >>";
			name = fieldName;
			wsxnbf = fieldName;
			fieldValue = value;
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
		/// The back-reference is assigned after cntieo has copied the source item, so the clone
		/// belongs to this field rather than to the source.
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
