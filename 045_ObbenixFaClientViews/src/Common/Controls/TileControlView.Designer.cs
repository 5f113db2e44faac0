namespace Obbenix.Fa.Client.Views.Common.Controls {
    partial class TileControlView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TileControlView));
            DevExpress.Utils.ContextButton resource = new DevExpress.Utils.ContextButton();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions searchControl_Properties_Buttons = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject searchControl_Properties_Buttons1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject searchControl_Properties_Buttons2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject searchControl_Properties_Buttons3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject searchControl_Properties_Buttons4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions searchControl_Properties_Buttons10 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject searchControl_Properties_Buttons11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject searchControl_Properties_Buttons12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject searchControl_Properties_Buttons13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject searchControl_Properties_Buttons14 = new DevExpress.Utils.SerializableAppearanceObject();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixBarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.btnDisplayOptions = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.columnSubTitle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.svgImageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.tileView = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.columnCategory = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnTitle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnDescription = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnHasMore = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnHasFavorite = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnHasSubTitle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnImage = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnFavorite = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnFavoriteImage = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnDescriptionClass = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnHideDescription = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnShowFavorite = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnFavoriteButtonStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnMoreButtonStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnButtonSpacerStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnSelected = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnCurrentTileStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnId = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnSubtitleStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnTitleStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnCardIconStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnIsMissing = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnDeleteButtonStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnRefreshButtonStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.panelFilterAndOptions = new System.Windows.Forms.Panel();
            this.panelSearchBox = new System.Windows.Forms.Panel();
            this.searchControl = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSearchControl();
            this.behaviorManagerDnD = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.panelFilterAndOptions.SuspendLayout();
            this.panelSearchBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManagerDnD)).BeginInit();
            this.SuspendLayout();
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10.5F);
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesBar.BarItemHorzIndent = 6;
            // 
            // popupMenu
            // 
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.barManager.Controller = this.barAndDockingController1;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.standaloneBarDockControl);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnDisplayOptions});
            this.barManager.MaxItemId = 24;
            // 
            // bar
            // 
            this.bar.BarName = "Main";
            this.bar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDisplayOptions)});
            this.bar.OptionsBar.AllowQuickCustomization = false;
            this.bar.OptionsBar.DisableClose = true;
            this.bar.OptionsBar.DisableCustomization = true;
            this.bar.OptionsBar.DrawBorder = false;
            this.bar.OptionsBar.DrawDragBorder = false;
            this.bar.StandaloneBarDockControl = this.standaloneBarDockControl;
            resources.ApplyResources(this.bar, "bar");
            // 
            // btnDisplayOptions
            // 
            this.btnDisplayOptions.Id = 22;
            this.btnDisplayOptions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnDisplayOptions.ImageOptions.SvgImage")));
            this.btnDisplayOptions.Name = "btnDisplayOptions";
            resources.ApplyResources(this.btnDisplayOptions, "btnDisplayOptions");
            this.btnDisplayOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDisplayOptions_ItemClick);
            // 
            // standaloneBarDockControl
            // 
            this.standaloneBarDockControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.standaloneBarDockControl, "standaloneBarDockControl");
            this.standaloneBarDockControl.CausesValidation = false;
            this.standaloneBarDockControl.Manager = this.barManager;
            this.standaloneBarDockControl.Name = "standaloneBarDockControl";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager;
            // 
            // columnSubTitle
            // 
            resources.ApplyResources(this.columnSubTitle, "columnSubTitle");
            this.columnSubTitle.FieldName = "SubTitle";
            this.columnSubTitle.Name = "columnSubTitle";
            // 
            // svgImageCollection
            // 
            this.svgImageCollection.Add("Image", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Image"))));
            this.svgImageCollection.Add("FavoriteStar", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.FavoriteStar"))));
            this.svgImageCollection.Add("FavoriteStarFill", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.FavoriteStarFill"))));
            this.svgImageCollection.Add("ImageMore", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.ImageMore"))));
            this.svgImageCollection.Add("ImageRename", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.ImageRename"))));
            this.svgImageCollection.Add("ReportDocument", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.ReportDocument"))));
            this.svgImageCollection.Add("ReportJob", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.ReportJob"))));
            this.svgImageCollection.Add("PDF", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.PDF"))));
            this.svgImageCollection.Add("ReportCustom", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.ReportCustom"))));
            this.svgImageCollection.Add("Delete", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Delete"))));
            this.svgImageCollection.Add("Refresh", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Refresh"))));
            this.svgImageCollection.Add("ReportAttachment", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.ReportAttachment"))));
            // 
            // gridControl
            // 
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.tileView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tileView});
            // 
            // tileView
            // 
            this.tileView.Appearance.Group.Font = ((System.Drawing.Font)(resources.GetObject("tileView.Appearance.Group.Font")));
            this.tileView.Appearance.Group.Options.UseFont = true;
            this.tileView.Appearance.Group.Options.UseTextOptions = true;
            this.tileView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tileView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnCategory,
            this.columnSubTitle,
            this.columnTitle,
            this.columnDescription,
            this.columnHasMore,
            this.columnHasFavorite,
            this.columnHasSubTitle,
            this.columnImage,
            this.columnFavorite,
            this.columnFavoriteImage,
            this.columnDescriptionClass,
            this.columnHideDescription,
            this.columnShowFavorite,
            this.columnFavoriteButtonStyle,
            this.columnMoreButtonStyle,
            this.columnButtonSpacerStyle,
            this.columnSelected,
            this.columnCurrentTileStyle,
            this.columnId,
            this.columnSubtitleStyle,
            this.columnTitleStyle,
            this.columnCardIconStyle,
            this.columnIsMissing,
            this.columnDeleteButtonStyle,
            this.columnRefreshButtonStyle});
            this.tileView.ColumnSet.GroupColumn = this.columnCategory;
            resource.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Right;
            resource.AppearanceHover.Options.UseForeColor = true;
            resource.AppearanceNormal.Options.UseForeColor = true;
            resource.Id = new System.Guid("17012194-5ac3-4ed4-9acc-00161795318c");
            resource.ImageOptionsCollection.ItemNormal.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("resource.SvgImage")));
            resource.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(16, 16);
            resource.Name = "ctxKeyword";
            this.tileView.ContextButtons.Add(resource);
            this.tileView.DetailHeight = 104;
            this.tileView.GridControl = this.gridControl;
            this.tileView.HtmlImages = this.svgImageCollection;
            this.tileView.Name = "tileView";
            this.tileView.OptionsBehavior.AutoPopulateColumns = false;
            this.tileView.OptionsTiles.AllowPressAnimation = false;
            this.tileView.OptionsTiles.ColumnCount = 8;
            this.tileView.OptionsTiles.HighlightFocusedTileStyle = DevExpress.XtraGrid.Views.Tile.HighlightFocusedTileStyle.UseBackColor;
            this.tileView.OptionsTiles.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.tileView.OptionsTiles.IndentBetweenGroups = 16;
            this.tileView.OptionsTiles.IndentBetweenItems = 12;
            this.tileView.OptionsTiles.ItemSize = new System.Drawing.Size(302, 104);
            this.tileView.OptionsTiles.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tileView.OptionsTiles.Padding = new System.Windows.Forms.Padding(0);
            this.tileView.OptionsTiles.RowCount = 0;
            this.tileView.OptionsTiles.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Top;
            this.tileView.OptionsView.BackgroundColorMode = DevExpress.XtraGrid.Views.Tile.BackgroundColorMode.Tile;
            this.tileView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.columnCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.columnFavorite, DevExpress.Data.ColumnSortOrder.Descending)});
            this.tileView.TileHtmlTemplate.Styles = resources.GetString("tileView.TileHtmlTemplate.Styles");
            this.tileView.TileHtmlTemplate.Template = resources.GetString("tileView.TileHtmlTemplate.Template");
            this.tileView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.TileView_FocusedRowChanged);
            this.tileView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TileView_KeyDown);
            // 
            // columnCategory
            // 
            resources.ApplyResources(this.columnCategory, "columnCategory");
            this.columnCategory.FieldName = "Category";
            this.columnCategory.Name = "columnCategory";
            // 
            // columnTitle
            // 
            resources.ApplyResources(this.columnTitle, "columnTitle");
            this.columnTitle.FieldName = "Title";
            this.columnTitle.Name = "columnTitle";
            // 
            // columnDescription
            // 
            resources.ApplyResources(this.columnDescription, "columnDescription");
            this.columnDescription.FieldName = "Description";
            this.columnDescription.Name = "columnDescription";
            // 
            // columnHasMore
            // 
            resources.ApplyResources(this.columnHasMore, "columnHasMore");
            this.columnHasMore.FieldName = "HasMore";
            this.columnHasMore.Name = "columnHasMore";
            // 
            // columnHasFavorite
            // 
            resources.ApplyResources(this.columnHasFavorite, "columnHasFavorite");
            this.columnHasFavorite.FieldName = "HasFavorite";
            this.columnHasFavorite.Name = "columnHasFavorite";
            // 
            // columnHasSubTitle
            // 
            resources.ApplyResources(this.columnHasSubTitle, "columnHasSubTitle");
            this.columnHasSubTitle.FieldName = "HasSubTitle";
            this.columnHasSubTitle.Name = "columnHasSubTitle";
            // 
            // columnImage
            // 
            resources.ApplyResources(this.columnImage, "columnImage");
            this.columnImage.FieldName = "Image";
            this.columnImage.Name = "columnImage";
            // 
            // columnFavorite
            // 
            resources.ApplyResources(this.columnFavorite, "columnFavorite");
            this.columnFavorite.FieldName = "Favorite";
            this.columnFavorite.Name = "columnFavorite";
            this.columnFavorite.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // columnFavoriteImage
            // 
            resources.ApplyResources(this.columnFavoriteImage, "columnFavoriteImage");
            this.columnFavoriteImage.FieldName = "FavoriteImage";
            this.columnFavoriteImage.Name = "columnFavoriteImage";
            // 
            // columnDescriptionClass
            // 
            resources.ApplyResources(this.columnDescriptionClass, "columnDescriptionClass");
            this.columnDescriptionClass.FieldName = "DescriptionClass";
            this.columnDescriptionClass.Name = "columnDescriptionClass";
            // 
            // columnHideDescription
            // 
            resources.ApplyResources(this.columnHideDescription, "columnHideDescription");
            this.columnHideDescription.FieldName = "HideDescription";
            this.columnHideDescription.Name = "columnHideDescription";
            // 
            // columnShowFavorite
            // 
            resources.ApplyResources(this.columnShowFavorite, "columnShowFavorite");
            this.columnShowFavorite.FieldName = "ShowFavorite";
            this.columnShowFavorite.Name = "columnShowFavorite";
            // 
            // columnFavoriteButtonStyle
            // 
            resources.ApplyResources(this.columnFavoriteButtonStyle, "columnFavoriteButtonStyle");
            this.columnFavoriteButtonStyle.FieldName = "FavoriteButtonStyle";
            this.columnFavoriteButtonStyle.Name = "columnFavoriteButtonStyle";
            // 
            // columnMoreButtonStyle
            // 
            resources.ApplyResources(this.columnMoreButtonStyle, "columnMoreButtonStyle");
            this.columnMoreButtonStyle.FieldName = "MoreButtonStyle";
            this.columnMoreButtonStyle.Name = "columnMoreButtonStyle";
            // 
            // columnButtonSpacerStyle
            // 
            this.columnButtonSpacerStyle.FieldName = "ButtonSpacerStyle";
            this.columnButtonSpacerStyle.Name = "columnButtonSpacerStyle";
            // 
            // columnSelected
            // 
            resources.ApplyResources(this.columnSelected, "columnSelected");
            this.columnSelected.FieldName = "Selected";
            this.columnSelected.Name = "columnSelected";
            // 
            // columnCurrentTileStyle
            // 
            resources.ApplyResources(this.columnCurrentTileStyle, "columnCurrentTileStyle");
            this.columnCurrentTileStyle.FieldName = "CurrentTileStyle";
            this.columnCurrentTileStyle.Name = "columnCurrentTileStyle";
            // 
            // columnId
            // 
            resources.ApplyResources(this.columnId, "columnId");
            this.columnId.FieldName = "Id";
            this.columnId.Name = "columnId";
            // 
            // columnSubtitleStyle
            // 
            resources.ApplyResources(this.columnSubtitleStyle, "columnSubtitleStyle");
            this.columnSubtitleStyle.FieldName = "SubtitleStyle";
            this.columnSubtitleStyle.Name = "columnSubtitleStyle";
            // 
            // columnTitleStyle
            // 
            resources.ApplyResources(this.columnTitleStyle, "columnTitleStyle");
            this.columnTitleStyle.FieldName = "TitleStyle";
            this.columnTitleStyle.Name = "columnTitleStyle";
            // 
            // columnCardIconStyle
            // 
            resources.ApplyResources(this.columnCardIconStyle, "columnCardIconStyle");
            this.columnCardIconStyle.FieldName = "CardIconStyle";
            this.columnCardIconStyle.Name = "columnCardIconStyle";
            // 
            // columnIsMissing
            // 
            resources.ApplyResources(this.columnIsMissing, "columnIsMissing");
            this.columnIsMissing.FieldName = "IsMissing";
            this.columnIsMissing.Name = "columnIsMissing";
            // 
            // columnDeleteButtonStyle
            // 
            resources.ApplyResources(this.columnDeleteButtonStyle, "columnDeleteButtonStyle");
            this.columnDeleteButtonStyle.FieldName = "DeleteButtonStyle";
            this.columnDeleteButtonStyle.Name = "columnDeleteButtonStyle";
            // 
            // columnRefreshButtonStyle
            // 
            resources.ApplyResources(this.columnRefreshButtonStyle, "columnRefreshButtonStyle");
            this.columnRefreshButtonStyle.FieldName = "RefreshButtonStyle";
            this.columnRefreshButtonStyle.Name = "columnRefreshButtonStyle";
            // 
            // panelHeader
            // 
            this.panelHeader.Appearance.Options.UseBackColor = true;
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.panelFilterAndOptions);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // panelFilterAndOptions
            // 
            this.panelFilterAndOptions.Controls.Add(this.panelSearchBox);
            this.panelFilterAndOptions.Controls.Add(this.standaloneBarDockControl);
            resources.ApplyResources(this.panelFilterAndOptions, "panelFilterAndOptions");
            this.panelFilterAndOptions.Name = "panelFilterAndOptions";
            // 
            // panelSearchBox
            // 
            this.panelSearchBox.Controls.Add(this.searchControl);
            resources.ApplyResources(this.panelSearchBox, "panelSearchBox");
            this.panelSearchBox.Name = "panelSearchBox";
            // 
            // searchControl
            // 
            this.searchControl.Client = this.gridControl;
            resources.ApplyResources(this.searchControl, "searchControl");
            this.searchControl.Name = "searchControl";
            searchControl_Properties_Buttons.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("searchControl.Properties.Buttons"))), resources.GetString("searchControl.Properties.Buttons1"), ((int)(resources.GetObject("searchControl.Properties.Buttons2"))), ((bool)(resources.GetObject("searchControl.Properties.Buttons3"))), ((bool)(resources.GetObject("searchControl.Properties.Buttons4"))), ((bool)(resources.GetObject("searchControl.Properties.Buttons5"))), searchControl_Properties_Buttons, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), searchControl_Properties_Buttons1, searchControl_Properties_Buttons2, searchControl_Properties_Buttons3, searchControl_Properties_Buttons4, resources.GetString("searchControl.Properties.Buttons6"), resources.GetObject("searchControl.Properties.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("searchControl.Properties.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("searchControl.Properties.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("searchControl.Properties.Buttons10"))), resources.GetString("searchControl.Properties.Buttons11"), ((int)(resources.GetObject("searchControl.Properties.Buttons12"))), ((bool)(resources.GetObject("searchControl.Properties.Buttons13"))), ((bool)(resources.GetObject("searchControl.Properties.Buttons14"))), ((bool)(resources.GetObject("searchControl.Properties.Buttons15"))), searchControl_Properties_Buttons10, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), searchControl_Properties_Buttons11, searchControl_Properties_Buttons12, searchControl_Properties_Buttons13, searchControl_Properties_Buttons14, resources.GetString("searchControl.Properties.Buttons16"), resources.GetObject("searchControl.Properties.Buttons17"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("searchControl.Properties.Buttons18"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("searchControl.Properties.Buttons19"))))});
            this.searchControl.Properties.Client = this.gridControl;
            this.searchControl.Properties.ShowClearButton = false;
            this.searchControl.Properties.ShowSearchButton = false;
            // 
            // TileControlView
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("TileControlView.Appearance.Font")));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TileControlView";
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelFilterAndOptions.ResumeLayout(false);
            this.panelFilterAndOptions.PerformLayout();
            this.panelSearchBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManagerDnD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        protected DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Tile.TileView tileView;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnCategory;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnSubTitle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnTitle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnDescription;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnImage;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnFavorite;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnFavoriteImage;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnDescriptionClass;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnHasSubTitle;
        protected DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnHasMore;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnHasFavorite;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private ObbenixBarManager barManager;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        protected DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl;
        protected DevExpress.XtraBars.BarButtonItem btnDisplayOptions;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnHideDescription;
        private System.Windows.Forms.Panel panelSearchBox;
        protected ObbenixSearchControl searchControl;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnShowFavorite;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnFavoriteButtonStyle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnMoreButtonStyle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnButtonSpacerStyle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnSelected;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnCurrentTileStyle;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManagerDnD;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnId;
        private DevExpress.Utils.SvgImageCollection svgImageCollection;
        private System.Windows.Forms.Panel panelFilterAndOptions;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnSubtitleStyle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnTitleStyle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnCardIconStyle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnIsMissing;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnDeleteButtonStyle;
        private DevExpress.XtraGrid.Columns.TileViewColumn columnRefreshButtonStyle;
    }
}
