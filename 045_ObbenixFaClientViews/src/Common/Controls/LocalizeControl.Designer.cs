namespace Obbenix.Fa.Client.Views.Common.Controls;

partial class LocalizeControl {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;
    private LabelMemoEdit editFr  ;
    private LabelMemoEdit editEn  ;
    private LabelMemoEdit editIt  ;
    private LabelMemoEdit editDe  ;
    private ObbenixBarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private ObbenixSimpleButton btnAutoTranslate;
    private DevExpress.XtraBars.Navigation.NavigationFrame navigationFrame;
    private DevExpress.XtraBars.Navigation.NavigationPage pageMain;
    private System.Windows.Forms.Panel panelMain;
    private DevExpress.XtraBars.Navigation.NavigationPage pageDeepLSettings;
    private ObbenixSimpleButton btnSaveDeepLSettings;
    private LabelTextEdit editDeepLAuthKey;
    private DevExpress.Utils.SvgImageCollection svgImageCollection;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private ObbenixSimpleButton btnExpandedOK;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.LabelControl lbl_LanguageSelection;
    private DevExpress.XtraEditors.LabelControl lbl_TranslateDescription;
    private DevExpress.XtraEditors.LabelControl lblSourceLanguage;
    private DevExpress.XtraEditors.RadioGroup radioGroupLanguages;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private ObbenixCloseButton btn_Close;
    private DevExpress.XtraEditors.LabelControl lbl_Title;
    private DevExpress.XtraEditors.LabelControl lbl_Description;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalizeControl));
        this.barManager = new ObbenixBarManager(this.components);
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.editFr = new LabelMemoEdit();
        this.editEn = new LabelMemoEdit();
        this.editIt = new LabelMemoEdit();
        this.editDe = new LabelMemoEdit();
        this.btnAutoTranslate = new ObbenixSimpleButton();
        this.navigationFrame = new DevExpress.XtraBars.Navigation.NavigationFrame();
        this.pageMain = new DevExpress.XtraBars.Navigation.NavigationPage();
        this.radioGroupLanguages = new DevExpress.XtraEditors.RadioGroup();
        this.lblSourceLanguage = new DevExpress.XtraEditors.LabelControl();
        this.lbl_TranslateDescription = new DevExpress.XtraEditors.LabelControl();
        this.lbl_LanguageSelection = new DevExpress.XtraEditors.LabelControl();
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
        this.btnExpandedOK = new ObbenixSimpleButton();
        this.pageDeepLSettings = new DevExpress.XtraBars.Navigation.NavigationPage();
        this.editDeepLAuthKey = new LabelTextEdit();
        this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
        this.btnSaveDeepLSettings = new ObbenixSimpleButton();
        this.panelMain = new System.Windows.Forms.Panel();
        this.svgImageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
        this.panelTop = new DevExpress.XtraEditors.PanelControl();
        this.lbl_Description = new DevExpress.XtraEditors.LabelControl();
        this.btn_Close = new ObbenixCloseButton();
        this.lbl_Title = new DevExpress.XtraEditors.LabelControl();
         ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editFr)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editFr.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editEn)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editEn.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editIt)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editIt.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editDe)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editDe.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.navigationFrame)).BeginInit();
        this.navigationFrame.SuspendLayout();
        this.pageMain.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.radioGroupLanguages.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
        this.panelControl1.SuspendLayout();
        this.pageDeepLSettings.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.editDeepLAuthKey)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editDeepLAuthKey.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
        this.panelControl2.SuspendLayout();
        this.panelMain.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
        this.panelTop.SuspendLayout();
        this.SuspendLayout();
        // 
        // barManager
        // 
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = this;
        this.barManager.MaxItemId = 2;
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
        // editFr
        // 
        resources.ApplyResources(this.editFr, "editFr");
        this.editFr.EditHeight = 32;
        this.editFr.MaxTextLength = 0;
        this.editFr.Name = "editFr";
        // 
        // editEn
        // 
        resources.ApplyResources(this.editEn, "editEn");
        this.editEn.EditHeight = 32;
        this.editEn.MaxTextLength = 0;
        this.editEn.Name = "editEn";
        // 
        // editIt
        // 
        resources.ApplyResources(this.editIt, "editIt");
        this.editIt.EditHeight = 32;
        this.editIt.MaxTextLength = 0;
        this.editIt.Name = "editIt";
        // 
        // editDe
        // 
        resources.ApplyResources(this.editDe, "editDe");
        this.editDe.EditHeight = 32;
        this.editDe.MaxTextLength = 0;
        this.editDe.Name = "editDe";
        // 
        // btnAutoTranslate
        // 
        resources.ApplyResources(this.btnAutoTranslate, "btnAutoTranslate");
        this.btnAutoTranslate.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnAutoTranslate.Appearance.Font")));
        this.btnAutoTranslate.Appearance.Options.UseFont = true;
        this.btnAutoTranslate.Name = "btnAutoTranslate";
        // 
        // navigationFrame
        // 
        this.navigationFrame.Appearance.BackColor = System.Drawing.Color.White;
        this.navigationFrame.Appearance.Options.UseBackColor = true;
        this.navigationFrame.Controls.Add(this.pageMain);
        this.navigationFrame.Controls.Add(this.pageDeepLSettings);
        resources.ApplyResources(this.navigationFrame, "navigationFrame");
        this.navigationFrame.Name = "navigationFrame";
        this.navigationFrame.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.pageMain,
            this.pageDeepLSettings});
        this.navigationFrame.SelectedPage = this.pageMain;
        this.navigationFrame.TransitionAnimationProperties.FrameInterval = 1000;
        // 
        // pageMain
        // 
        this.pageMain.Appearance.BackColor = System.Drawing.Color.White;
        this.pageMain.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this.pageMain, "pageMain");
        this.pageMain.Controls.Add(this.radioGroupLanguages);
        this.pageMain.Controls.Add(this.lblSourceLanguage);
        this.pageMain.Controls.Add(this.lbl_TranslateDescription);
        this.pageMain.Controls.Add(this.lbl_LanguageSelection);
        this.pageMain.Controls.Add(this.editEn);
        this.pageMain.Controls.Add(this.editIt);
        this.pageMain.Controls.Add(this.editFr);
        this.pageMain.Controls.Add(this.labelControl1);
        this.pageMain.Controls.Add(this.panelControl1);
        this.pageMain.Controls.Add(this.editDe);
        this.pageMain.Name = "pageMain";
        // 
        // radioGroupLanguages
        // 
        resources.ApplyResources(this.radioGroupLanguages, "radioGroupLanguages");
        this.radioGroupLanguages.MenuManager = this.barManager;
        this.radioGroupLanguages.Name = "radioGroupLanguages";
        this.radioGroupLanguages.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("radioGroupLanguages.Properties.Appearance.Font")));
        this.radioGroupLanguages.Properties.Appearance.Options.UseFont = true;
        this.radioGroupLanguages.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.radioGroupLanguages.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLanguages.Properties.Items"), resources.GetString("radioGroupLanguages.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLanguages.Properties.Items2"), resources.GetString("radioGroupLanguages.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLanguages.Properties.Items4"), resources.GetString("radioGroupLanguages.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLanguages.Properties.Items6"), resources.GetString("radioGroupLanguages.Properties.Items7"))});
        this.radioGroupLanguages.Properties.Padding = new System.Windows.Forms.Padding(8,
        4,
        4,
        4);
        // 
        // lblSourceLanguage
        // 
        this.lblSourceLanguage.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSourceLanguage.Appearance.Font")));
        this.lblSourceLanguage.Appearance.Options.UseFont = true;
        this.lblSourceLanguage.AutoEllipsis = true;
        resources.ApplyResources(this.lblSourceLanguage, "lblSourceLanguage");
        this.lblSourceLanguage.Name = "lblSourceLanguage";
        // 
        // lbl_TranslateDescription
        // 
        this.lbl_TranslateDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_TranslateDescription.Appearance.Font")));
        this.lbl_TranslateDescription.Appearance.Options.UseFont = true;
        this.lbl_TranslateDescription.AutoEllipsis = true;
        resources.ApplyResources(this.lbl_TranslateDescription, "lbl_TranslateDescription");
        this.lbl_TranslateDescription.Name = "lbl_TranslateDescription";
        // 
        // lbl_LanguageSelection
        // 
        this.lbl_LanguageSelection.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_LanguageSelection.Appearance.Font")));
        this.lbl_LanguageSelection.Appearance.Options.UseFont = true;
        this.lbl_LanguageSelection.AutoEllipsis = true;
        resources.ApplyResources(this.lbl_LanguageSelection, "lbl_LanguageSelection");
        this.lbl_LanguageSelection.Name = "lbl_LanguageSelection";
        // 
        // labelControl1
        // 
        resources.ApplyResources(this.labelControl1, "labelControl1");
        this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        this.labelControl1.LineVisible = true;
        this.labelControl1.Name = "labelControl1";
        // 
        // panelControl1
        // 
        resources.ApplyResources(this.panelControl1, "panelControl1");
        this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl1.Controls.Add(this.btnExpandedOK);
        this.panelControl1.Controls.Add(this.btnAutoTranslate);
        this.panelControl1.Name = "panelControl1";
        // 
        // btnExpandedOK
        // 
        resources.ApplyResources(this.btnExpandedOK, "btnExpandedOK");
        this.btnExpandedOK.Appearance.BackColor = Obbenix.Fa.Client.Views.Common.Style.AppColors.BrandBackground.Color;
        this.btnExpandedOK.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnExpandedOK.Appearance.Font")));
        this.btnExpandedOK.Appearance.Options.UseBackColor = true;
        this.btnExpandedOK.Appearance.Options.UseFont = true;
        this.btnExpandedOK.Name = "btnExpandedOK";
        // 
        // pageDeepLSettings
        // 
        resources.ApplyResources(this.pageDeepLSettings, "pageDeepLSettings");
        this.pageDeepLSettings.Controls.Add(this.editDeepLAuthKey);
        this.pageDeepLSettings.Controls.Add(this.panelControl2);
        this.pageDeepLSettings.Name = "pageDeepLSettings";
        // 
        // editDeepLAuthKey
        // 
        resources.ApplyResources(this.editDeepLAuthKey, "editDeepLAuthKey");
        this.editDeepLAuthKey.MaxTextLength = 0;
        this.editDeepLAuthKey.Name = "editDeepLAuthKey";
        this.editDeepLAuthKey.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("editDeepLAuthKey.Properties.Appearance.Font")));
        this.editDeepLAuthKey.Properties.Appearance.Options.UseFont = true;
        // 
        // panelControl2
        // 
        resources.ApplyResources(this.panelControl2, "panelControl2");
        this.panelControl2.Appearance.BackColor = System.Drawing.Color.White;
        this.panelControl2.Appearance.Options.UseBackColor = true;
        this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl2.Controls.Add(this.btnSaveDeepLSettings);
        this.panelControl2.Name = "panelControl2";
        // 
        // btnSaveDeepLSettings
        // 
        this.btnSaveDeepLSettings.Appearance.BackColor = Obbenix.Fa.Client.Views.Common.Style.AppColors.BrandBackground.Color;
        this.btnSaveDeepLSettings.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnSaveDeepLSettings.Appearance.Font")));
        this.btnSaveDeepLSettings.Appearance.Options.UseBackColor = true;
        this.btnSaveDeepLSettings.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.btnSaveDeepLSettings, "btnSaveDeepLSettings");
        this.btnSaveDeepLSettings.Name = "btnSaveDeepLSettings";
        // 
        // panelMain
        // 
        this.panelMain.Controls.Add(this.navigationFrame);
        resources.ApplyResources(this.panelMain, "panelMain");
        this.panelMain.Name = "panelMain";
        // 
        // svgImageCollection
        // 
        this.svgImageCollection.Add("Warning", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Warning"))));
        // 
        // panelTop
        // 
        resources.ApplyResources(this.panelTop, "panelTop");
        this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelTop.Controls.Add(this.lbl_Description);
        this.panelTop.Controls.Add(this.btn_Close);
        this.panelTop.Controls.Add(this.lbl_Title);
        this.panelTop.Name = "panelTop";
        // 
        // lbl_Description
        // 
        this.lbl_Description.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_Description.Appearance.Font")));
        this.lbl_Description.Appearance.Options.UseFont = true;
        this.lbl_Description.Appearance.Options.UseTextOptions = true;
        this.lbl_Description.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
        this.lbl_Description.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.lbl_Description.AutoEllipsis = true;
        resources.ApplyResources(this.lbl_Description, "lbl_Description");
        this.lbl_Description.Name = "lbl_Description";
        // 
        // btn_Close
        // 
        resources.ApplyResources(this.btn_Close, "btn_Close");
        this.btn_Close.Appearance.BackColor = System.Drawing.Color.FromArgb(0,
        0,
        0);
        this.btn_Close.Appearance.ForeColor = System.Drawing.Color.FromArgb(36,
        36,
        36);
        this.btn_Close.Appearance.Options.UseBackColor = true;
        this.btn_Close.Appearance.Options.UseForeColor = true;
        this.btn_Close.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Close.ImageOptions.SvgImage")));
        this.btn_Close.Name = "btn_Close";
        this.btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        // 
        // lbl_Title
        // 
        this.lbl_Title.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_Title.Appearance.Font")));
        this.lbl_Title.Appearance.Options.UseFont = true;
        this.lbl_Title.AutoEllipsis = true;
        resources.ApplyResources(this.lbl_Title, "lbl_Title");
        this.lbl_Title.Name = "lbl_Title";
        // 
        // LocalizeControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelMain);
        this.Controls.Add(this.panelTop);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Name = "LocalizeControl";
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editFr.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editFr)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editEn.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editEn)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editIt.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editIt)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editDe.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editDe)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.navigationFrame)).EndInit();
        this.navigationFrame.ResumeLayout(false);
        this.pageMain.ResumeLayout(false);
        this.pageMain.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.radioGroupLanguages.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
        this.panelControl1.ResumeLayout(false);
        this.pageDeepLSettings.ResumeLayout(false);
        this.pageDeepLSettings.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.editDeepLAuthKey.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editDeepLAuthKey)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
        this.panelControl2.ResumeLayout(false);
        this.panelMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
        this.panelTop.ResumeLayout(false);
        this.panelTop.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
