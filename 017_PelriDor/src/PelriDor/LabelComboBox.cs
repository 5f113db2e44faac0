/*
 * Combines a caption button and a drop-down list into one control. The caption sits in a
 * left-docked panel whose width follows the caption's width, and the combo fills the rest.
 * Clicking the caption focuses the list and opens it. Selection changes are raised again from the
 * composite, hovering shows the caption's tooltip text, and parent back-colour changes are copied
 * into the caption's flat appearance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PelriDor
{
	public class LabelComboBox: UserControl
	{
		private System.ComponentModel.Container components;
        private ToolTip tooltip;

		/// <summary>
		/// Raised with this control as the sender rather than the inner combo, and with empty event
		/// args.
		/// </summary>
		public event EventHandler SelectedIndexChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextID
		{
			set
			{
				Label.TextID = value;
			}
        }

        public LabelComboBox()
        {
            InitializeComponent();
            tooltip = new ToolTip();
            SetStyle(ControlStyles.StandardClick | ControlStyles.SupportsTransparentBackColor, true);
		    UpdateStyles();
        }

        public void SetTooltip(string text)
		{
			tooltip.SetToolTip(this, text);
        }

		public void DelTooltip()
		{
			tooltip.RemoveAll();
        }

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			SetTooltip(Label.TooltipText);
        }

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			DelTooltip();
        }

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Label.Height = Height;
			ComboBox.Height = Height;
        }

		/// <summary>
		/// Every flat-appearance colour follows the parent, so the caption shows no border and no
		/// hover or press highlight against its background.
		/// </summary>
		protected override void OnParentBackColorChanged( EventArgs e )
		{
			base.OnParentBackColorChanged(e);
			Label.BackColor = Parent.BackColor;
			Label.FlatAppearance.BorderColor = Parent.BackColor;
			Label.FlatAppearance.BorderSize = 0;
			Label.FlatAppearance.MouseDownBackColor = Parent.BackColor;
			Label.FlatAppearance.MouseOverBackColor = Parent.BackColor;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
            {
                if (components != null) components.Dispose();
			}
            base.Dispose(disposing);
        }

		protected override void OnBackColorChanged( EventArgs e )
		{
			base.OnBackColorChanged(e);
			Label.BackColor = BackColor;
        }

		private void ComboBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, EventArgs.Empty);
        }

		#region Component Designer generated code
		#pragma warning disable 0169

		/// <summary>
		/// The combo is added before the panel. The panel, later in the collection, is therefore
		/// docked Left first, and the Fill combo takes the remaining width.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel = new System.Windows.Forms.Panel();
			this.Label = new TzButton();
			this.ComboBox = new TzComboBox();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.Label);
			this.panel.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(42, 21);
			this.panel.TabIndex = 2;
			// 
			// Label
			// 
			this.Label.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.Label.FlatAppearance.BorderSize = 0;
			this.Label.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.Label.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.Label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Label.AutoEllipsis = true;
			this.Label.AutoSize = true;
			this.Label.Location = new System.Drawing.Point(0, 4);
			this.Label.Name = "Label";
			this.Label.Size = new System.Drawing.Size(0, 18);
			this.Label.TabIndex = 0;
			this.Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Label.TextID = 0;
			this.Label.TooltipText = "";
			this.Label.TextChanged += new System.EventHandler(Label_TextChanged);
			this.Label.SizeChanged += new System.EventHandler(Label_SizeChanged);
			this.Label.Click += new System.EventHandler(Label_Click);
			// 
			// ComboBox
			// 
			this.ComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox.IsLocalizableItems = true;
			this.ComboBox.Location = new System.Drawing.Point(42, 0);
			this.ComboBox.Name = "ComboBox";
			this.ComboBox.Size = new System.Drawing.Size(140, 21);
			this.ComboBox.TabIndex = 1;
			this.ComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
			// 
			// LabelComboBox
			// 
			this.Controls.Add(this.ComboBox);
			this.Controls.Add(this.panel);
			this.Name = "LabelComboBox";
			this.Size = new System.Drawing.Size(182, 21);
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			this.ResumeLayout(false);
		}

		#pragma warning restore 0169
		#endregion

		private void Label_Click( object sender, EventArgs e )
		{
			ComboBox.Focus();
			ComboBox.DroppedDown = true;
        }

		private void Label_TextChanged( object sender, EventArgs e )
		{
			// Centres the caption vertically. With a 21-pixel panel and an 18-pixel caption, y =
			// (21 - 18) / 2 = 1, using integer division.
			Label.Location = new Point(0, (panel.Height - Label.Height) / 2);
        }

		private void Label_SizeChanged( object sender, EventArgs e )
		{
			panel.Width = Label.Width;
        }

		public TzButton Label;
		private System.Windows.Forms.Panel panel;
		public TzComboBox ComboBox;
	}
}
