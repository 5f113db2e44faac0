/*
 * Cloneable panel: Clone copies only location, size and border style into a new TzPanel, not child
 * controls.
 */
using System;
using System.Windows.Forms;

namespace PelriDor
{
	public class TzPanel: Panel, ICloneable
	{
		#region ICloneable interface implementation
		public object Clone()
		{
			TzPanel clone = new TzPanel();
			clone.Location = this.Location;
			clone.Size = this.Size;
			clone.BorderStyle = this.BorderStyle;
			return clone;
        }
        #endregion
    }
}
