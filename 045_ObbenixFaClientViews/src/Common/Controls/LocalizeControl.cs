/*
 * Shows one text in four multiline editors for En, De, Fr and It, with a source-language choice
 * and a translate command, inside a navigation frame that holds a main page and a DeepL settings
 * page. All wiring happens on activation: ReactiveUI bindings for the description, source
 * language, key and commands; WinForms data bindings from each editor to the matching
 * LocalizedString property; and optional validation. The DeepL service's ErrorMessage drives
 * navigation, and clearing it brings the user back to the main page.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public partial class LocalizeControl : XtraUserControl, IViewFor<LocalizeViewModelWithUniqueness> {
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public LocalizeViewModelWithUniqueness? ViewModel {
        // The value is stored in the explicit IViewFor property, so a view model of any other type
        // reads back as null.
        get => ((IViewFor) this).ViewModel as LocalizeViewModelWithUniqueness;
        set => ((IViewFor) this).ViewModel = value;
    }
    object? IViewFor.ViewModel { get; set; }
    public LocalizeControl() {
        InitializeComponent();
        // Skipped in the designer, where no view model exists.
        if (this.IsInDesignMode())
            return;
        this.WhenActivated(OnWhenActivated, null);
    }
    protected void OnWhenActivated(CompositeDisposable disposables) {
        // Without a view model at activation, nothing is bound.
        if (ViewModel == null)
            return;
        this.ApplyResources(ViewModel);
        // Clearing the error makes the ErrorMessage subscription below return to the main page.
        this.btnSaveDeepLSettings.Click += (s,e) => ViewModel.DeepLService.ErrorMessage = string.Empty;
        this.Bind(ViewModel, x => x.Description, x => x.lbl_Description.Text)
            .DisposeWith(disposables);
        this.Bind(ViewModel, x => x.SourceLanguage, x => x.radioGroupLanguages.EditValue)
            .DisposeWith(disposables);
        this.Bind(ViewModel, x => x.DeepLService.AuthKey, x => x.editDeepLAuthKey.Text)
            .DisposeWith(disposables);
        this.BindTextEdit(editEn, x => x.En, x => x.ValidationEn, disposables);
        this.BindTextEdit(editDe, x => x.De, x => x.ValidationDe, disposables);
        this.BindTextEdit(editFr, x => x.Fr, x => x.ValidationFr, disposables);
        this.BindTextEdit(editIt, x => x.It, x => x.ValidationIt, disposables);
        this.BindCommand(ViewModel, x => x.CloseCommand, x => x.btn_Close)
            .DisposeWith(disposables);
        this.BindCommand(ViewModel, x => x.OkCommand, x => x.btnExpandedOK)
            .DisposeWith(disposables);
        this.BindCommand(ViewModel, x => x.DeepLService.TranslateCommand, x => x.btnAutoTranslate)
            .DisposeWith(disposables);
        editDeepLAuthKey.BindValidation(ViewModel.DeeplValidation, disposables);
        // Runs on the UI thread because it changes pages and focus. A non-empty error shows the
        // settings page with the key editor focused. An empty one leaves the settings page and
        // focuses editDe.
        ViewModel.DeepLService.WhenAnyValue(x => x.ErrorMessage)
            .ObserveOn(ReactiveUI.RxApp.MainThreadScheduler)
            .Subscribe((err) => {
                if (string.IsNullOrEmpty(err)) {
                    if (navigationFrame.SelectedPage == pageDeepLSettings)
                        navigationFrame.SelectedPage = pageMain;
                    editDe.Focus();
                }
                else {
                    navigationFrame.SelectedPage = pageDeepLSettings;
                    editDeepLAuthKey.Focus();
                }
            }).DisposeWith(disposables);
    }
    private void BindTextEdit(LabelMemoEdit edit, Expression<Func<LocalizedString, string>> vmProperty, Expression<Func<LocalizeViewModel, ValidationViewModel>> validationProperty, CompositeDisposable disposables) {
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
        edit.Properties.MaxLength = ViewModel.MaxTextLength;
        edit.EditHeight = 72;
        // Only the member name is used, so vmProperty must be a direct property access such as x
        // => x.En. That name becomes the data member bound on ViewModel.LocalizedString.
        var memberProprty = vmProperty.Body as MemberExpression;
        var memberName = memberProprty.Member.Name;
        var textBinding = edit.DataBindings.Add("Text", ViewModel.LocalizedString, memberName, true, DataSourceUpdateMode.OnPropertyChanged);
        // Removing the binding on deactivation lets the next activation add Text again, since
        // WinForms rejects two bindings to one property.
        Disposable.Create(() => {
                if (textBinding.IsBinding)
                    edit.DataBindings.Remove(textBinding);
            })
            .DisposeWith(disposables);
        // The validation expression is compiled and read only when validation is enabled. A null
        // result leaves the editor unvalidated.
        if(ViewModel.WithValidation) {
            ValidationViewModel? Validation = validationProperty.Compile()(ViewModel);
            if(Validation != null)    
              edit.BindValidation(Validation, disposables);
        }

    }
}
