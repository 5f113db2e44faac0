using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews
{
    partial class FilterView
    {
        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup Root;
        private Common.Controls.ObbenixLookUpEdit lookUpEditOperations;
        private LayoutControlItem operatortem;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
        private LayoutControlItem removeItem;
        private Common.Controls.ObbenixLookUpEdit lookUpEditFields;
        private LayoutControlItem fieldsItem;
        private LayoutControlItem filterValuesItem;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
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
            this.layoutControl = new LayoutControl();
            this.lookUpEditFields = new Common.Controls.ObbenixLookUpEdit();
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditOperations = new Common.Controls.ObbenixLookUpEdit();
            this.Root = new LayoutControlGroup();
            this.removeItem = new LayoutControlItem();
            this.operatortem = new LayoutControlItem();
            this.fieldsItem = new LayoutControlItem();
            this.filterValuesItem = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFields.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatortem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterValuesItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.lookUpEditFields);
            this.layoutControl.Controls.Add(this.simpleButtonRemove);
            this.layoutControl.Controls.Add(this.lookUpEditOperations);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(279, 267, 1194, 623);
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(474, 32);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // lookUpEditFields
            //             
            this.lookUpEditFields.Location = new System.Drawing.Point(3, 2);
            this.lookUpEditFields.Name = "lookUpEditFields";
            this.lookUpEditFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditFields.Size = new System.Drawing.Size(106, 28);
            this.lookUpEditFields.StyleController = this.layoutControl;
            this.lookUpEditFields.TabIndex = 6;
            // 
            // simpleButtonRemove
            // 
            this.simpleButtonRemove.Location = new System.Drawing.Point(429, 2);
            this.simpleButtonRemove.Margin = new Padding(0);
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Size = new System.Drawing.Size(28, 28);
            this.simpleButtonRemove.MinimumSize = new System.Drawing.Size(28, 28);
            this.simpleButtonRemove.MaximumSize = new System.Drawing.Size(28, 28);
            this.simpleButtonRemove.StyleController = this.layoutControl;
            this.simpleButtonRemove.TabIndex = 5;
            this.simpleButtonRemove.Text = "X";
            // 
            // lookUpEditOperations
            // 
            this.lookUpEditOperations.Location = new System.Drawing.Point(115, 2);
            this.lookUpEditOperations.Name = "lookUpEditOperations";
            this.lookUpEditOperations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditOperations.Size = new System.Drawing.Size(108, 28);
            this.lookUpEditOperations.StyleController = this.layoutControl;
            this.lookUpEditOperations.TabIndex = 4;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new LayoutControlItem[] {
            this.removeItem,
            this.operatortem,
            this.fieldsItem,
            this.filterValuesItem
            });
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(457, 43);
            this.Root.TextVisible = false;
            // 
            // removeItem
            // 
            this.removeItem.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.removeItem.AppearanceItemCaption.Options.UseFont = true;
            this.removeItem.Control = this.simpleButtonRemove;
            this.removeItem.CustomizationFormText = " Remove";
            this.removeItem.Location = new System.Drawing.Point(444, 0);
            this.removeItem.Name = "removeItem";
            this.removeItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.removeItem.Size = new System.Drawing.Size(28, 28);
            this.removeItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.removeItem.Text = " ";
            this.removeItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;           
            this.removeItem.TextLocation = DevExpress.Utils.Locations.Right;
            this.removeItem.TextSize = new System.Drawing.Size(0, 13);
            this.removeItem.TextToControlDistance = 0;
            this.removeItem.TextVisible = false;
            // 
            // operatortem
            // 
            this.operatortem.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.operatortem.AppearanceItemCaption.Options.UseFont = true;
            this.operatortem.Control = this.lookUpEditOperations;
            this.operatortem.Location = new System.Drawing.Point(112, 0);
            this.operatortem.Name = "operatortem";
            this.operatortem.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.operatortem.Size = new System.Drawing.Size(114, 43);
            this.operatortem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.operatortem.Text = "Operation";
            this.operatortem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;            
            this.operatortem.TextLocation = DevExpress.Utils.Locations.Right;
            this.operatortem.TextSize = new System.Drawing.Size(0, 0);
            this.operatortem.TextToControlDistance = 0;
            this.operatortem.TextVisible = false;
            // 
            // fieldsItem
            // 
            this.fieldsItem.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.fieldsItem.AppearanceItemCaption.Options.UseFont = true;
            this.fieldsItem.Control = this.lookUpEditFields;
            this.fieldsItem.Location = new System.Drawing.Point(0, 0);
            this.fieldsItem.Name = "fieldsItem";
            this.fieldsItem.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.fieldsItem.Size = new System.Drawing.Size(112, 43);
            this.fieldsItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.fieldsItem.Text = "Field";
            this.fieldsItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;            
            this.fieldsItem.TextLocation = DevExpress.Utils.Locations.Right;
            this.fieldsItem.TextSize = new System.Drawing.Size(0, 0);
            this.fieldsItem.TextToControlDistance = 0;
            this.fieldsItem.TextVisible = false;
            // 
            // filterValuesItem
            // 
            this.filterValuesItem.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.filterValuesItem.AppearanceItemCaption.Options.UseFont = true;
            this.filterValuesItem.Location = new System.Drawing.Point(226, 0);
            this.filterValuesItem.Name = "filterValuesGroup";
            this.filterValuesItem.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.filterValuesItem.Size = new System.Drawing.Size(203, 43);
            this.filterValuesItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.filterValuesItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;            
            this.filterValuesItem.TextLocation = DevExpress.Utils.Locations.Right;
            this.filterValuesItem.TextSize = new System.Drawing.Size(0, 0);
            this.filterValuesItem.TextToControlDistance = 0;
            this.filterValuesItem.TextVisible = false;
            // 
            // FilterView
            //             
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.MaximumSize = new System.Drawing.Size(1000, 43);
            this.MinimumSize = new System.Drawing.Size(200, 32);
            this.Name = "FilterView";
            this.Size = new System.Drawing.Size(474, 32);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFields.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatortem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterValuesItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
