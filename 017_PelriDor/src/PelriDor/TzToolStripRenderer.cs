/*
 * Paints tool strip backgrounds with gradients taken from SchemaManager.Current. A menu strip gets
 * a horizontal gradient from the menu colors, and any other strip gets a vertical gradient from
 * the tool strip colors. A new brush is created and disposed on each paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelriDor;

public class TzToolStripRenderer : ToolStripProfessionalRenderer
{
	protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
	{
		// Matches MenuStrip itself and any class derived from it.
		if (e.ToolStrip.GetType().IsSubclassOf(typeof(MenuStrip)) || e.ToolStrip.GetType().Equals(typeof(MenuStrip)))
		{
			using (Brush brush = new LinearGradientBrush(e.AffectedBounds, (Color)SchemaManager.Current.MenuStripBeginColor, (Color)SchemaManager.Current.MenuStripEndColor, LinearGradientMode.Horizontal))
			{
				e.Graphics.FillRectangle(brush, e.AffectedBounds);
			}
		}
		else
		{
			using Brush gradientBrush = new LinearGradientBrush(e.AffectedBounds, (Color)SchemaManager.Current.ToolStripBeginColor, (Color)SchemaManager.Current.ToolStripEndColor, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(gradientBrush, e.AffectedBounds);
		}
	}
}
