/*
 * Caches brushes and pens by color, so painting code reuses one GDI object per color, and for pens
 * per dash style, instead of creating one on each draw. Dispose releases every cached object.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelriDor
{
	class TzGridBrushCollection
	{
		public SolidBrush this[Color color]
		{
			get
			{
				if (!collection.ContainsKey(color.ToArgb()))
				{
					SolidBrush br = new SolidBrush(color);
					collection.Add(color.ToArgb(), br);
				}
				return (SolidBrush)collection[color.ToArgb()];
			}
		}
		public void Dispose()
		{
			foreach (int key in collection.Keys)
				((SolidBrush)collection[key]).Dispose();
		}
		Hashtable collection = new Hashtable();		
	} 
	class TzGridPenCollection
	{
		public Pen this[Color color]
		{
			get{return this[color, DashStyle.Solid];}
		}
		public Pen this[Color color, DashStyle dashStyle]
		{
			get
			{
				int i = (int)dashStyle;
				// The key joins the ARGB value and the dash-style number as text. For example,
				// opaque red (-65536) with DashStyle.Dash (1) gives "-655361".
				string key = color.ToArgb().ToString() + i.ToString();
				if (!collection.ContainsKey(key))
				{
					Pen p = new Pen(color);
					p.DashStyle = dashStyle;
					collection.Add(key, p);
				}
				return (Pen)collection[key];
			}
		}

		public void Dispose()
		{
			foreach (string key in collection.Keys)
				((Pen)collection[key]).Dispose();
		}
		Hashtable collection = new Hashtable();
	}
}
