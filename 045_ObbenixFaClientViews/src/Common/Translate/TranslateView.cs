/*
 * A DevExpress user control for editing the German, English, French and Italian texts of one
 * LocalizedString held by ViewModel.DeepLService, with translate, OK and close buttons. On
 * activation OnWhenActivated calls InitializeEditors to choose single-line or memo editors, then
 * loads the text. Typing copies each editor's text into the string, and every TranslateCommand
 * result reloads all four editors from it. Validation, sanitizing on leave, OK enabling, the
 * source-language check marks and error display are all tied to the activation's
 * CompositeDisposable. The activeXX fields are the state every method shares, so InitializeEditors
 * must run before anything reads them.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Common.Translate;
using Obbenix.Fa.Client.Views.Common.Components;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Interfaces;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Common.Extensions;

namespace Obbenix.Fa.Client.Views.Common.Translate
{
  public class TranslateView : DevExpress.XtraEditors.XtraUserControl, IViewFor<TranslateViewModel>
  {
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TranslateViewModel? ViewModel { get; set; }
    /// <summary>
    /// Because of the `as` cast, assigning any object that is not a TranslateViewModel sets
    /// ViewModel to null.
    /// </summary>
    object? IViewFor.ViewModel { get => ViewModel; set => ViewModel = value as TranslateViewModel; }

    /// <summary>
    /// These four fields hold the editors in use: either the textEditXX controls or their memo
    /// replacements. They stay null until InitializeEditors assigns them on activation.
    /// </summary>
    private ITextControl          activeDE = null!;
    private ITextControl          activeEN = null!;
    private ITextControl          activeFR = null!;
    private ITextControl          activeIT = null!;
    private System.ComponentModel.IContainer? components;
    private DevExpress.XtraEditors.LabelControl lbl_Title;
    private DevExpress.XtraEditors.SimpleButton btn_Close;
    private LabelTextEdit textEditEN;
    private DevExpress.XtraEditors.PanelControl panelButtons;
    private ObbenixSimpleButton btn_Ok;
    private DevExpress.XtraEditors.PanelControl panelContent;
    private LabelTextEdit textEditDE;
    private LabelTextEdit textEditIT;
    private LabelTextEdit textEditFR;
    private DevExpress.XtraEditors.DropDownButton btn_Translate;
    private DevExpress.XtraBars.PopupMenu translatePopupMenu;
    private DevExpress.XtraBars.BarButtonItem itemEnglish;
    private DevExpress.XtraBars.BarButtonItem itemGerman;
    private DevExpress.XtraBars.BarButtonItem itemFrench;
    private DevExpress.XtraBars.BarButtonItem itemItalian;
    private ObbenixBarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.Utils.ImageCollection imageCollection;

    public TranslateView()
    {
      InitializeComponent();
      // No view model exists at design time, so activation wiring is skipped.
      if (this.IsInDesignMode())
        return;

      this.WhenActivated(OnWhenActivated);
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
      // Every step below dereferences ViewModel, so activating without one fails here at once.
      ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
      // Kept for the source-language subscription below, which rebuilds the translate button
      // caption from the resource base text.
      var resources = new System.ComponentModel.ComponentResourceManager(GetType());
      this.ApplyResources(ViewModel);

      // Must come first, because every later step reads or binds the activeXX editors.
      InitializeEditors(disposables);

      ViewModel.ValidationDe?.EnsureValidationSubscribed();
      ViewModel.ValidationEn?.EnsureValidationSubscribed();
      ViewModel.ValidationFr?.EnsureValidationSubscribed();
      ViewModel.ValidationIt?.EnsureValidationSubscribed();

      // Initial-Text
      LoadText(ViewModel.DeepLService.LocalizedString);
      // Reloads all four editors after each TranslateCommand result, so they show whatever
      // LocalizedString holds at that point.
      ViewModel.DeepLService.TranslateCommand.Subscribe(_ => LoadText(ViewModel.DeepLService.LocalizedString)).DisposeWith(disposables);

      // Text-Änderungen
      activeDE.TextChanged += (s, e) => ViewModel.DeepLService.LocalizedString.De = activeDE.Text;
      // LoadText sets Text, which fires these handlers and writes the same value back into
      // LocalizedString, so loading leaves the model unchanged.
      activeEN.TextChanged += (s, e) => ViewModel.DeepLService.LocalizedString.En = activeEN.Text;
      activeFR.TextChanged += (s, e) => ViewModel.DeepLService.LocalizedString.Fr = activeFR.Text;
      activeIT.TextChanged += (s, e) => ViewModel.DeepLService.LocalizedString.It = activeIT.Text;

      // Bind ViewModel on leave for LabelTextEdit/Memo (if not in memo mode)
      if (ViewModel.EditorMode != TranslateEditorMode.MemoEdit)
      {
        // TextChanged has already copied the typed text, so on leave the getter reads the current
        // contents. The sanitized result is written to both the model and the editor.
        BindSanitizedOnLeave(activeDE, () => ViewModel.DeepLService.LocalizedString.De, s => ViewModel.DeepLService.LocalizedString.De = s, disposables);
        BindSanitizedOnLeave(activeEN, () => ViewModel.DeepLService.LocalizedString.En, s => ViewModel.DeepLService.LocalizedString.En = s, disposables);
        BindSanitizedOnLeave(activeFR, () => ViewModel.DeepLService.LocalizedString.Fr, s => ViewModel.DeepLService.LocalizedString.Fr = s, disposables);
        BindSanitizedOnLeave(activeIT, () => ViewModel.DeepLService.LocalizedString.It, s => ViewModel.DeepLService.LocalizedString.It = s, disposables);
      }

      // WithValidation decides whether the editor is marked as required.
      BindEditorValidation(activeDE, ViewModel.ValidationDe, ViewModel.WithValidation, disposables);
      BindEditorValidation(activeEN, ViewModel.ValidationEn, ViewModel.WithValidation, disposables);
      BindEditorValidation(activeFR, ViewModel.ValidationFr, ViewModel.WithValidation, disposables);
      BindEditorValidation(activeIT, ViewModel.ValidationIt, ViewModel.WithValidation, disposables);

        this.BindCommand(ViewModel, x => x.DeepLService.TranslateCommand, x => x.btn_Translate).DisposeWith(disposables);

        // Button sichtbar nur wenn Key da
        ViewModel.DeepLService.WhenAnyValue(x => x.AuthKey)
          .Select(key => !string.IsNullOrWhiteSpace(key))
          .ObserveOn(RxApp.MainThreadScheduler)
          .Subscribe(visible => btn_Translate.Visible = visible)
          .DisposeWith(disposables);

        // Fehleranzeige
        ViewModel.DeepLService.WhenAnyValue(x => x.ErrorMessage)
          .ObserveOn(RxApp.MainThreadScheduler)
          .Subscribe(err =>
          {
            // Null or empty messages are ignored, so clearing ErrorMessage shows nothing.
            if (!string.IsNullOrEmpty(err))
              this.GetRequiredService<IMessageBoxService>().ShowError(err);
          })
          .DisposeWith(disposables);

      btn_Ok.BindCommand(ViewModel.OkCommand).DisposeWith(disposables);
      btn_Close.BindCommand(ViewModel.CancelCommand).DisposeWith(disposables);
      // With validation on, OK starts disabled until the combined IsValid stream first emits.
      // Without validation, Observable.Return(true) enables it straight away.
      btn_Ok.Enabled = !ViewModel.WithValidation;

      (ViewModel.WithValidation
        ? ViewModel.WhenAnyValue(x => x.ValidationDe.IsValid, x => x.ValidationEn.IsValid, x => x.ValidationFr.IsValid, x => x.ValidationIt.IsValid, (de, en, fr, it) => de && en && fr && it)
        : Observable.Return(true)).ObserveOn(RxApp.MainThreadScheduler).Subscribe(enabled => btn_Ok.Enabled = enabled).DisposeWith(disposables);

      // These keys are the codes passed to InitCommand and compared against SourceLanguage.
      var languageItems = new Dictionary<string, DevExpress.XtraBars.BarButtonItem>
      {
        { "en", itemEnglish },
        { "de", itemGerman },
        { "fr", itemFrench },
        { "it", itemItalian }
      };

      foreach (var item in languageItems)
      {
        // Each menu item runs InitCommand with its own code. The foreach variable is fresh on each
        // pass, so each lambda keeps its own key.
        item.Value.BindCommand(ViewModel.DeepLService.InitCommand, () => item.Key).DisposeWith(disposables);
      }

      // Visuelle Markierung
      ViewModel.DeepLService.WhenAnyValue(x => x.SourceLanguage).Subscribe(lang =>
      {
        foreach (var item in languageItems)
        {
          // For example, when SourceLanguage is "fr", only itemFrench is checked, and the button
          // reads the resource text, a space and itemFrench's caption. A code matching no key
          // unchecks all four and leaves the text unchanged.
          bool isActive = item.Key == lang;
          item.Value.Down = isActive;
          if (isActive)
            btn_Translate.Text = resources.GetString("btn_Translate.Text") + " " + item.Value.Caption;
        }
      }).DisposeWith(disposables);

      // FindForm returns null while the control is not hosted on a form; the accept button and
      // title are then not set.
      var form = this.FindForm();
      if (form is not null)
      {
        form.AcceptButton = btn_Ok;
        form.Text = lbl_Title.Text;
      }
    }

    private void InitializeEditors(CompositeDisposable disposables)
    {
      if (ViewModel?.EditorMode == TranslateEditorMode.MemoEdit)
      {
        // On a later activation activeDE is already a memo, so the replacement and the Disposed
        // handler are not added a second time.
        if (activeDE is not LabelMemoEdit)
        {
          activeDE = ReplaceLabelTextEditWithMemo(textEditDE);
          activeEN = ReplaceLabelTextEditWithMemo(textEditEN);
          activeFR = ReplaceLabelTextEditWithMemo(textEditFR);
          activeIT = ReplaceLabelTextEditWithMemo(textEditIT);

          // Memo editors are created here rather than in InitializeComponent, so they are not in
          // components; they are disposed explicitly when the control is disposed.
          Disposed += (_, _) =>
          {
            activeDE.Dispose();
            activeEN.Dispose();
            activeFR.Dispose();
            activeIT.Dispose();
          };
        }
      }
      else
      {
        activeDE = textEditDE;
        activeEN = textEditEN;
        activeFR = textEditFR;
        activeIT = textEditIT;
      }

      // Falls back to 100 without a view model, matching the limit set in InitializeComponent.
      activeDE.MaxTextLength = ViewModel?.MaxTextLength ?? 100;
      activeEN.MaxTextLength = ViewModel?.MaxTextLength ?? 100;
      activeFR.MaxTextLength = ViewModel?.MaxTextLength ?? 100;
      activeIT.MaxTextLength = ViewModel?.MaxTextLength ?? 100;
    }

    private static LabelMemoEdit ReplaceLabelTextEditWithMemo(LabelTextEdit textEdit)
    {
      // Copies the layout of the single-line editor so the memo fills the same slot, with a taller
      // edit area.
      var memo = new LabelMemoEdit
      {
        Title = textEdit.Title,
        Name = textEdit.Name,
        Dock = textEdit.Dock,
        AutoSize = textEdit.AutoSize,
        AutoSizeMode = textEdit.AutoSizeMode,
        Margin = textEdit.Margin,
        Padding = textEdit.Padding,
        MinimumSize = textEdit.MinimumSize,
        Size = textEdit.Size,
        TabIndex = textEdit.TabIndex,
        EditHeight = 72
      };

      var parent = textEdit.Parent;
      if (parent is not null)
      {
        // Reinserting at the old child index keeps the docking order and tab position of the
        // removed editor.
        int index = parent.Controls.GetChildIndex(textEdit);
        parent.Controls.Remove(textEdit);
        parent.Controls.Add(memo);
        parent.Controls.SetChildIndex(memo, index);
      }
      return memo;
    }

    private static void BindEditorValidation(ITextControl editor, Framework.Presentation.Common.Validations.ValidationViewModel vm, bool required, CompositeDisposable disposables)
    {
      // Editors of any other ITextControl type get no validation binding.
      switch (editor)
      {
        case LabelTextEdit textEdit:
          textEdit.BindRequiredValidation(vm, disposables);
          textEdit.Required = required;
          break;

        case LabelMemoEdit memo:
          memo.BindRequiredValidation(vm, disposables);
          memo.Required = required;
          break;
      }
    }

    private static void BindSanitizedOnLeave(ITextControl editor, Func<string?> getter, Action<string?> setter, CompositeDisposable disposables)
    {
      void Handler(object? sender, EventArgs e)
      {
        // A null value becomes an empty string, so the model never ends up null after leaving the
        // editor.
        var sanitized = getter()?.Sanitize() ?? string.Empty;
        setter(sanitized);
        editor.Text = sanitized;
      }

      editor.Leave += Handler;
      // Removes the Leave handler when the activation ends, so a later activation does not stack a
      // second handler.
      Disposable.Create(() => editor.Leave -= Handler).DisposeWith(disposables);
    }

    private void LoadText(Framework.Presentation.BaseClasses.LocalizedString str)
    {
      // Writes directly to the active editors, so InitializeEditors must have run.
      activeDE.Text = str.De;
      activeEN.Text = str.En;
      activeFR.Text = str.Fr;
      activeIT.Text = str.It;
    }

    protected override void Dispose(bool disposing)
    {
      // components holds the popup menu, bar manager and image collection created in
      // InitializeComponent.
      if (disposing && components is not null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and the language popup menu. Each BeginInit and SuspendLayout here is
    /// matched by an EndInit and ResumeLayout at the end, and most sizes and texts come from the
    /// resource file.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslateView));
      lbl_Title = new DevExpress.XtraEditors.LabelControl();
      btn_Close = new ObbenixCloseButton();
      textEditEN = new Common.Controls.LabelTextEdit();
      panelButtons = new DevExpress.XtraEditors.PanelControl();
      btn_Translate = new DevExpress.XtraEditors.DropDownButton();
      translatePopupMenu = new DevExpress.XtraBars.PopupMenu(components);
      itemEnglish = new DevExpress.XtraBars.BarButtonItem();
      itemGerman = new DevExpress.XtraBars.BarButtonItem();
      itemFrench = new DevExpress.XtraBars.BarButtonItem();
      itemItalian = new DevExpress.XtraBars.BarButtonItem();
      barManager = new Common.Controls.ObbenixBarManager(components);
      barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      imageCollection = new DevExpress.Utils.ImageCollection(components);
      btn_Ok = new Controls.ObbenixSimpleButton();
      panelContent = new DevExpress.XtraEditors.PanelControl();
      textEditIT = new Common.Controls.LabelTextEdit();
      textEditFR = new Common.Controls.LabelTextEdit();
      textEditDE = new Common.Controls.LabelTextEdit();
      ((System.ComponentModel.ISupportInitialize)textEditEN).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditEN.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)panelButtons).BeginInit();
      panelButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)translatePopupMenu).BeginInit();
      ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
      ((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)panelContent).BeginInit();
      panelContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)textEditIT).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditIT.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditFR).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditFR.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditDE).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textEditDE.Properties).BeginInit();
      SuspendLayout();
      // 
      // lbl_Title
      // 
      lbl_Title.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_Title.Appearance.Font");
      lbl_Title.Appearance.Options.UseFont = true;
      resources.ApplyResources(lbl_Title, "lbl_Title");
      lbl_Title.Name = "lbl_Title";
      // 
      // btn_Close
      // 
      resources.ApplyResources(btn_Close, "btn_Close");
      btn_Close.Name = "btn_Close";
      btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
      // 
      // textEditEN
      // 
      resources.ApplyResources(textEditEN, "textEditEN");
      textEditEN.MaxTextLength = 100;
      textEditEN.Name = "textEditEN";
      textEditEN.Properties.MaxLength = 100;
      // 
      // panelButtons
      // 
      panelButtons.Appearance.BackColor = System.Drawing.Color.White;
      panelButtons.Appearance.Options.UseBackColor = true;
      panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelButtons.Controls.Add(btn_Translate);
      panelButtons.Controls.Add(btn_Ok);
      resources.ApplyResources(panelButtons, "panelButtons");
      panelButtons.Name = "panelButtons";
      // 
      // btn_Translate
      // 
      btn_Translate.Appearance.Font = (System.Drawing.Font)resources.GetObject("btn_Translate.Appearance.Font");
      btn_Translate.Appearance.Options.UseFont = true;
      btn_Translate.DropDownControl = translatePopupMenu;
      btn_Translate.ImageOptions.ImageIndex = (int)resources.GetObject("btn_Translate.ImageOptions.ImageIndex");
      btn_Translate.ImageOptions.ImageList = imageCollection;
      resources.ApplyResources(btn_Translate, "btn_Translate");
      btn_Translate.Name = "btn_Translate";
      // 
      // translatePopupMenu
      // 
      translatePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(itemEnglish), new DevExpress.XtraBars.LinkPersistInfo(itemGerman), new DevExpress.XtraBars.LinkPersistInfo(itemFrench), new DevExpress.XtraBars.LinkPersistInfo(itemItalian) });
      translatePopupMenu.Manager = barManager;
      translatePopupMenu.Name = "translatePopupMenu";
      // 
      // itemEnglish
      // 
      itemEnglish.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(itemEnglish, "itemEnglish");
      itemEnglish.GroupIndex = 1;
      itemEnglish.Id = 1;
      itemEnglish.Name = "itemEnglish";
      // 
      // itemGerman
      // 
      itemGerman.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(itemGerman, "itemGerman");
      itemGerman.GroupIndex = 1;
      itemGerman.Id = 2;
      itemGerman.Name = "itemGerman";
      // 
      // itemFrench
      // 
      itemFrench.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(itemFrench, "itemFrench");
      itemFrench.GroupIndex = 1;
      itemFrench.Id = 3;
      itemFrench.Name = "itemFrench";
      // 
      // itemItalian
      // 
      itemItalian.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(itemItalian, "itemItalian");
      itemItalian.GroupIndex = 1;
      itemItalian.Id = 4;
      itemItalian.Name = "itemItalian";
      // 
      // barManager
      // 
      barManager.DockControls.Add(barDockControlTop);
      barManager.DockControls.Add(barDockControlBottom);
      barManager.DockControls.Add(barDockControlLeft);
      barManager.DockControls.Add(barDockControlRight);
      barManager.Form = this;
      barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { itemEnglish, itemGerman, itemFrench, itemItalian });
      barManager.MaxItemId = 5;
      // 
      // barDockControlTop
      // 
      barDockControlTop.CausesValidation = false;
      resources.ApplyResources(barDockControlTop, "barDockControlTop");
      barDockControlTop.Manager = barManager;
      // 
      // barDockControlBottom
      // 
      barDockControlBottom.CausesValidation = false;
      resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
      barDockControlBottom.Manager = barManager;
      // 
      // barDockControlLeft
      // 
      barDockControlLeft.CausesValidation = false;
      resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
      barDockControlLeft.Manager = barManager;
      // 
      // barDockControlRight
      // 
      barDockControlRight.CausesValidation = false;
      resources.ApplyResources(barDockControlRight, "barDockControlRight");
      barDockControlRight.Manager = barManager;
      // 
      // imageCollection
      // 
      resources.ApplyResources(imageCollection, "imageCollection");
      imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection.ImageStream");
      imageCollection.Images.SetKeyName(0, "deepl_small.png");
      // 
      // btn_Ok
      // 
      resources.ApplyResources(btn_Ok, "btn_Ok");
      btn_Ok.Appearance.BackColor = Obbenix.Fa.Client.Views.Common.Style.AppColors.BrandBackground.Color;
      btn_Ok.Appearance.Font = (System.Drawing.Font)resources.GetObject("btn_Ok.Appearance.Font");
      btn_Ok.Appearance.Options.UseBackColor = true;
      btn_Ok.Appearance.Options.UseFont = true;
      btn_Ok.Name = "btn_Ok";
      // 
      // panelContent
      // 
      panelContent.Appearance.BackColor = System.Drawing.Color.White;
      panelContent.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(panelContent, "panelContent");
      panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelContent.Controls.Add(textEditIT);
      panelContent.Controls.Add(textEditFR);
      panelContent.Controls.Add(textEditDE);
      panelContent.Controls.Add(textEditEN);
      panelContent.Name = "panelContent";
      // 
      // textEditIT
      // 
      resources.ApplyResources(textEditIT, "textEditIT");
      textEditIT.MaxTextLength = 100;
      textEditIT.Name = "textEditIT";
      textEditIT.Properties.MaxLength = 100;
      // 
      // textEditFR
      // 
      resources.ApplyResources(textEditFR, "textEditFR");
      textEditFR.MaxTextLength = 100;
      textEditFR.Name = "textEditFR";
      textEditFR.Properties.MaxLength = 100;
      // 
      // textEditDE
      // 
      resources.ApplyResources(textEditDE, "textEditDE");
      textEditDE.MaxTextLength = 100;
      textEditDE.Name = "textEditDE";
      textEditDE.Properties.MaxLength = 100;
      // 
      // TranslateView
      // 
      Appearance.BackColor = System.Drawing.Color.White;
      Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(panelButtons);
      Controls.Add(panelContent);
      Controls.Add(btn_Close);
      Controls.Add(lbl_Title);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      Name = "TranslateView";
      ((System.ComponentModel.ISupportInitialize)textEditEN.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditEN).EndInit();
      ((System.ComponentModel.ISupportInitialize)panelButtons).EndInit();
      panelButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)translatePopupMenu).EndInit();
      ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
      ((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
      ((System.ComponentModel.ISupportInitialize)panelContent).EndInit();
      panelContent.ResumeLayout(false);
      panelContent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)textEditIT.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditIT).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditFR.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditFR).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditDE.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)textEditDE).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
