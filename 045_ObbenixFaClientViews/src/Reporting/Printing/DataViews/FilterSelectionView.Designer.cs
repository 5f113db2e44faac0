namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews
{
    public partial class FilterSelectionView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lookUpEditFilter = new Common.Controls.ObbenixLookUpEdit();
            filterSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            panelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)lookUpEditFilter.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl).BeginInit();
            SuspendLayout();
            // 
            // lookUpEditFilter
            // 
            lookUpEditFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            lookUpEditFilter.Location = new System.Drawing.Point(0, 0);
            lookUpEditFilter.Name = "lookUpEditFilter";
            lookUpEditFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpEditFilter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name") });
            lookUpEditFilter.Size = new System.Drawing.Size(251, 20);
            lookUpEditFilter.TabIndex = 11;
            // 
            // filterSimpleButton
            // 
            filterSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            filterSimpleButton.Location = new System.Drawing.Point(251, 0);
            filterSimpleButton.Name = "filterSimpleButton";
            filterSimpleButton.Size = new System.Drawing.Size(34, 28);
            filterSimpleButton.TabIndex = 13;
            filterSimpleButton.Text = "...";
            // 
            // panelControl
            // 
            panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl.Dock = System.Windows.Forms.DockStyle.Right;
            panelControl.Location = new System.Drawing.Point(247, 0);
            panelControl.Name = "panelControl";
            panelControl.Size = new System.Drawing.Size(4, 28);
            panelControl.TabIndex = 14;
            // 
            // FilterSelectionView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelControl);
            Controls.Add(lookUpEditFilter);
            Controls.Add(filterSimpleButton);
            MaximumSize = new System.Drawing.Size(0, 28);
            MinimumSize = new System.Drawing.Size(285, 28);
            Name = "FilterSelectionView";
            Size = new System.Drawing.Size(285, 28);
            ((System.ComponentModel.ISupportInitialize)lookUpEditFilter.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Common.Controls.ObbenixLookUpEdit lookUpEditFilter;
        private DevExpress.XtraEditors.SimpleButton filterSimpleButton;
        private DevExpress.XtraEditors.PanelControl panelControl;
    }
}
