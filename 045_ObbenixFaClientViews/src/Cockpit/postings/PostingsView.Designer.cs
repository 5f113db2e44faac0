namespace Obbenix.Fa.Client.Views.Cockpit.postings;

using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraScheduler;

public partial class PostingsView
{
  private System.ComponentModel.IContainer? components;

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostingsView));
    this.standaloneBarDockControl = new StandaloneBarDockControl();
    this.standaloneBarDockControlMassMutation = new StandaloneBarDockControl();
    this.standaloneBarDockControlMassMutationVat = new StandaloneBarDockControl();
    this.standaloneBarDockControlMassMutationDate = new StandaloneBarDockControl();
    comboBox = new RepositoryItemComboBox();
    barManager = new BarManager(this.components);
    barManagerMassMutation = new BarManager(this.components);
    barManagerMassMutationVat = new BarManager(this.components);
    barManagerMassMutationDate = new BarManager(this.components);
    mainBar = new Bar();
    mainBarMassMutation = new Bar();
    mainBarMassMutationVat = new Bar();
    mainBarMassMutationDate = new Bar();
    cmEditValueListMassMutation = new BarEditItem();
    cmEditFindMassMutation = new BarEditItem();
    cmEditReplaceMassMutation = new BarEditItem();
    cmEditReplaceMassMutationVat = new BarEditItem();
    cmEditReplaceMassMutationDate = new BarEditItem();
    cmEditFindMassMutationDate = new BarEditItem();
    this.barButtonSettings = new BarButtonItem();
    this.barButtonDownwards = new BarButtonItem();
    this.barButtonUpwards = new BarButtonItem();
    this.barButtonReplace = new BarButtonItem();
    this.barButtonReplaceAll = new BarButtonItem();
    this.barButtonCloseFindAndReplace = new BarButtonItem();
    this.barButtonAdd = new BarButtonItem();
    this.barButtonOpen = new BarButtonItem();
    this.barButtonClone = new BarButtonItem();
    this.barButtonDelete = new BarButtonItem();
    this.barButtonExport = new BarButtonItem();
    this.barButtonFindAndReplace = new BarButtonItem();
    this.barDockControlTop = new BarDockControl();
    this.barDockControlBottom = new BarDockControl();
    this.barDockControlLeft = new BarDockControl();
    this.barDockControlRight = new BarDockControl();
    this.barDockControlTopVat = new BarDockControl();
    this.barDockControlBottomVat = new BarDockControl();
    this.barDockControlLeftVat = new BarDockControl();
    this.barDockControlRightVat = new BarDockControl();
    this.dropDownButton1 = new DropDownButton();
    this.barSubItem1 = new BarSubItem();
    this.gridControl = new DevExpress.XtraGrid.GridControl();
    this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
    this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
    this.repositoryItemFind = new RepositoryItemSearchControl();
    this.repositoryItemReplace = new RepositoryItemTextEdit();
    this.repositoryItemReplaceVat = new RepositoryItemComboBox();
    this.repositoryItemReplaceDate = new RepositoryItemDateEdit();
    this.repositoryItemFindDate = new RepositoryItemDateEdit();

    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFind)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
    ((System.ComponentModel.ISupportInitialize)barManagerMassMutation).BeginInit();
    ((System.ComponentModel.ISupportInitialize)barManagerMassMutationVat).BeginInit();
    ((System.ComponentModel.ISupportInitialize)barManagerMassMutationDate).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
    SuspendLayout();

    // 
    // standaloneBarDockControl
    // 
    this.standaloneBarDockControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
    AnchorStyles.Left)
    | AnchorStyles.Right)));
    this.standaloneBarDockControl.Appearance.BackColor = Color.White;
    this.standaloneBarDockControl.Appearance.BorderColor = Color.White;
    this.standaloneBarDockControl.Appearance.Options.UseBackColor = true;
    this.standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
    this.standaloneBarDockControl.Border = BarDockControlBorder.Bottom;
    this.standaloneBarDockControl.CausesValidation = false;
    this.standaloneBarDockControl.Location = new System.Drawing.Point(24, 0);
    this.standaloneBarDockControl.Manager = barManager;
    this.standaloneBarDockControl.MinimumSize = new System.Drawing.Size(0, 30);
    this.standaloneBarDockControl.Name = "standaloneBarDockControl";
    this.standaloneBarDockControl.Size = new System.Drawing.Size(1245, 33);
    this.standaloneBarDockControl.Text = "standaloneBarDockControl1";
    this.standaloneBarDockControl.Visible = true;

    // 
    // standaloneBarDockControlMassMutation
    // 
    this.standaloneBarDockControlMassMutation.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
    AnchorStyles.Left)
    | AnchorStyles.Right)));
    this.standaloneBarDockControlMassMutation.Appearance.BackColor = Color.White;
    this.standaloneBarDockControlMassMutation.Appearance.BorderColor = Color.White;
    this.standaloneBarDockControlMassMutation.Appearance.Options.UseBackColor = true;
    this.standaloneBarDockControlMassMutation.Appearance.Options.UseBorderColor = true;
    this.standaloneBarDockControlMassMutation.Border = BarDockControlBorder.Bottom;
    this.standaloneBarDockControlMassMutation.CausesValidation = false;
    this.standaloneBarDockControlMassMutation.Location = new System.Drawing.Point(24, 0);
    this.standaloneBarDockControlMassMutation.Manager = barManagerMassMutation;
    this.standaloneBarDockControlMassMutation.MinimumSize = new System.Drawing.Size(0, 30);
    this.standaloneBarDockControlMassMutation.Name = "standaloneBarDockControlMassMutation";
    this.standaloneBarDockControlMassMutation.Size = new System.Drawing.Size(1245, 33);
    this.standaloneBarDockControlMassMutation.Text = "standaloneBarDockControlMassMutation";
    this.standaloneBarDockControlMassMutation.Visible = false;

    // 
    // standaloneBarDockControlMassMutationVat
    // 
    this.standaloneBarDockControlMassMutationVat.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
    AnchorStyles.Left)
    | AnchorStyles.Right)));
    this.standaloneBarDockControlMassMutationVat.Appearance.BackColor = Color.White;
    this.standaloneBarDockControlMassMutationVat.Appearance.BorderColor = Color.White;
    this.standaloneBarDockControlMassMutationVat.Appearance.Options.UseBackColor = true;
    this.standaloneBarDockControlMassMutationVat.Appearance.Options.UseBorderColor = true;
    this.standaloneBarDockControlMassMutationVat.Border = BarDockControlBorder.Bottom;
    this.standaloneBarDockControlMassMutationVat.CausesValidation = false;
    this.standaloneBarDockControlMassMutationVat.Location = new System.Drawing.Point(24, 0);
    this.standaloneBarDockControlMassMutationVat.Manager = barManagerMassMutationVat;
    this.standaloneBarDockControlMassMutationVat.MinimumSize = new System.Drawing.Size(0, 30);
    this.standaloneBarDockControlMassMutationVat.Name = "standaloneBarDockControlMassMutationVat";
    this.standaloneBarDockControlMassMutationVat.Size = new System.Drawing.Size(1245, 33);
    this.standaloneBarDockControlMassMutationVat.Text = "standaloneBarDockControlMassMutationVat";
    this.standaloneBarDockControlMassMutationVat.Visible = false;

    // 
    // standaloneBarDockControlMassMutationDate
    // 
    this.standaloneBarDockControlMassMutationDate.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
    AnchorStyles.Left)
    | AnchorStyles.Right)));
    this.standaloneBarDockControlMassMutationDate.Appearance.BackColor = Color.White;
    this.standaloneBarDockControlMassMutationDate.Appearance.BorderColor = Color.White;
    this.standaloneBarDockControlMassMutationDate.Appearance.Options.UseBackColor = true;
    this.standaloneBarDockControlMassMutationDate.Appearance.Options.UseBorderColor = true;
    this.standaloneBarDockControlMassMutationDate.Border = BarDockControlBorder.Bottom;
    this.standaloneBarDockControlMassMutationDate.CausesValidation = false;
    this.standaloneBarDockControlMassMutationDate.Location = new System.Drawing.Point(24, 0);
    this.standaloneBarDockControlMassMutationDate.Manager = barManagerMassMutationDate;
    this.standaloneBarDockControlMassMutationDate.MinimumSize = new System.Drawing.Size(0, 30);
    this.standaloneBarDockControlMassMutationDate.Name = "standaloneBarDockControlMassMutationDate";
    this.standaloneBarDockControlMassMutationDate.Size = new System.Drawing.Size(1245, 33);
    this.standaloneBarDockControlMassMutationDate.Text = "standaloneBarDockControlMassMutationDate";
    this.standaloneBarDockControlMassMutationDate.Visible = false;

    // barManagerMassMutation
    // 
    barManagerMassMutation.Bars.AddRange(new DevExpress.XtraBars.Bar[]
    {
      mainBarMassMutation
    });
    barManagerMassMutation.DockControls.Add(barDockControlTop);
    barManagerMassMutation.DockControls.Add(barDockControlBottom);
    barManagerMassMutation.DockControls.Add(barDockControlLeft);
    barManagerMassMutation.DockControls.Add(barDockControlRight);
    barManagerMassMutation.DockControls.Add(this.standaloneBarDockControlMassMutation);
    barManagerMassMutation.Form = this;
    barManagerMassMutation.Items.AddRange(new DevExpress.XtraBars.BarItem[]
    {
      cmEditReplaceMassMutation,
      cmEditFindMassMutation,
      cmEditValueListMassMutation,
      barButtonDownwards,
      barButtonUpwards,
      barButtonReplace,
      barButtonReplaceAll,
      barButtonCloseFindAndReplace
    });
    barManagerMassMutation.MaxItemId = 19;

    // barManagerMassMutationVat
    // 
    barManagerMassMutationVat.Bars.AddRange(new DevExpress.XtraBars.Bar[]
    {
      mainBarMassMutationVat
    });
    barManagerMassMutationVat.DockControls.Add(barDockControlTopVat);
    barManagerMassMutationVat.DockControls.Add(barDockControlBottomVat);
    barManagerMassMutationVat.DockControls.Add(barDockControlLeftVat);
    barManagerMassMutationVat.DockControls.Add(barDockControlRightVat);
    barManagerMassMutationVat.DockControls.Add(this.standaloneBarDockControlMassMutationVat);
    barManagerMassMutationVat.Form = this;
    barManagerMassMutationVat.Items.AddRange(new DevExpress.XtraBars.BarItem[]
    {
      cmEditReplaceMassMutationVat,
      cmEditFindMassMutation,
      cmEditValueListMassMutation,
      barButtonDownwards,
      barButtonUpwards,
      barButtonReplace,
      barButtonReplaceAll,
      barButtonCloseFindAndReplace
    });
    barManagerMassMutationVat.MaxItemId = 18;

    // barManagerMassMutationDate
    // 
    barManagerMassMutationDate.Bars.AddRange(new DevExpress.XtraBars.Bar[]
    {
      mainBarMassMutationDate
    });
    barManagerMassMutationDate.DockControls.Add(barDockControlTop);
    barManagerMassMutationDate.DockControls.Add(barDockControlBottom);
    barManagerMassMutationDate.DockControls.Add(barDockControlLeft);
    barManagerMassMutationDate.DockControls.Add(barDockControlRight);
    barManagerMassMutationDate.DockControls.Add(this.standaloneBarDockControlMassMutationDate);
    barManagerMassMutationDate.Form = this;
    barManagerMassMutationDate.Items.AddRange(new DevExpress.XtraBars.BarItem[]
    {
      cmEditReplaceMassMutationDate,
      cmEditFindMassMutationDate,
      cmEditValueListMassMutation,
      barButtonDownwards,
      barButtonUpwards,
      barButtonReplace,
      barButtonReplaceAll,
      barButtonCloseFindAndReplace
    });
    barManagerMassMutationDate.MaxItemId = 18;

    // mainBarMassMutation
    // 
    mainBarMassMutation.BarAppearance.Normal.BackColor = Color.White;
    mainBarMassMutation.BarAppearance.Normal.BorderColor = Color.White;
    mainBarMassMutation.BarAppearance.Normal.Options.UseBackColor = true;
    mainBarMassMutation.BarAppearance.Normal.Options.UseBorderColor = true;
    mainBarMassMutation.BarName = "mainBarMassMutation";
    mainBarMassMutation.DockCol = 0;
    mainBarMassMutation.DockRow = 0;
    mainBarMassMutation.DockStyle = BarDockStyle.Standalone;
    mainBarMassMutation.LinksPersistInfo.AddRange(new LinkPersistInfo[]
    {
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditValueListMassMutation, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditFindMassMutation, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditReplaceMassMutation, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonUpwards, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonDownwards, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonReplace, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonReplaceAll, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonCloseFindAndReplace, BarItemPaintStyle.CaptionGlyph)
    });
    mainBarMassMutation.OptionsBar.DrawDragBorder = false;
    mainBarMassMutation.OptionsBar.MinHeight = 32;
    mainBarMassMutation.StandaloneBarDockControl = standaloneBarDockControlMassMutation;
    mainBarMassMutation.Text = "Main";

    // mainBarMassMutationVat
    // 
    mainBarMassMutationVat.BarAppearance.Normal.BackColor = Color.White;
    mainBarMassMutationVat.BarAppearance.Normal.BorderColor = Color.White;
    mainBarMassMutationVat.BarAppearance.Normal.Options.UseBackColor = true;
    mainBarMassMutationVat.BarAppearance.Normal.Options.UseBorderColor = true;
    mainBarMassMutationVat.BarName = "mainBarMassMutationVat";
    mainBarMassMutationVat.DockCol = 0;
    mainBarMassMutationVat.DockRow = 0;
    mainBarMassMutationVat.DockStyle = BarDockStyle.Standalone;
    mainBarMassMutationVat.LinksPersistInfo.AddRange(new LinkPersistInfo[]
    {
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditValueListMassMutation, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditFindMassMutation, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditReplaceMassMutationVat, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonUpwards, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonDownwards, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonReplace, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonReplaceAll, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonCloseFindAndReplace, BarItemPaintStyle.CaptionGlyph)
    });
    mainBarMassMutationVat.OptionsBar.DrawDragBorder = false;
    mainBarMassMutationVat.OptionsBar.MinHeight = 32;
    mainBarMassMutationVat.StandaloneBarDockControl = standaloneBarDockControlMassMutationVat;
    mainBarMassMutationVat.Text = "MainVat";

    // mainBarMassMutationDate
    // 
    mainBarMassMutationDate.BarAppearance.Normal.BackColor = Color.White;
    mainBarMassMutationDate.BarAppearance.Normal.BorderColor = Color.White;
    mainBarMassMutationDate.BarAppearance.Normal.Options.UseBackColor = true;
    mainBarMassMutationDate.BarAppearance.Normal.Options.UseBorderColor = true;
    mainBarMassMutationDate.BarName = "mainBarMassMutationDate";
    mainBarMassMutationDate.DockCol = 0;
    mainBarMassMutationDate.DockRow = 0;
    mainBarMassMutationDate.DockStyle = BarDockStyle.Standalone;
    mainBarMassMutationDate.LinksPersistInfo.AddRange(new LinkPersistInfo[]
    {
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditValueListMassMutation, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditFindMassMutationDate, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, cmEditReplaceMassMutationDate, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonUpwards, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonDownwards, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonReplace, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonReplaceAll, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonCloseFindAndReplace, BarItemPaintStyle.CaptionGlyph)
    });
    mainBarMassMutationDate.OptionsBar.DrawDragBorder = false;
    mainBarMassMutationDate.OptionsBar.MinHeight = 32;
    mainBarMassMutationDate.StandaloneBarDockControl = standaloneBarDockControlMassMutationDate;
    mainBarMassMutationDate.Text = "MainVat";

    // 
    // barManager
    // 
    this.barManager.Bars.AddRange(new Bar[]
    {
      this.mainBar
    });
    this.barManager.DockControls.Add(this.barDockControlTop);
    this.barManager.DockControls.Add(this.barDockControlBottom);
    this.barManager.DockControls.Add(this.barDockControlLeft);
    this.barManager.DockControls.Add(this.barDockControlRight);
    this.barManager.DockControls.Add(this.standaloneBarDockControl);
    this.barManager.Form = this;
    this.barManager.Items.AddRange(new BarItem[]
    {
      this.barButtonAdd,
      this.barButtonSettings,
      this.barButtonExport,
      this.barButtonClone,
      this.barButtonOpen,
      this.barButtonDelete,
      this.barButtonFindAndReplace
    });
    this.barManager.MaxItemId = 19;

    // 
    // mainBar
    // 
    this.mainBar.BarAppearance.Normal.BackColor = Color.White;
    this.mainBar.BarAppearance.Normal.BorderColor = Color.White;
    this.mainBar.BarAppearance.Normal.Options.UseBackColor = true;
    this.mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
    this.mainBar.BarName = "MainBar";
    this.mainBar.DockCol = 0;
    this.mainBar.DockRow = 0;
    this.mainBar.DockStyle = BarDockStyle.Standalone;
    this.mainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
    {
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonAdd, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonOpen, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonClone, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonDelete, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonExport, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonSettings, BarItemPaintStyle.CaptionGlyph),
      new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonFindAndReplace, BarItemPaintStyle.CaptionGlyph)

    });
    this.mainBar.OptionsBar.DrawDragBorder = false;
    this.mainBar.OptionsBar.MinHeight = 32;
    this.mainBar.StandaloneBarDockControl = this.standaloneBarDockControl;
    this.mainBar.Text = "Main";

    // 
    // barButtonSettings
    // 
    resources.ApplyResources(this.barButtonSettings, "barButtonSettings");
    this.barButtonSettings.Id = 6;
    this.barButtonSettings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonSettings.ImageOptions.SvgImage")));
    this.barButtonSettings.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonSettings.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonSettings.Name = "barButtonSettings";

    // 
    // Downwards
    // 
    this.barButtonDownwards.Caption = "";
    this.barButtonDownwards.Id = 6;
    this.barButtonDownwards.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("Downwards.ImageOptions.SvgImage")));
    this.barButtonDownwards.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonDownwards.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonDownwards.Name = "barButtonDownwards";
    this.barButtonDownwards.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonDownwards_ItemClick);

    // 
    // Upwards
    // 
    this.barButtonUpwards.Caption = "";
    this.barButtonUpwards.Id = 5;
    this.barButtonUpwards.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("Upwards.ImageOptions.SvgImage")));
    this.barButtonUpwards.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonUpwards.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonUpwards.Name = "barButtonUpwards";
    this.barButtonUpwards.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonUpwards_ItemClick);

    // 
    // barButtonReplace
    // 
    resources.ApplyResources(this.barButtonReplace, "barButtonReplace");
    this.barButtonReplace.Id = 5;
    this.barButtonReplace.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("Replace.ImageOptions.SvgImage")));
    this.barButtonReplace.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonReplace.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonReplace.Name = "barButtonReplace";
    this.barButtonReplace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonReplaceItemClick);

    // 
    // barButtonReplaceAll
    // 
    resources.ApplyResources(this.barButtonReplaceAll, "barButtonReplaceAll");
    this.barButtonReplaceAll.Id = 5;
    this.barButtonReplaceAll.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("ReplaceAll.ImageOptions.SvgImage")));
    this.barButtonReplaceAll.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonReplaceAll.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonReplaceAll.Name = "barButtonReplaceAll";
    this.barButtonReplaceAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonReplaceAllItemClick);

    // 
    // BarButtonClose
    // 
    resources.ApplyResources(this.barButtonCloseFindAndReplace, "barButtonCloseFindAndReplace");
    this.barButtonCloseFindAndReplace.Id = 5;
    this.barButtonCloseFindAndReplace.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("Close.ImageOptions.SvgImage")));
    this.barButtonCloseFindAndReplace.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonCloseFindAndReplace.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonCloseFindAndReplace.Name = "barButtonCloseFindAndReplace";
    this.barButtonCloseFindAndReplace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonCloseFindAndReplace_ItemClick);

    // 
    // barButtonAdd
    // 
    resources.ApplyResources(this.barButtonAdd, "barButtonAdd");
    this.barButtonAdd.Id = 1;
    this.barButtonAdd.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonAdd.ImageOptions.SvgImage")));
    this.barButtonAdd.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonAdd.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonAdd.Name = "barButtonOpen";

    // 
    // barButtonOpen
    // 
    resources.ApplyResources(this.barButtonOpen, "barButtonOpen");
    this.barButtonOpen.Id = 1;
    this.barButtonOpen.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonOpen.ImageOptions.SvgImage")));
    this.barButtonOpen.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonOpen.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonOpen.Name = "barButtonOpen";
    this.barButtonOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);

    // 
    // barButtonClone
    // 
    resources.ApplyResources(this.barButtonClone, "barButtonClone");
    this.barButtonClone.Id = 2;
    this.barButtonClone.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonClone.ImageOptions.SvgImage")));
    this.barButtonClone.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonClone.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonClone.Name = "barButtonClone";
    this.barButtonClone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);

    // 
    // barButtonDelete
    // 
    resources.ApplyResources(this.barButtonDelete, "barButtonDelete");
    this.barButtonDelete.Id = 3;
    this.barButtonDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonDelete.ImageOptions.SvgImage")));
    this.barButtonDelete.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonDelete.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonDelete.Name = "barButtonDelete";
    this.barButtonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteItemClick);

    // 
    // barButtonExport
    // 
    resources.ApplyResources(this.barButtonExport, "barButtonExport");
    this.barButtonExport.Id = 4;
    this.barButtonExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonExport.ImageOptions.SvgImage")));
    this.barButtonExport.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonExport.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonExport.Name = "barButtonExport";

    // 
    // barButtonFindAndReplace
    // 
    resources.ApplyResources(this.barButtonFindAndReplace, "barButtonFindAndReplace");
    this.barButtonFindAndReplace.Id = 7;
    this.barButtonFindAndReplace.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonFindAndReplace.ImageOptions.SvgImage")));
    this.barButtonFindAndReplace.ItemAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
    this.barButtonFindAndReplace.ItemAppearance.Normal.Options.UseFont = true;
    this.barButtonFindAndReplace.Name = "barButtonFindAndReplace";
    this.barButtonFindAndReplace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFindAndReplace_Click);

    // 
    // cmEditValueListMassMutation barEditItemTenant
    // 
    resources.ApplyResources(cmEditValueListMassMutation, "cmEditValueListMassMutation");
    cmEditValueListMassMutation.Id = 1;
    cmEditValueListMassMutation.AutoFillWidth = true;
    cmEditValueListMassMutation.EditWidth = 105;
    cmEditValueListMassMutation.MaxWidth = 105;
    cmEditValueListMassMutation.MinWidth = 105;
    cmEditValueListMassMutation.Name = "barEditItemTenant";
    comboBox = ((DevExpress.XtraEditors.Container.ComponentEditorContainer)(barManagerMassMutation)).RepositoryItems.Add("ComboBoxEdit") as RepositoryItemComboBox;
    comboBox.Items.AddRange(new object[]{
    "Account",
    "Date",
    "Doc Group",
    "Text",
    "VAT"});
    cmEditValueListMassMutation.Edit = comboBox;
    comboBox.EditValueChanged += ComboBox_EditValueChanged;

    // 
    // cmEditFindMassMutation
    // 
    cmEditFindMassMutation.Id = 1;
    cmEditFindMassMutation.AutoFillWidth = true;
    cmEditFindMassMutation.EditWidth = 160;
    cmEditFindMassMutation.MaxWidth = 160;
    cmEditFindMassMutation.MinWidth = 160;
    cmEditFindMassMutation.Name = "cmEditFindMassMutation";
    cmEditFindMassMutation.Edit = this.repositoryItemFind;

    // 
    // cmEditReplaceMassMutation
    // 
    cmEditReplaceMassMutation.Id = 1;
    cmEditReplaceMassMutation.AutoFillWidth = true;
    cmEditReplaceMassMutation.EditWidth = 160;
    cmEditReplaceMassMutation.MaxWidth = 160;
    cmEditReplaceMassMutation.MinWidth = 160;
    cmEditReplaceMassMutation.Name = "cmEditReplaceMassMutation";
    cmEditReplaceMassMutation.Edit = this.repositoryItemReplace;

    // 
    // cmEditReplaceMassMutationVat
    // 
    cmEditReplaceMassMutationVat.Id = 1;
    cmEditReplaceMassMutationVat.AutoFillWidth = true;
    cmEditReplaceMassMutationVat.EditWidth = 160;
    cmEditReplaceMassMutationVat.MaxWidth = 160;
    cmEditReplaceMassMutationVat.MinWidth = 160;
    cmEditReplaceMassMutationVat.Name = "cmEditReplaceMassMutationVat";
    cmEditReplaceMassMutationVat.Edit = this.repositoryItemReplaceVat;

    // 
    // cmEditFindMassMutationDate
    // 
    cmEditFindMassMutationDate.Id = 1;
    cmEditFindMassMutationDate.AutoFillWidth = true;
    cmEditFindMassMutationDate.EditWidth = 160;
    cmEditFindMassMutationDate.MaxWidth = 160;
    cmEditFindMassMutationDate.MinWidth = 160;
    cmEditFindMassMutationDate.Name = "cmEditFindMassMutationDate";
    cmEditFindMassMutationDate.Edit = this.repositoryItemFindDate;

    // 
    // cmEditReplaceMassMutationDate
    // 
    cmEditReplaceMassMutationDate.Id = 1;
    cmEditReplaceMassMutationDate.AutoFillWidth = true;
    cmEditReplaceMassMutationDate.EditWidth = 160;
    cmEditReplaceMassMutationDate.MaxWidth = 160;
    cmEditReplaceMassMutationDate.MinWidth = 160;
    cmEditReplaceMassMutationDate.Name = "cmEditReplaceMassMutationDate";
    cmEditReplaceMassMutationDate.Edit = this.repositoryItemReplaceDate;

    // 
    // repositoryItemFind
    // 
    resources.ApplyResources(this.repositoryItemFind, "repositoryItemFind");
    this.repositoryItemFind.AutoHeight = true;
    this.repositoryItemFind.Name = "repositoryItemFind";

    // 
    // repositoryItemReplace
    // 
    resources.ApplyResources(this.repositoryItemReplace, "repositoryItemReplace");
    this.repositoryItemReplace.AutoHeight = true;
    this.repositoryItemReplace.Name = "repositoryItemReplace";

    // 
    // repositoryItemReplaceVat
    // 
    resources.ApplyResources(this.repositoryItemReplaceVat, "repositoryItemReplaceVat");
    this.repositoryItemReplaceVat.AutoHeight = true;
    this.repositoryItemReplaceVat.Name = "repositoryItemReplaceVat";

    // 
    // repositoryItemFindDate
    // 
    resources.ApplyResources(this.repositoryItemFindDate, "repositoryItemFindDate");
    this.repositoryItemFindDate.AutoHeight = true;
    this.repositoryItemFindDate.Name = "repositoryItemFind";

    // 
    // repositoryItemReplaceDate
    // 
    resources.ApplyResources(this.repositoryItemReplaceDate, "repositoryItemReplaceDate");
    this.repositoryItemReplaceDate.AutoHeight = true;
    this.repositoryItemReplaceDate.Name = "repositoryItemReplaceDate";

    // 
    // barDockControlTop
    // 
    this.barDockControlTop.CausesValidation = false;
    this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
    this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
    this.barDockControlTop.Manager = this.barManager;
    this.barDockControlTop.Size = new System.Drawing.Size(1296, 0);

    // 
    // barDockControlBottom
    // 
    this.barDockControlBottom.CausesValidation = false;
    this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.barDockControlBottom.Location = new System.Drawing.Point(0, 589);
    this.barDockControlBottom.Manager = this.barManager;
    this.barDockControlBottom.Size = new System.Drawing.Size(1296, 0);

    // 
    // barDockControlLeft
    // 
    this.barDockControlLeft.CausesValidation = false;
    this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
    this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
    this.barDockControlLeft.Manager = this.barManager;
    this.barDockControlLeft.Size = new System.Drawing.Size(0, 589);

    // 
    // barDockControlRight
    // 
    this.barDockControlRight.CausesValidation = false;
    this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
    this.barDockControlRight.Location = new System.Drawing.Point(1296, 0);
    this.barDockControlRight.Manager = this.barManager;
    this.barDockControlRight.Size = new System.Drawing.Size(0, 589);

    // 
    // barDockControlTop
    // 
    this.barDockControlTop.CausesValidation = false;
    this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
    this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
    this.barDockControlTop.Manager = barManagerMassMutation;
    this.barDockControlTop.Size = new System.Drawing.Size(1296, 0);

    // 
    // barDockControlBottom
    // 
    this.barDockControlBottom.CausesValidation = false;
    this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.barDockControlBottom.Location = new System.Drawing.Point(0, 589);
    this.barDockControlBottom.Manager = barManagerMassMutation;
    this.barDockControlBottom.Size = new System.Drawing.Size(1296, 0);

    // 
    // barDockControlLeft
    // 
    this.barDockControlLeft.CausesValidation = false;
    this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
    this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
    this.barDockControlLeft.Manager = barManagerMassMutation;
    this.barDockControlLeft.Size = new System.Drawing.Size(0, 589);

    // 
    // barDockControlRight
    // 
    this.barDockControlRight.CausesValidation = false;
    this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
    this.barDockControlRight.Location = new System.Drawing.Point(1296, 0);
    this.barDockControlRight.Manager = barManagerMassMutation;
    this.barDockControlRight.Size = new System.Drawing.Size(0, 589);

    // 
    // barDockControlTop
    // 
    this.barDockControlTop.CausesValidation = false;
    this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
    this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
    this.barDockControlTop.Manager = barManagerMassMutationDate;
    this.barDockControlTop.Size = new System.Drawing.Size(1296, 0);

    // 
    // barDockControlBottom
    // 
    this.barDockControlBottom.CausesValidation = false;
    this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.barDockControlBottom.Location = new System.Drawing.Point(0, 589);
    this.barDockControlBottom.Manager = barManagerMassMutationDate;
    this.barDockControlBottom.Size = new System.Drawing.Size(1296, 0);

    // 
    // barDockControlLeft
    // 
    this.barDockControlLeft.CausesValidation = false;
    this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
    this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
    this.barDockControlLeft.Manager = barManagerMassMutationDate;
    this.barDockControlLeft.Size = new System.Drawing.Size(0, 589);

    // 
    // barDockControlRight
    // 
    this.barDockControlRight.CausesValidation = false;
    this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
    this.barDockControlRight.Location = new System.Drawing.Point(1296, 0);
    this.barDockControlRight.Manager = barManagerMassMutationDate;
    this.barDockControlRight.Size = new System.Drawing.Size(0, 589);

    // 
    // barDockControlTopVat
    // 
    this.barDockControlTopVat.CausesValidation = false;
    this.barDockControlTopVat.Dock = System.Windows.Forms.DockStyle.Top;
    this.barDockControlTopVat.Location = new System.Drawing.Point(0, 0);
    this.barDockControlTopVat.Manager = barManagerMassMutationVat;
    this.barDockControlTopVat.Size = new System.Drawing.Size(1296, 0);

    // 
    // barDockControlBottomVat
    // 
    this.barDockControlBottomVat.CausesValidation = false;
    this.barDockControlBottomVat.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.barDockControlBottomVat.Location = new System.Drawing.Point(0, 589);
    this.barDockControlBottomVat.Manager = barManagerMassMutationVat;
    this.barDockControlBottomVat.Size = new System.Drawing.Size(1296, 0);

    // 
    // barDockControlLeftVat
    // 
    this.barDockControlLeftVat.CausesValidation = false;
    this.barDockControlLeftVat.Dock = System.Windows.Forms.DockStyle.Left;
    this.barDockControlLeftVat.Location = new System.Drawing.Point(0, 0);
    this.barDockControlLeftVat.Manager = barManagerMassMutationVat;
    this.barDockControlLeftVat.Size = new System.Drawing.Size(0, 589);

    // 
    // barDockControlRightVat
    // 
    this.barDockControlRightVat.CausesValidation = false;
    this.barDockControlRightVat.Dock = System.Windows.Forms.DockStyle.Right;
    this.barDockControlRightVat.Location = new System.Drawing.Point(1296, 0);
    this.barDockControlRightVat.Manager = barManagerMassMutationVat;
    this.barDockControlRightVat.Size = new System.Drawing.Size(0, 589);

    // 
    // dropDownButton1
    // 
    this.dropDownButton1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
    this.dropDownButton1.ImageOptions.ImageToTextIndent = 10;
    this.dropDownButton1.Location = new System.Drawing.Point(200, 400);
    this.dropDownButton1.Name = "dropDownButton1";
    this.dropDownButton1.Size = new System.Drawing.Size(152, 35);
    this.dropDownButton1.TabIndex = 0;
    // 
    // barSubItem1
    // 
    this.barSubItem1.Caption = "barSubItem1";
    this.barSubItem1.Id = 7;
    this.barSubItem1.Name = "barSubItem1";

    // 
    // gridControl
    // 
    this.gridControl.AllowDrop = true;
    this.gridControl.AllowRestoreSelectionAndFocusedRow = DevExpress.Utils.DefaultBoolean.True;
    this.gridControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
    this.gridControl.Location = new System.Drawing.Point(24, 49);
    this.gridControl.MainView = this.gridView;
    this.gridControl.Name = "gridControl";
    this.gridControl.Size = new System.Drawing.Size(1245, 514);
    this.gridControl.TabIndex = 0;
    this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
    // 
    // gridView
    // 
    this.gridView.GridControl = this.gridControl;
    this.gridView.Name = "gridView";
    this.gridView.OptionsBehavior.AlignGroupSummaryInGroupRow = DevExpress.Utils.DefaultBoolean.True;
    this.gridView.OptionsBehavior.Editable = false;
    this.gridView.OptionsPrint.PrintSelectedRowsOnly = true;
    this.gridView.OptionsSelection.MultiSelect = true;
    this.gridView.OptionsView.ShowAutoFilterRow = true;
    this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
    this.gridView.DoubleClick += this.GridView_DoubleClick;

    // 
    // PostingsView
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.gridControl);
    this.Controls.Add(this.standaloneBarDockControl);
    this.Controls.Add(this.standaloneBarDockControlMassMutation);
    this.Controls.Add(this.standaloneBarDockControlMassMutationVat);
    this.Controls.Add(this.standaloneBarDockControlMassMutationDate);
    this.Controls.Add(this.barDockControlLeft);
    this.Controls.Add(this.barDockControlRight);
    this.Controls.Add(this.barDockControlBottom);
    this.Controls.Add(this.barDockControlTop);
    this.Name = "PostingsView";
    this.Size = new System.Drawing.Size(1296, 589);
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFind)).EndInit();
    ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
    ((System.ComponentModel.ISupportInitialize)barManagerMassMutation).EndInit();
    ((System.ComponentModel.ISupportInitialize)barManagerMassMutationVat).EndInit();
    ((System.ComponentModel.ISupportInitialize)barManagerMassMutationDate).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
    ResumeLayout(false);
    PerformLayout();
  }
  #endregion

  private BarDockControl barDockControlBottomVat;

  private BarDockControl barDockControlLeftVat;
  private BarDockControl barDockControlRightVat;

  private BarDockControl barDockControlTopVat;

  private BarEditItem cmEditReplaceMassMutationVat;
  private BarEditItem cmEditReplaceMassMutationDate;

  private BarEditItem cmEditValueListMassMutation;
  private BarEditItem cmEditFindMassMutation;
  private BarEditItem cmEditReplaceMassMutation;
  private BarEditItem cmEditFindMassMutationDate;

  private BarButtonItem barButtonDelete;
  private BarButtonItem barButtonExport;
  private BarButtonItem barButtonOpen;
  private BarButtonItem barButtonSettings;
  private BarButtonItem barButtonAdd;
  private BarButtonItem barButtonClone;
  private BarButtonItem barButtonDownwards;
  private BarButtonItem barButtonUpwards;
  private BarButtonItem barButtonReplace;
  private BarButtonItem barButtonReplaceAll;
  private BarButtonItem barButtonCloseFindAndReplace;
  private BarButtonItem barButtonFindAndReplace;

  private DevExpress.XtraGrid.GridControl gridControl;
  private DevExpress.XtraGrid.Views.Grid.GridView gridView;
  private BindingSource bindingSource;
  private DropDownButton dropDownButton1;

  private BarManager barManager;
  private BarManager barManagerMassMutation;
  private BarManager barManagerMassMutationVat;
  private BarManager barManagerMassMutationDate;
  private Bar mainBar;
  private Bar mainBarMassMutation;
  private Bar mainBarMassMutationVat;
  private Bar mainBarMassMutationDate;

  private BarDockControl barDockControlTop;
  private BarDockControl barDockControlBottom;
  private BarDockControl barDockControlLeft;
  private BarDockControl barDockControlRight;
  private RepositoryItemComboBox comboBox;
  private PanelControl panelControl1;
  private DateNavigator dateNavigator1;
  private BarSubItem barSubItem1;
  private SimpleButton closeButton;
  private StandaloneBarDockControl standaloneBarDockControl;
  private StandaloneBarDockControl standaloneBarDockControlMassMutation;
  private StandaloneBarDockControl standaloneBarDockControlMassMutationVat;
  private StandaloneBarDockControl standaloneBarDockControlMassMutationDate;
  private Bar tx_Find;

  private RepositoryItemSearchControl repositoryItemFind;
  private RepositoryItemTextEdit repositoryItemReplace;
  private RepositoryItemComboBox repositoryItemReplaceVat;
  private RepositoryItemDateEdit repositoryItemReplaceDate;
  private RepositoryItemDateEdit repositoryItemFindDate;
}
