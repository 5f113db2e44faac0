using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace Fusion.Inscribe.ArchiveBuilder.Forms
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponents()
        {
            this.IconOptions.ShowIcon = false;
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            alertFlyoutPanel = new DevExpress.Utils.FlyoutPanel();
            dismissbutton = new Button();
            lblToastMessage = new Label();
            lblToastMessageHeader = new Label();
            iconPictureBox = new PictureBox();
            flyoutMainLayoutPanel = new TableLayoutPanel();
            toastContentLayoutPanel = new TableLayoutPanel();
            pictureBoxToastIcon = new PictureBox();
            mainFormRibbonControl = new RibbonControl();
            btnToggleMigrationPanel = new BarButtonItem();
            btnSaveMappings = new BarButtonItem();
            btnRun = new BarButtonItem();
            btnTestV1 = new BarButtonItem();
            btnToggleBlobManagerPanel = new BarButtonItem();
            btnToggleSettingsPanel = new BarButtonItem();
            ribbonPageMigration = new RibbonPage();
            ribbonGroupPanelLoader = new RibbonPageGroup();
            ribbonGroupCodeActions = new RibbonPageGroup();
            ribbonPageBlobManager = new RibbonPage();
            ribbonGroupBlobManagerActions = new RibbonPageGroup();
            ribbonPageSettings = new RibbonPage();
            ribbonGroupSettings = new RibbonPageGroup();
            panelMainContent = new PanelControl();
            lblPlaceholder = new LabelControl();
            panelFooter = new PanelControl();
            labelApplicationVersion = new Label();
            logoFooterImage = new PictureBox();
            _controlTransitionManager = new DevExpress.Utils.Animation.TransitionManager(components);
            ((System.ComponentModel.ISupportInitialize)(alertFlyoutPanel)).BeginInit();
            ((System.Windows.Forms.Control)alertFlyoutPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(iconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainFormRibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelMainContent)).BeginInit();
            ((System.Windows.Forms.Control)panelMainContent).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelFooter)).BeginInit();
            ((System.Windows.Forms.Control)panelFooter).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(logoFooterImage)).BeginInit();
            SuspendLayout();
            // 
            // alertFlyoutPanel
            // 
            ((System.Windows.Forms.Control)alertFlyoutPanel).Name = "alertFlyoutPanel";
            alertFlyoutPanel.Appearance.BackColor = System.Drawing.Color.White;
            alertFlyoutPanel.Appearance.Options.UseBackColor = true;
            alertFlyoutPanel.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Top;
            ((System.Windows.Forms.Control)alertFlyoutPanel).Size = new System.Drawing.Size(350, 100);
            alertFlyoutPanel.OwnerControl = this;
            ((System.Windows.Forms.Control)alertFlyoutPanel).Controls.Add(flyoutMainLayoutPanel);
            // 
            // flyoutMainLayoutPanel
            // 
            flyoutMainLayoutPanel.ColumnCount = 3;
            flyoutMainLayoutPanel.RowCount = 1;
            ((System.Windows.Forms.Control)flyoutMainLayoutPanel).Dock = System.Windows.Forms.DockStyle.Fill;
            flyoutMainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            flyoutMainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            flyoutMainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            flyoutMainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            flyoutMainLayoutPanel.Controls.Add(toastContentLayoutPanel, 1, 0);
            flyoutMainLayoutPanel.Controls.Add(iconPictureBox, 0, 0);
            ((System.Windows.Forms.Control)iconPictureBox).Dock = System.Windows.Forms.DockStyle.Fill;
            iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            ((System.Windows.Forms.Control)iconPictureBox).BackColor = System.Drawing.Color.Transparent;
            iconPictureBox.Image = Properties.Resources.ThreeDotsSmall;
            iconPictureBox.InitialImage = Properties.Resources.ThreeDotsSmall;
            ((System.Windows.Forms.Control)iconPictureBox).Visible = true;

            toastContentLayoutPanel.ColumnCount = 2;
            toastContentLayoutPanel.RowCount = 2;
            ((System.Windows.Forms.Control)toastContentLayoutPanel).Dock = System.Windows.Forms.DockStyle.Fill;
            toastContentLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            toastContentLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            toastContentLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            toastContentLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            toastContentLayoutPanel.Controls.Add(pictureBoxToastIcon, 0, 0);
            toastContentLayoutPanel.Controls.Add(lblToastMessageHeader, 1, 0);
            toastContentLayoutPanel.SetColumnSpan(lblToastMessage, 2);
            toastContentLayoutPanel.Controls.Add(lblToastMessage, 0, 1);
            ((System.Windows.Forms.Control)pictureBoxToastIcon).Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBoxToastIcon.Image = Properties.Resources.InformationCircleSmall;
            pictureBoxToastIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            ((System.Windows.Forms.Control)pictureBoxToastIcon).Visible = false;
            ((System.Windows.Forms.Control)pictureBoxToastIcon).BringToFront();
            ((System.Windows.Forms.Control)pictureBoxToastIcon).Refresh();
            ((System.Windows.Forms.Control)pictureBoxToastIcon).MinimumSize = new System.Drawing.Size(16, 16);
            // 
            // lblToastMessageHeader
            // 
            ((System.Windows.Forms.Control)lblToastMessageHeader).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)lblToastMessageHeader).Name = "lblToastMessageHeader";
            ((System.Windows.Forms.Control)lblToastMessageHeader).Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            ((System.Windows.Forms.Control)lblToastMessageHeader).Text = "Placeholder Title";
            lblToastMessageHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ((System.Windows.Forms.Control)lblToastMessageHeader).Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            ((System.Windows.Forms.Control)lblToastMessageHeader).AutoSize = false;
            // 
            // lblToastMessage
            // 
            ((System.Windows.Forms.Control)lblToastMessage).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)lblToastMessage).Name = "lblToastMessage";
            ((System.Windows.Forms.Control)lblToastMessage).Font = new System.Drawing.Font("Segoe UI", 9F);
            ((System.Windows.Forms.Control)lblToastMessage).Text = "Placeholder message text.";
            lblToastMessage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            ((System.Windows.Forms.Control)lblToastMessage).Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            ((System.Windows.Forms.Control)dismissbutton).Text = "Dismiss";
            ((System.Windows.Forms.Control)dismissbutton).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ((System.Windows.Forms.Control)dismissbutton).BackColor = System.Drawing.Color.Transparent;
            dismissbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            dismissbutton.FlatAppearance.BorderSize = 0;
            ((System.Windows.Forms.Control)dismissbutton).Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            ((System.Windows.Forms.Control)dismissbutton).ForeColor = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)dismissbutton).Margin = new System.Windows.Forms.Padding(4);
            ((System.Windows.Forms.Control)dismissbutton).Size = new System.Drawing.Size(60, 28);
            ((System.Windows.Forms.Control)dismissbutton).Cursor = System.Windows.Forms.Cursors.Hand;
            flyoutMainLayoutPanel.Controls.Add(dismissbutton, 2, 0);
            ((System.Windows.Forms.Control)dismissbutton).Click += HandleDismissButtonClick;

            mainFormRibbonControl.ExpandCollapseItem.Id = 0;
            mainFormRibbonControl.Items.AddRange(new BarItem[] {
            mainFormRibbonControl.ExpandCollapseItem,
            btnToggleMigrationPanel,
            btnSaveMappings,
            btnRun,
            btnTestV1,
            btnToggleBlobManagerPanel,
            btnToggleSettingsPanel});
            ((System.Windows.Forms.Control)mainFormRibbonControl).Location = new System.Drawing.Point(0, 0);
            mainFormRibbonControl.MaxItemId = 4;
            ((System.Windows.Forms.Control)mainFormRibbonControl).Name = "mainFormRibbonControl";
            mainFormRibbonControl.Pages.AddRange(new RibbonPage[] {
            ribbonPageMigration,
            ribbonPageBlobManager,
            ribbonPageSettings});
            mainFormRibbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            ((System.Windows.Forms.Control)mainFormRibbonControl).Size = new System.Drawing.Size(1000, 178);
            mainFormRibbonControl.ToolbarLocation = RibbonQuickAccessToolbarLocation.Above;
            // 
            // btnToggleMigrationPanel
            // 
            btnToggleMigrationPanel.Caption = "Open";
            btnToggleMigrationPanel.Id = 1;
            btnToggleMigrationPanel.ImageOptions.Image = Properties.Resources.MigrationPanel;
            btnToggleMigrationPanel.ImageOptions.LargeImage = Properties.Resources.MigrationPanel;
            btnToggleMigrationPanel.Name = "btnToggleMigrationPanel";
            // 
            // btnSaveMappings
            // 
            btnSaveMappings.Caption = "Save Mappings";
            btnSaveMappings.Enabled = false;
            btnSaveMappings.Id = 4;
            btnSaveMappings.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnSaveMappings.ImageOptions.LargeImage");
            btnSaveMappings.Name = "btnSaveMappings";
            // 
            // btnRun
            // 
            btnRun.Caption = "Save && Run";
            btnRun.Enabled = false;
            btnRun.Id = 2;
            btnRun.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnRun.ImageOptions.Image");
            btnRun.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnRun.ImageOptions.LargeImage");
            btnRun.Name = "btnRun";
            btnRun.ItemClick += btnRun_Click;
            // 
            // btnTestV1
            // 
            btnTestV1.Caption = "Test V1";
            btnTestV1.Enabled = false;
            btnTestV1.Id = 3;
            btnTestV1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnTestV1.ImageOptions.SvgImage");
            btnTestV1.Name = "btnTestV1";
            btnTestV1.ItemClick += btnTestV1_Click;
            // 
            // btnToggleBlobManagerPanel
            // 
            btnToggleBlobManagerPanel.Caption = "Open";
            btnToggleBlobManagerPanel.Id = 5;
            btnToggleBlobManagerPanel.ImageOptions.Image = Properties.Resources.MigrationPanel;
            btnToggleBlobManagerPanel.ImageOptions.LargeImage = Properties.Resources.MigrationPanel;
            btnToggleBlobManagerPanel.Name = "btnToggleBlobManagerPanel";
            // 
            // btnToggleSettingsPanel
            // 
            btnToggleSettingsPanel.Caption = "Open";
            btnToggleSettingsPanel.Id = 6;
            btnToggleSettingsPanel.ImageOptions.Image = Properties.Resources.MigrationPanel;
            btnToggleSettingsPanel.ImageOptions.LargeImage = Properties.Resources.MigrationPanel;
            btnToggleSettingsPanel.Name = "btnToggleSettingsPanel";
            // 
            // ribbonPageMigration
            // 
            ribbonPageMigration.Groups.AddRange(new RibbonPageGroup[] {
            ribbonGroupPanelLoader,
            ribbonGroupCodeActions});
            ribbonPageMigration.Name = "ribbonPageMigration";
            ribbonPageMigration.Text = "Migration";
            // 
            // ribbonGroupPanelLoader
            // 
            ribbonGroupPanelLoader.ItemLinks.Add(btnToggleMigrationPanel);
            ribbonGroupPanelLoader.ItemLinks.Add(btnSaveMappings);
            ribbonGroupPanelLoader.Name = "ribbonGroupPanelLoader";
            ribbonGroupPanelLoader.Text = "Migration";
            // 
            // ribbonGroupCodeActions
            // 
            ribbonGroupCodeActions.ItemLinks.Add(btnTestV1);
            ribbonGroupCodeActions.ItemLinks.Add(btnRun);
            ribbonGroupCodeActions.Name = "ribbonGroupCodeActions";
            ribbonGroupCodeActions.Text = "Actions";
            // 
            // ribbonPageBlobManager
            // 
            ribbonPageBlobManager.Groups.AddRange(new RibbonPageGroup[] {
            ribbonGroupBlobManagerActions});
            ribbonPageBlobManager.Name = "ribbonPageBlobManager";
            ribbonPageBlobManager.Text = "Blob Manager";
            // 
            // ribbonGroupBlobManagerActions
            // 
            ribbonGroupBlobManagerActions.ItemLinks.Add(btnToggleBlobManagerPanel);
            ribbonGroupBlobManagerActions.Name = "ribbonGroupBlobManagerActions";
            ribbonGroupBlobManagerActions.Text = "Blob Manager Actions";
            // 
            // ribbonPageSettings
            // 
            ribbonPageSettings.Groups.AddRange(new RibbonPageGroup[] {
            ribbonGroupSettings});
            ribbonPageSettings.Name = "ribbonPageSettings";
            ribbonPageSettings.Text = "Settings";
            // 
            // ribbonGroupSettings
            // 
            ribbonGroupSettings.ItemLinks.Add(btnToggleSettingsPanel);
            ribbonGroupSettings.Name = "ribbonGroupSettings";
            ribbonGroupSettings.Text = "Configuration Settings";
            // 
            // panelMainContent
            // 
            ((System.Windows.Forms.Control)panelMainContent).Controls.Add(lblPlaceholder);
            ((System.Windows.Forms.Control)panelMainContent).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)panelMainContent).Location = new System.Drawing.Point(0, 178);
            ((System.Windows.Forms.Control)panelMainContent).Name = "panelMainContent";
            ((System.Windows.Forms.Control)panelMainContent).Size = new System.Drawing.Size(1000, 617);
            ((System.Windows.Forms.Control)panelMainContent).TabIndex = 0;
            // 
            // lblPlaceholder
            // 
            lblPlaceholder.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic);
            lblPlaceholder.Appearance.Options.UseFont = true;
            lblPlaceholder.Appearance.Options.UseTextOptions = true;
            lblPlaceholder.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblPlaceholder.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            lblPlaceholder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            ((System.Windows.Forms.Control)lblPlaceholder).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)lblPlaceholder).Location = new System.Drawing.Point(2, 2);
            ((System.Windows.Forms.Control)lblPlaceholder).Name = "lblPlaceholder";
            ((System.Windows.Forms.Control)lblPlaceholder).Size = new System.Drawing.Size(996, 613);
            ((System.Windows.Forms.Control)lblPlaceholder).TabIndex = 0;
            ((System.Windows.Forms.Control)lblPlaceholder).Text = "Please open the panel to continue.";
            // 
            // panelFooter
            // 
            panelFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)panelFooter).Controls.Add(labelApplicationVersion);
            ((System.Windows.Forms.Control)panelFooter).Controls.Add(logoFooterImage);
            ((System.Windows.Forms.Control)panelFooter).Dock = System.Windows.Forms.DockStyle.Bottom;
            ((System.Windows.Forms.Control)panelFooter).Location = new System.Drawing.Point(0, 795);
            ((System.Windows.Forms.Control)panelFooter).Name = "panelFooter";
            ((System.Windows.Forms.Control)panelFooter).Size = new System.Drawing.Size(1000, 55);
            ((System.Windows.Forms.Control)panelFooter).TabIndex = 2;
            // 
            // labelApplicationVersion
            // 
            ((System.Windows.Forms.Control)labelApplicationVersion).AutoSize = true;
            ((System.Windows.Forms.Control)labelApplicationVersion).Location = new System.Drawing.Point(81, 21);
            ((System.Windows.Forms.Control)labelApplicationVersion).Name = "labelApplicationVersion";
            ((System.Windows.Forms.Control)labelApplicationVersion).Size = new System.Drawing.Size(0, 16);
            ((System.Windows.Forms.Control)labelApplicationVersion).TabIndex = 25;
            // 
            // logoFooterImage
            // 
            ((System.Windows.Forms.Control)logoFooterImage).Dock = System.Windows.Forms.DockStyle.Left;
            logoFooterImage.Image = (System.Drawing.Image)resources.GetObject("logoFooterImage.Image");
            logoFooterImage.InitialImage = (System.Drawing.Image)resources.GetObject("logoFooterImage.InitialImage");
            ((System.Windows.Forms.Control)logoFooterImage).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)logoFooterImage).Name = "logoFooterImage";
            ((System.Windows.Forms.Control)logoFooterImage).Size = new System.Drawing.Size(75, 55);
            logoFooterImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            logoFooterImage.TabIndex = 1;
            logoFooterImage.TabStop = false;
            // 
            // _controlTransitionManager
            // 
            _controlTransitionManager.ShowWaitingIndicator = false;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.Windows.Forms.Control)this).ClientSize = new System.Drawing.Size(1000, 1100);
            ((System.Windows.Forms.Control)this).Controls.Add(panelMainContent);
            ((System.Windows.Forms.Control)this).Controls.Add(panelFooter);
            ((System.Windows.Forms.Control)this).Controls.Add(mainFormRibbonControl);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "MainForm";
            Ribbon = mainFormRibbonControl;
            this.Text = "Fusion Inscribe - Archive Builder";
            ((System.ComponentModel.ISupportInitialize)(alertFlyoutPanel)).EndInit();
            ((System.Windows.Forms.Control)alertFlyoutPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)alertFlyoutPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(iconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mainFormRibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelMainContent)).EndInit();
            ((System.Windows.Forms.Control)panelMainContent).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelFooter)).EndInit();
            ((System.Windows.Forms.Control)panelFooter).ResumeLayout(false);
            ((System.Windows.Forms.Control)panelFooter).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(logoFooterImage)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
