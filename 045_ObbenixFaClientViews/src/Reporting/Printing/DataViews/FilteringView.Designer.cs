namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews
{
    public partial class FilteringView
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
            if( disposing && (components != null) )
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
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            buttonCancel = new Common.Controls.ObbenixSimpleButton();
            buttonSave = new Common.Controls.ObbenixSimpleButton();
            buttonBack = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            filtersGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            addItem = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            backItem = new DevExpress.XtraLayout.LayoutControlItem();
            groupFooter = new DevExpress.XtraLayout.LayoutControlGroup();
            itemSave = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)filtersGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)addItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)backItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupFooter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemSave).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(buttonCancel);
            layoutControl.Controls.Add(buttonSave);
            layoutControl.Controls.Add(buttonBack);
            layoutControl.Controls.Add(simpleButtonAdd);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(600, 387, 650, 400);
            layoutControl.Root = Root;
            layoutControl.Size = new System.Drawing.Size(300, 400);
            layoutControl.TabIndex = 0;
            layoutControl.Text = "layoutControl1";
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(152, 356);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(132, 28);
            buttonCancel.StyleController = layoutControl;
            buttonCancel.TabIndex = 8;
            buttonCancel.Text = "Cancel";
            // 
            // buttonSave
            // 
            buttonSave.Appearance.BackColor = Common.Style.AppColors.BrandBackground.Color;
            buttonSave.Appearance.Options.UseBackColor = true;
            buttonSave.Appearance.Options.UseFont = true;
            buttonSave.Location = new System.Drawing.Point(16, 356);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new System.Drawing.Size(130, 28);
            buttonSave.StyleController = layoutControl;
            buttonSave.TabIndex = 7;
            buttonSave.Text = "Save";
            // 
            // buttonBack
            // 
            buttonBack.Location = new System.Drawing.Point(16, 16);
            buttonBack.MinimumSize = new System.Drawing.Size(40, 28);
            buttonBack.Name = "buttonBack";
            buttonBack.Size = new System.Drawing.Size(40, 28);
            buttonBack.StyleController = layoutControl;
            buttonBack.TabIndex = 6;
            buttonBack.Text = "←";
            // 
            // simpleButtonAdd
            // 
            simpleButtonAdd.Location = new System.Drawing.Point(16, 134);
            simpleButtonAdd.MaximumSize = new System.Drawing.Size(40, 0);
            simpleButtonAdd.Name = "simpleButtonAdd";
            simpleButtonAdd.Size = new System.Drawing.Size(40, 28);
            simpleButtonAdd.StyleController = layoutControl;
            simpleButtonAdd.TabIndex = 5;
            simpleButtonAdd.Text = "+";
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { filtersGroup, addItem, emptySpaceItem, backItem, groupFooter });
            Root.Name = "Root";
            Root.Size = new System.Drawing.Size(300, 400);
            Root.TextVisible = false;
            // 
            // filtersGroup
            // 
            filtersGroup.GroupBordersVisible = false;
            filtersGroup.Location = new System.Drawing.Point(0, 34);
            filtersGroup.Name = "filtersGroup";
            filtersGroup.Size = new System.Drawing.Size(274, 84);
            // 
            // addItem
            // 
            addItem.AppearanceItemCaption.Options.UseTextOptions = true;
            addItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            addItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            addItem.Control = simpleButtonAdd;
            addItem.Location = new System.Drawing.Point(0, 118);
            addItem.Name = "addItem";
            addItem.Size = new System.Drawing.Size(274, 34);
            addItem.TextSize = new System.Drawing.Size(0, 0);
            addItem.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            emptySpaceItem.AllowHotTrack = false;
            emptySpaceItem.Location = new System.Drawing.Point(0, 152);
            emptySpaceItem.Name = "emptySpaceItem";
            emptySpaceItem.Size = new System.Drawing.Size(274, 188);
            emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // backItem
            // 
            backItem.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            backItem.Control = buttonBack;
            backItem.Location = new System.Drawing.Point(0, 0);
            backItem.MaxSize = new System.Drawing.Size(28, 34);
            backItem.MinSize = new System.Drawing.Size(28, 28);
            backItem.Name = "backItem";
            backItem.Size = new System.Drawing.Size(274, 34);
            backItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            backItem.TextSize = new System.Drawing.Size(0, 0);
            backItem.TextVisible = false;
            // 
            // groupFooter
            // 
            groupFooter.CustomizationFormText = "groupFooter";
            groupFooter.GroupBordersVisible = false;
            groupFooter.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { itemSave, layoutControlItem2 });
            groupFooter.Location = new System.Drawing.Point(0, 340);
            groupFooter.Name = "groupFooter";
            groupFooter.Size = new System.Drawing.Size(274, 34);
            // 
            // itemSave
            // 
            itemSave.Control = buttonSave;
            itemSave.Location = new System.Drawing.Point(0, 0);
            itemSave.Name = "itemSave";
            itemSave.Size = new System.Drawing.Size(136, 34);
            itemSave.TextSize = new System.Drawing.Size(0, 0);
            itemSave.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = buttonCancel;
            layoutControlItem2.Location = new System.Drawing.Point(136, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(138, 34);
            layoutControlItem2.Text = "itemSave";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // FilteringView
            // 
            BackColor = System.Drawing.Color.White;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl);
            MinimumSize = new System.Drawing.Size(300, 400);
            Name = "FilteringView";
            Size = new System.Drawing.Size(300, 400);
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)filtersGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)addItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)backItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupFooter).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemSave).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem addItem;
        private DevExpress.XtraLayout.LayoutControlGroup filtersGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraEditors.SimpleButton buttonBack;
        private DevExpress.XtraLayout.LayoutControlItem backItem;
        private Common.Controls.ObbenixSimpleButton buttonCancel;
        private Common.Controls.ObbenixSimpleButton buttonSave;
        private DevExpress.XtraLayout.LayoutControlGroup groupFooter;
        private DevExpress.XtraLayout.LayoutControlItem itemSave;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
