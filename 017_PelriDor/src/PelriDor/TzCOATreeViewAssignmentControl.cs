/*
 * A user control that edits one assignment record: its liquidity group, interest rate,
 * depreciation, and capital and private partner accounts. FillData reads the stored IDs from a
 * single-row Assignment table and fills each combo box from its lookup table, selecting the item
 * whose ID matches. Save reads the selections back into a new one-row Assignment table. Each combo
 * box starts with an empty placeholder item. A shared SelectedIndexChanged handler copies the
 * depreciation rate, or a partner's name and amount, into the read-only boxes beside the combos.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using IxtaVik;
using ObbenixUIControls;
using PelriDorControls;
using ObbenixStrings;

namespace PelriDor
{
	public class TzCOATreeViewAssignmentControl : System.Windows.Forms.UserControl
	{
        private TzTextBox de_PrivateAccountParticipation;
		private TzTextBox de_CapitalAccountParticipation;
        private TzTextBox de_DepreciationRate;
        private TzTextBox tb_CapitalAccountDescription;
        private TzTextBox tb_PrivateAccountDescription;
		private TzComboBox cmb_interestRate;
		private TzComboBox cmb_privateAccount;
        private TzComboBox cmb_CapitalAccount;
		private TzComboBox cmb_Depreciation;
		private TzComboBox cmb_LiquidityGroup;
		private TzLabel lbl_interestRate;
		private TzLabel lbl_PrivateAccount;
		private TzLabel lbl_CapitalAccount;
		private TzLabel lbl_Depreciation;
		private TzLabel lbl_LiquidityGroup;

		public TzCOATreeViewAssignmentControl()
		{
			InitializeComponent();

			Localization();

            de_PrivateAccountParticipation.InputType = TzInputType.Amount;
			de_CapitalAccountParticipation.InputType = TzInputType.Amount;
		}

		public void FillData(DataSet ds)
		{
			// Every ID starts at -1 and keeps that value when the Assignment table is missing or
			// holds other than exactly one row. In that case no loaded item is selected unless a
			// lookup row itself has ID -1.
			int interestID = -1;
			int capitalPartnerID = -1;
			int privatePartnerID = -1;
			int liquidityGroupID = -1;
			int depreciationID = -1;

			DataTable assignment = ds.Tables["Assignment"] as DataTable;
			DataTable partner = ds.Tables["Partner"] as DataTable;
			DataTable interest = ds.Tables["Interest"] as DataTable;
			DataTable depreciation = ds.Tables["Depreciation"] as DataTable;
		    DataTable liquidityGroupType = ds.Tables["LiquidityGroupType"] as DataTable;

			#region Assignment Datarow Load

			if (assignment!=null && assignment.Rows.Count==1)
			{
				// Convert.ToInt32 throws on DBNull, so each of these five columns must hold a
				// value.
				interestID = Convert.ToInt32(assignment.Rows[0]["interestFID"]);
				capitalPartnerID = Convert.ToInt32(assignment.Rows[0]["capitalPartnerFID"]);
				privatePartnerID = Convert.ToInt32(assignment.Rows[0]["privatePartnerFID"]);
				liquidityGroupID = Convert.ToInt32(assignment.Rows[0]["liquidityGroupFID"]);
				depreciationID = Convert.ToInt32(assignment.Rows[0]["depreciationFID"]);
			}

			#endregion Assignment Datarow Load

			#region cmb_Depreciation

			cmb_Depreciation.Items.Clear();
			// The placeholder goes in before the loop and is never compared with the stored ID. An
			// ID that matches no row therefore leaves the combo with nothing selected, since
			// Items.Clear has reset the selection.
			cmb_Depreciation.Items.Add(new TzDepreciationInfo());
			foreach (DataRow row in depreciation.Rows)
			{
				TzDepreciationInfo info = new TzDepreciationInfo();
				info.Import(depreciation, row);
				cmb_Depreciation.Items.Add(info);
				// When several rows share the stored ID, the selection moves to each in turn, and
				// the last one stays selected.
				if (info.ID.IntValue == depreciationID)
				{
					// Setting SelectedItem raises SelectedIndexChanged, so the read-only rate box
					// is filled while the data loads.
					cmb_Depreciation.SelectedItem = info;
				}
			}

			#endregion cmb_Depreciation

			#region cmb_interestRate

			cmb_interestRate.Items.Clear();
			cmb_interestRate.Items.Add(new TzInterestInfo());
			foreach (DataRow row in interest.Rows)
			{
				TzInterestInfo info = new TzInterestInfo();
				info.interestID = Convert.ToInt32(row["interestID"]);
				info.name = Convert.ToString(row["name"]).Trim();
				cmb_interestRate.Items.Add(info);
				if (info.interestID == interestID)
				{
					cmb_interestRate.SelectedItem = info;
				}
			}

			#endregion cmb_interestRate

			#region cmb_privateAccount
			// One TzPartnerDataRow per partner row is added to both partner combos. The capital
			// and private IDs are matched independently, so the same object can end up selected in
			// both.
			cmb_CapitalAccount.Items.Clear();
			cmb_CapitalAccount.Items.Add(new TzPartnerDataRow());
			cmb_privateAccount.Items.Clear();
			cmb_privateAccount.Items.Add(new TzPartnerDataRow());
			foreach (DataRow row in partner.Rows)
			{
				TzPartnerDataRow info = new TzPartnerDataRow(row);
                cmb_CapitalAccount.Items.Add(info);
				cmb_privateAccount.Items.Add(info);
                if (info.ID == capitalPartnerID)
                {
                    cmb_CapitalAccount.SelectedItem = info;
                }
				if (info.ID == privatePartnerID)
				{
					cmb_privateAccount.SelectedItem = info;
				}
			}
			#endregion cmb_privateAccount

			#region cmb_LiquidityGroup
			cmb_LiquidityGroup.Items.Clear();
			cmb_LiquidityGroup.Items.Add(new TzLiquidityGroupInfo());
			foreach (DataRow row in liquidityGroupType.Rows)
			{
				// The direct casts require liquidityGroupTypeID to be a boxed int and locName a
				// string; a DBNull in either column throws InvalidCastException.
				TzLiquidityGroupInfo info = new TzLiquidityGroupInfo((int)row["liquidityGroupTypeID"], (string)row["locName"]);
				cmb_LiquidityGroup.Items.Add(info);
				// The enum is cast back to int, so this compares the number read from
				// liquidityGroupTypeID with the stored ID.
				if ((int)info.LiquidityGroup == liquidityGroupID)
				{
					cmb_LiquidityGroup.SelectedItem = info;
				}
			}

			#endregion cmb_LiquidityGroup
		}

		/// <summary>
		/// Writes the same five FID column names that FillData reads from the Assignment table. A
		/// combo with no selection writes -1.
		/// </summary>
		public DataTable Save()
		{
			int interestID = -1;
			int capitalPartnerID = -1;
			int privatePartnerID = -1;
			int liquidityGroupID = -1;
			int depreciationID = -1;

			if (cmb_privateAccount.SelectedItem!=null)
			{
				// The placeholder is a real item, so choosing it writes the ID of that empty
				// object instead of taking the -1 default.
				privatePartnerID = (cmb_privateAccount.SelectedItem as TzPartnerDataRow).ID;
			}
			if (cmb_CapitalAccount.SelectedItem!=null)
			{
				capitalPartnerID = (cmb_CapitalAccount.SelectedItem as TzPartnerDataRow).ID;
			}
			if (cmb_interestRate.SelectedItem!=null)
			{
				interestID = (cmb_interestRate.SelectedItem as TzInterestInfo).interestID;
			}
			if (cmb_Depreciation.SelectedItem!=null)
			{
				depreciationID = (cmb_Depreciation.SelectedItem as TzDepreciationInfo).ID.IntValue;
			}
			if (cmb_LiquidityGroup.SelectedItem!=null)
			{
				// The enum cast round-trips the liquidityGroupTypeID the item was built from; the
				// placeholder yields -1 from its parameterless constructor.
				liquidityGroupID = (int)(cmb_LiquidityGroup.SelectedItem as TzLiquidityGroupInfo).LiquidityGroup;
			}

			DataTable ret = new DataTable("Assignment") {Columns={
															{"capitalPartnerFID",typeof(int)},							
															{"privatePartnerFID",typeof(int)},
															{"liquidityGroupFID",typeof(int)},							
															{"depreciationFID",typeof(int)},
															{"interestFID",typeof(int)}   }};

			DataRow dr = ret.NewRow();
			dr["capitalPartnerFID"] = capitalPartnerID;
			dr["privatePartnerFID"] = privatePartnerID;
			dr["liquidityGroupFID"] = liquidityGroupID;
			dr["depreciationFID"] = depreciationID;
			dr["interestFID"] = interestID;
			ret.Rows.Add(dr);

			return ret;
		}

		#region Localization

		/// <summary>
		/// Replaces the designer's fixed English label texts with language string IDs. It must run
		/// after InitializeComponent, because the labels have to exist first.
		/// </summary>
		private void Localization()
		{
			lbl_CapitalAccount.TextID = TzLanguageStringID.Capitalaccount;
			lbl_Depreciation.TextID = TzLanguageStringID.Depreciation;
			lbl_interestRate.TextID = TzLanguageStringID.InterestRate;
			lbl_LiquidityGroup.TextID = TzLanguageStringID.LiquidityGroup;
			lbl_PrivateAccount.TextID = TzLanguageStringID.Privateccount;
		}

		#endregion Localization

		#region Designer Code

		/// <summary>
		/// The three de_ boxes and two tb_ boxes are read-only and skipped by tab; only
		/// cmb_SelectedIndexChanged fills them. All five combos are wired to that one handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.de_PrivateAccountParticipation = new TzTextBox();
			this.de_CapitalAccountParticipation = new TzTextBox();
            this.de_DepreciationRate = new TzTextBox();
            this.tb_CapitalAccountDescription = new TzTextBox();
            this.tb_PrivateAccountDescription = new TzTextBox();
			this.cmb_interestRate = new TzComboBox();
			this.cmb_privateAccount = new TzComboBox();
            this.cmb_CapitalAccount = new TzComboBox();
			this.cmb_Depreciation = new TzComboBox();
			this.cmb_LiquidityGroup = new TzComboBox();
			this.lbl_interestRate = new TzLabel();
			this.lbl_PrivateAccount = new TzLabel();
			this.lbl_CapitalAccount = new TzLabel();
			this.lbl_Depreciation = new TzLabel();
			this.lbl_LiquidityGroup = new TzLabel();
			this.SuspendLayout();
			// 
			// de_PrivateAccountParticipation
			// 
			this.de_PrivateAccountParticipation.InputType = TzInputType.Amount;
            this.de_PrivateAccountParticipation.AllowPaste = true;
			this.de_PrivateAccountParticipation.Location = new System.Drawing.Point(409, 68);
			this.de_PrivateAccountParticipation.Name = "de_PrivateAccountParticipation";
			this.de_PrivateAccountParticipation.ReadOnly = true;
			this.de_PrivateAccountParticipation.Size = new System.Drawing.Size(45, 20);
			this.de_PrivateAccountParticipation.TabIndex = 10;
			this.de_PrivateAccountParticipation.TabStop = false;
			this.de_PrivateAccountParticipation.Text = "0";
			this.de_PrivateAccountParticipation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// de_CapitalAccountParticipation
			// 
			this.de_CapitalAccountParticipation.InputType = TzInputType.Amount;
            this.de_CapitalAccountParticipation.AllowPaste = true;
			this.de_CapitalAccountParticipation.Location = new System.Drawing.Point(409, 14);
			this.de_CapitalAccountParticipation.Name = "de_CapitalAccountParticipation";
			this.de_CapitalAccountParticipation.ReadOnly = true;
			this.de_CapitalAccountParticipation.Size = new System.Drawing.Size(45, 20);
			this.de_CapitalAccountParticipation.TabIndex = 7;
			this.de_CapitalAccountParticipation.TabStop = false;
			this.de_CapitalAccountParticipation.Text = "0";
			this.de_CapitalAccountParticipation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// de_DepreciationRate
			// 
			this.de_DepreciationRate.InputType = TzInputType.Amount;
            this.de_DepreciationRate.AllowPaste = true;
			this.de_DepreciationRate.Location = new System.Drawing.Point(132, 95);
			this.de_DepreciationRate.Name = "de_DepreciationRate";
			this.de_DepreciationRate.ReadOnly = true;
			this.de_DepreciationRate.Size = new System.Drawing.Size(135, 20);
			this.de_DepreciationRate.TabIndex = 4;
			this.de_DepreciationRate.TabStop = false;
			this.de_DepreciationRate.Text = "0";
			this.de_DepreciationRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tb_CapitalAccountDescription
			// 
			this.tb_CapitalAccountDescription.Location = new System.Drawing.Point(410, 40);
			this.tb_CapitalAccountDescription.Name = "tb_CapitalAccountDescription";
			this.tb_CapitalAccountDescription.ReadOnly = true;
			this.tb_CapitalAccountDescription.Size = new System.Drawing.Size(135, 20);
			this.tb_CapitalAccountDescription.TabIndex = 6;
			this.tb_CapitalAccountDescription.TabStop = false;
			// 
			// tb_PrivateAccountDescription
			// 
			this.tb_PrivateAccountDescription.Location = new System.Drawing.Point(410, 95);
			this.tb_PrivateAccountDescription.Name = "tb_PrivateAccountDescription";
			this.tb_PrivateAccountDescription.ReadOnly = true;
			this.tb_PrivateAccountDescription.Size = new System.Drawing.Size(135, 20);
			this.tb_PrivateAccountDescription.TabIndex = 9;
			this.tb_PrivateAccountDescription.TabStop = false;
			// 
			// cmb_interestRate
			// 
			this.cmb_interestRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_interestRate.FormattingEnabled = true;
			this.cmb_interestRate.Location = new System.Drawing.Point(132, 40);
			this.cmb_interestRate.Name = "cmb_interestRate";
			this.cmb_interestRate.Size = new System.Drawing.Size(135, 21);
			this.cmb_interestRate.TabIndex = 2;
			this.cmb_interestRate.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
			// 
			// cmb_privateAccount
			// 
			this.cmb_privateAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_privateAccount.FormattingEnabled = true;
			this.cmb_privateAccount.Location = new System.Drawing.Point(460, 68);
			this.cmb_privateAccount.Name = "cmb_privateAccount";
			this.cmb_privateAccount.Size = new System.Drawing.Size(85, 21);
			this.cmb_privateAccount.TabIndex = 8;
			this.cmb_privateAccount.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
			// 
			// cmb_CapitalAccount
			// 
			this.cmb_CapitalAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_CapitalAccount.FormattingEnabled = true;
			this.cmb_CapitalAccount.Location = new System.Drawing.Point(460, 13);
			this.cmb_CapitalAccount.Name = "cmb_CapitalAccount";
			this.cmb_CapitalAccount.Size = new System.Drawing.Size(85, 21);
			this.cmb_CapitalAccount.TabIndex = 5;
			this.cmb_CapitalAccount.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
			// 
			// cmb_Depreciation
			// 
			this.cmb_Depreciation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Depreciation.FormattingEnabled = true;
			this.cmb_Depreciation.Location = new System.Drawing.Point(132, 68);
			this.cmb_Depreciation.Name = "cmb_Depreciation";
			this.cmb_Depreciation.Size = new System.Drawing.Size(135, 21);
			this.cmb_Depreciation.TabIndex = 3;
			this.cmb_Depreciation.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
			// 
			// cmb_LiquidityGroup
			// 
			this.cmb_LiquidityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_LiquidityGroup.FormattingEnabled = true;
			this.cmb_LiquidityGroup.Location = new System.Drawing.Point(132, 13);
			this.cmb_LiquidityGroup.Name = "cmb_LiquidityGroup";
			this.cmb_LiquidityGroup.Size = new System.Drawing.Size(135, 21);
			this.cmb_LiquidityGroup.TabIndex = 1;
			this.cmb_LiquidityGroup.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
			// 
			// lbl_interestRate
			// 
			this.lbl_interestRate.Location = new System.Drawing.Point(4, 43);
			this.lbl_interestRate.Name = "lbl_interestRate";
			this.lbl_interestRate.Size = new System.Drawing.Size(122, 23);
			this.lbl_interestRate.TabIndex = 4;
			this.lbl_interestRate.Text = "Interest Rate";
			this.lbl_interestRate.TooltipText = "";
			// 
			// lbl_PrivateAccount
			// 
			this.lbl_PrivateAccount.Location = new System.Drawing.Point(282, 71);
			this.lbl_PrivateAccount.Name = "lbl_PrivateAccount";
			this.lbl_PrivateAccount.Size = new System.Drawing.Size(122, 23);
			this.lbl_PrivateAccount.TabIndex = 3;
			this.lbl_PrivateAccount.Text = "Private Account";
			this.lbl_PrivateAccount.TooltipText = "";
			// 
			// lbl_CapitalAccount
			// 
			this.lbl_CapitalAccount.Location = new System.Drawing.Point(282, 16);
			this.lbl_CapitalAccount.Name = "lbl_CapitalAccount";
			this.lbl_CapitalAccount.Size = new System.Drawing.Size(122, 23);
			this.lbl_CapitalAccount.TabIndex = 2;
			this.lbl_CapitalAccount.Text = "Capital Account";
			this.lbl_CapitalAccount.TooltipText = "";
			// 
			// lbl_Depreciation
			// 
			this.lbl_Depreciation.Location = new System.Drawing.Point(4, 71);
			this.lbl_Depreciation.Name = "lbl_Depreciation";
			this.lbl_Depreciation.Size = new System.Drawing.Size(122, 23);
			this.lbl_Depreciation.TabIndex = 1;
			this.lbl_Depreciation.Text = "Depreciation";
			this.lbl_Depreciation.TooltipText = "";
			// 
			// lbl_LiquidityGroup
			// 
			this.lbl_LiquidityGroup.Location = new System.Drawing.Point(4, 16);
			this.lbl_LiquidityGroup.Name = "lbl_LiquidityGroup";
			this.lbl_LiquidityGroup.Size = new System.Drawing.Size(122, 23);
			this.lbl_LiquidityGroup.TabIndex = 0;
			this.lbl_LiquidityGroup.Text = "Liquidity Group";
			this.lbl_LiquidityGroup.TooltipText = "";
			// 
			// TzCOATreeViewAssignmentControl
			// 
			this.Controls.Add(this.de_PrivateAccountParticipation);
			this.Controls.Add(this.de_CapitalAccountParticipation);
			this.Controls.Add(this.de_DepreciationRate);
			this.Controls.Add(this.tb_CapitalAccountDescription);
			this.Controls.Add(this.tb_PrivateAccountDescription);
			this.Controls.Add(this.cmb_interestRate);
			this.Controls.Add(this.cmb_privateAccount);
			this.Controls.Add(this.cmb_CapitalAccount);
			this.Controls.Add(this.cmb_Depreciation);
			this.Controls.Add(this.cmb_LiquidityGroup);
			this.Controls.Add(this.lbl_interestRate);
			this.Controls.Add(this.lbl_PrivateAccount);
			this.Controls.Add(this.lbl_CapitalAccount);
			this.Controls.Add(this.lbl_Depreciation);
			this.Controls.Add(this.lbl_LiquidityGroup);
			this.Name = "TzCOATreeViewAssignmentControl";
			this.Size = new System.Drawing.Size(557, 126);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Designer Code

		#region Helper Classes

		/// <summary>
		/// A combo item that pairs a liquidity group value with its display name; ToString supplies
		/// the text the combo shows. The parameterless constructor builds the placeholder, with
		/// value -1 and an empty name.
		/// </summary>
		class TzLiquidityGroupInfo
		{
			public IxtaVik.TzLiquidityGroup LiquidityGroup;
			public string name;
			public TzLiquidityGroupInfo()
			{
				LiquidityGroup = (IxtaVik.TzLiquidityGroup)(-1);
				name = string.Empty;
			}
			public TzLiquidityGroupInfo(int liquidityGroup, string name)
			{
				LiquidityGroup = (IxtaVik.TzLiquidityGroup)liquidityGroup;
				this.name = name;
			}
			public override string ToString()
			{
				return name;
			}
		}

		#endregion Helper Classes

		#region Events

        /// <summary>
        /// Dispatches on the sender, and each partner or depreciation combo refreshes only its own
        /// display fields. SelectedIndex -1, as after Items.Clear or when no ID matched, resets
        /// those fields to empty text and zero. Changes in the interest rate and liquidity group
        /// combos reach this handler but update nothing.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			TzComboBox ctrl = sender as TzComboBox;
            if (ctrl == cmb_Depreciation)
            {
                if (cmb_Depreciation.SelectedIndex != -1)
                {
                    TzDepreciationInfo info = cmb_Depreciation.SelectedItem as TzDepreciationInfo;
                    de_DepreciationRate.DecimalValue = info["rate"].DecimalValue;
                }
                else 
                {
                    de_DepreciationRate.DecimalValue = decimal.Zero;
                }
            }
            else if (ctrl == cmb_CapitalAccount)
            {
                if (cmb_CapitalAccount.SelectedIndex != -1)
                {
                    // The same branch serves the private combo below, with its own pair of display
                    // fields.
                    TzPartnerDataRow info = (TzPartnerDataRow)cmb_CapitalAccount.SelectedItem;
                    tb_CapitalAccountDescription.Text = info[TzPartnerFilter.Name].StringTrimValue;
                    de_CapitalAccountParticipation.DecimalValue = info[TzPartnerFilter.Amount].DecimalValue;
                }
                else 
                {
                    tb_CapitalAccountDescription.Text = string.Empty;
                    de_CapitalAccountParticipation.DecimalValue = decimal.Zero;
                }
            }
			else if (ctrl == cmb_privateAccount)
			{
				if (cmb_privateAccount.SelectedIndex!=-1)
				{
					TzPartnerDataRow info = (TzPartnerDataRow)cmb_privateAccount.SelectedItem;
					tb_PrivateAccountDescription.Text = info[TzPartnerFilter.Name].StringTrimValue;
					de_PrivateAccountParticipation.DecimalValue = info[TzPartnerFilter.Amount].DecimalValue;
				}
				else 
				{
					tb_PrivateAccountDescription.Text = string.Empty;
					de_PrivateAccountParticipation.DecimalValue = decimal.Zero;
				}
			}
			
		}
		#endregion Events
	}
}
