/*
 * Shows a grid of source codes and their names, and lets the user pick a converted code for each
 * one from a fixed drop-down list. The constructor builds the columns and adds one row per key of
 * the passed dictionary. The AfterRowEdited handler writes each pick back into that same
 * dictionary, and ConverionValues returns it. OK stays disabled while any key still maps to null,
 * so the dialog can be accepted only once every code has a conversion.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{
	/// <summary>	Form for viewing the test conversion.  </summary>
	public class TzFormISOConvertion : TzForm
	{
		/// <summary>	The convertion grid. </summary>
		private TzGrid convertionGrid = new TzGrid();

		/// <summary>	The original convion values. </summary>
		private Dictionary<string, string> m_originalConverionValues;

        /// <summary>	Constructor. </summary>
        ///
        /// <param name="originalConverionValues">  The original converion values. </param>
        /// <param name="convertionValues">			The convertion values. </param>
        /// <param name="codeNames">				The code names. </param>
        public TzFormISOConvertion(Dictionary<string, string> originalConverionValues, List<string> convertionValues,
            Dictionary<string, string> codeNames)
        {
            InitializeComponent();

			// The caller's dictionary is kept by reference, not copied, so edits made in the grid
			// change the caller's own instance.
			m_originalConverionValues = originalConverionValues;

			pn_Grid.Controls.Add(convertionGrid);
			convertionGrid.Dock = DockStyle.Fill;

			var comboBox = new TzGridComboBox();

			// DropDownList stops free typing, so a converted code can only be one of the entries
			// of convertionValues.
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

			comboBox.Items.AddRange(convertionValues.ToArray());

			var column = new TzColumn("oringinalCode", "Original Code")
			{
				Width = 100,
				CaptionID = 301000,
				AllowEdit = false
			};
			convertionGrid.Columns.Add(column);

			column = new TzColumn("oringinalName", "Original Name")
			{
				Width = 180,
				CaptionID = 301001,
				AllowEdit = false
			};
			convertionGrid.Columns.Add(column);

			column = new TzColumn("convertedCode", "Converted Code")
			{
				Width = 100,
				CaptionID = 301002,
				EditControl = comboBox
			};
			convertionGrid.Columns.Add(column);


			// Every key of the dictionary gets a row. codeNames must contain each of these keys,
			// because its indexer throws KeyNotFoundException for a missing one.
			foreach (var code in m_originalConverionValues.Keys)
			{
				var row = convertionGrid.NewRow();
				row["oringinalCode"].Value = code;
				// A null value means the code has no conversion yet, so its original-code cell
				// turns red and OK is disabled until the user picks one.
				if (m_originalConverionValues[code] != null)
					row["convertedCode"].Value = m_originalConverionValues[code];
				else
				{
					row["oringinalCode"].ForeColor = System.Drawing.Color.Red;
					btn_OK.Enabled = false;
				}

                if (codeNames[code] != null)
                    row["oringinalName"].Value = codeNames[code];

                convertionGrid.Rows.Add(row);
			}

			convertionGrid.AfterRowEdited += convertionGrid_AfterRowEdited;
		}

		protected override void Localization()
		{
			TextID = 301005;
			btn_OK.TextID = TzLocStrings.BTN_OK;
			btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;

			base.Localization();
		}

		void convertionGrid_AfterRowEdited(TzRow row, string columnName)
		{
			// Stores the picked value under the row's original code; for a row with original code
			// B and a new pick Y, the dictionary entry B becomes Y.
			m_originalConverionValues[row["oringinalCode"].Value.ToString()] = row["convertedCode"].Value.ToString();

			// Gives the original-code cell the converted-code cell's colour, which replaces the
			// red mark the constructor set for an unmapped code.
			row["oringinalCode"].ForeColor = row["convertedCode"].ForeColor;

			convertionGrid.Invalidate();

			// OK stays disabled if any key still maps to null and is enabled only when none does;
			// with A mapped and B just set, the loop finds no null and enables OK.
			foreach (var key in m_originalConverionValues.Keys)
			{
				if (m_originalConverionValues[key] == null)
				{
					btn_OK.Enabled = false;
					return;
				}
			}

			btn_OK.Enabled = true;
		}

		/// <summary>	Gets the converion values. </summary>
		///
		/// <value>	The converion values. </value>
		public Dictionary<string, string> ConverionValues
		{
			get { return m_originalConverionValues; }
		}

        #region Dispose & InitializeComponent

        /// <summary>	Releases the unmanaged resources used by the TzFormISOConvertion and optionally
		/// 			releases the managed resources. </summary>
        ///
        /// <param name="disposing">	True to release both managed and unmanaged resources; false to
		/// 							release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>	The components. </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>	The pn grid. </summary>
		private Panel pn_Grid;
		/// <summary>	The pn bottm. </summary>
		private System.Windows.Forms.Panel pn_bottm;
		/// <summary>	The btn cancel. </summary>
		private PelriDor.TzButton btn_Cancel;
		/// <summary>	The btn ok. </summary>
		private PelriDor.TzButton btn_OK;

		/// <summary>   A method to initialize the component. </summary>
		private void InitializeComponent()
		{
			this.pn_Grid = new System.Windows.Forms.Panel();
			this.pn_bottm = new System.Windows.Forms.Panel();
			this.btn_Cancel = new PelriDor.TzButton();
			this.btn_OK = new PelriDor.TzButton();
			this.pn_bottm.SuspendLayout();
			this.SuspendLayout();
			// 
			// pn_Grid
			// 
			this.pn_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pn_Grid.Location = new System.Drawing.Point(0, 0);
			this.pn_Grid.Name = "pn_Grid";
			this.pn_Grid.Size = new System.Drawing.Size(464, 238);
			this.pn_Grid.TabIndex = 0;
			// 
			// pn_bottm
			// 
			this.pn_bottm.Controls.Add(this.btn_Cancel);
			this.pn_bottm.Controls.Add(this.btn_OK);
			this.pn_bottm.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pn_bottm.Location = new System.Drawing.Point(0, 238);
			this.pn_bottm.Name = "pn_bottm";
			this.pn_bottm.Size = new System.Drawing.Size(464, 44);
			this.pn_bottm.TabIndex = 1;
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(367, 9);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(88, 23);
			this.btn_Cancel.TabIndex = 1;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = false;
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(273, 9);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(88, 23);
			this.btn_OK.TabIndex = 0;
			this.btn_OK.Text = "OK";
			this.btn_OK.TextID = 0;
			this.btn_OK.TooltipText = "";
			this.btn_OK.UseVisualStyleBackColor = false;
			// 
			// TzFormISOConvertion
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(464, 282);
			this.Controls.Add(this.pn_Grid);
			this.Controls.Add(this.pn_bottm);
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "TzFormISOConvertion";
			this.Text = "Convert ISO Codes";
			this.pn_bottm.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
	}
}
