namespace Obbenix.Fa.Client.Views.Vats;

partial class LinksTileControl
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

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinksTileControl));
        labelLinks = new System.Windows.Forms.Label();
        gridControl = new DevExpress.XtraGrid.GridControl();
        tileView = new DevExpress.XtraGrid.Views.Tile.TileView();
        tileViewColumnTitle = new DevExpress.XtraGrid.Columns.TileViewColumn();
        tileViewColumnLogo = new DevExpress.XtraGrid.Columns.TileViewColumn();
        tileViewColumnOpenIcon = new DevExpress.XtraGrid.Columns.TileViewColumn();
        svgImageCollection = new DevExpress.Utils.SvgImageCollection(components);
        panelLinks = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)this.gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.tileView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.svgImageCollection).BeginInit();
        this.panelLinks.SuspendLayout();
        SuspendLayout();
        // 
        // labelLinks
        // 
        resources.ApplyResources(labelLinks, "labelLinks");
        labelLinks.Name = "labelLinks";
        // 
        // gridControl
        // 
        resources.ApplyResources(gridControl, "gridControl");
        gridControl.MainView = tileView;
        gridControl.Name = "gridControl";
        gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { tileView });
        // 
        // tileView
        // 
        this.tileView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.tileView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.tileViewColumnTitle, this.tileViewColumnLogo, this.tileViewColumnOpenIcon });
        this.tileView.GridControl = this.gridControl;
        this.tileView.HtmlImages = this.svgImageCollection;
        this.tileView.Name = "tileView";
        this.tileView.OptionsBehavior.ReadOnly = true;
        this.tileView.OptionsTiles.AllowPressAnimation = false;
        this.tileView.OptionsTiles.HighlightFocusedTileStyle = DevExpress.XtraGrid.Views.Tile.HighlightFocusedTileStyle.Border;
        this.tileView.OptionsTiles.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.tileView.OptionsTiles.ItemBorderVisibility = DevExpress.XtraEditors.TileItemBorderVisibility.Never;
        this.tileView.OptionsTiles.ItemSize = new System.Drawing.Size(274, 76);
        this.tileView.OptionsTiles.Padding = new System.Windows.Forms.Padding(0);
        this.tileView.OptionsTiles.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Top;
        tileView.TileHtmlTemplate.Styles = resources.GetString("tileView.TileHtmlTemplate.Styles");
        tileView.TileHtmlTemplate.Template = resources.GetString("tileView.TileHtmlTemplate.Template");
        // 
        // tileViewColumnTitle
        // 
        resources.ApplyResources(this.tileViewColumnTitle, "tileViewColumnTitle");
        this.tileViewColumnTitle.FieldName = "Title";
        this.tileViewColumnTitle.Name = "tileViewColumnTitle";
        // 
        // tileViewColumnLogo
        // 
        resources.ApplyResources(this.tileViewColumnLogo, "tileViewColumnLogo");
        this.tileViewColumnLogo.FieldName = "Logo";
        this.tileViewColumnLogo.Name = "tileViewColumnLogo";
        // 
        // tileViewColumnOpenIcon
        // 
        resources.ApplyResources(this.tileViewColumnOpenIcon, "tileViewColumnOpenIcon");
        this.tileViewColumnOpenIcon.FieldName = "OpenIcon";
        this.tileViewColumnOpenIcon.Name = "tileViewColumnOpenIcon";
        // 
        // svgImageCollection
        // 
        this.svgImageCollection.ImageSize = new System.Drawing.Size(32, 32);
        this.svgImageCollection.Add("Swiss", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Swiss"));
        this.svgImageCollection.Add("OpenIcon", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.OpenIcon"));
        // 
        // panelLinks
        // 
        panelLinks.Controls.Add(this.labelLinks);
        resources.ApplyResources(panelLinks, "panelLinks");
        panelLinks.Name = "panelLinks";
        // 
        // LinksTileControl
        // 
        Appearance.Font = (System.Drawing.Font)resources.GetObject("LinksTileControl.Appearance.Font");
        Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(this.gridControl);
        Controls.Add(panelLinks);
        Name = "LinksTileControl";
        ((System.ComponentModel.ISupportInitialize)this.gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.tileView).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.svgImageCollection).EndInit();
        panelLinks.ResumeLayout(false);
        panelLinks.PerformLayout();
        ResumeLayout(false);
    }

    private System.Windows.Forms.Label labelLinks;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Tile.TileView tileView;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnTitle;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnLogo;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnOpenIcon;
    private DevExpress.Utils.SvgImageCollection svgImageCollection;
    private System.Windows.Forms.Panel panelLinks;
}
