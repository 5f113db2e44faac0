/*
 * Design-time collection editor for a grid's columns. It offers TzColumn as the only item type and
 * names each new column after the grid's current column count, so a grid with three columns gets
 * "column3" as both constructor arguments.
 */
using System;
using System.Windows.Forms.Design;
using ColorConverter = System.Drawing.ColorConverter;

namespace PelriDor
{
	public class TzColumnCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		private System.Type[] types;
		public TzColumnCollectionEditor(Type _type):base(_type)
		{
			types = new Type[]{typeof(TzColumn)};
		}

		protected override Type[] CreateNewItemTypes()
		{
			return types;
		}
	
		protected override object CreateInstance(Type itemType)
		{
			return new TzColumn("column"+((TzGrid)this.Context.Instance).Columns.Count.ToString(), "column"+((TzGrid)this.Context.Instance).Columns.Count.ToString());
		}
	}

}
