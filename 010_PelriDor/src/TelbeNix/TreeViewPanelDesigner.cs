/*
 * Design-time designer for TreeViewPanel. It supplies a smart-tag action list and passes mouse hit
 * tests to the panel so that clicks can reach it in the designer. Initialize caches the designed
 * control, and Dispose clears that cache.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using TzGui = PelriDor;

namespace TelbeNix
{
	public class TreeViewPanelDesigner : ControlDesigner
	{
		#region Properties

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Created on first request and reused afterward; it holds one TreeViewActionList.
				if (this._actionLists == null)
				{
					this._actionLists = new DesignerActionListCollection();
					this._actionLists.Add(new TreeViewActionList(this));
				}
				return this._actionLists;
			}
		}

		#endregion //Properties

		#region Methods

		public TreeViewPanelDesigner() : base()
		{
			base.AutoResizeHandles = true;
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// The `as` cast yields null when the component is not a TreeViewPanel, and GetHitTest
			// then returns false.
			this.control = (this.Control as TreeViewPanel);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && null != this.control)
			{
				this.control = null;
			}
			base.Dispose(disposing);
		}

		protected override bool GetHitTest(Point point)
		{
			// The incoming point is in screen coordinates and is converted to client space before
			// the panel is asked. Before Initialize or after Dispose the method returns false.
			point = this.Control.PointToClient(point);
			if (null != this.control && this.control.GetHitTest(point))
				return true;
			return false;
		}

		#endregion //Methods

		#region Fields

		private DesignerActionListCollection _actionLists;
		private TreeViewPanel control;

		#endregion //Fields
	}
}
