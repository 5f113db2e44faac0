/*
 * A DevExpress user control for editing a report job's title, subtitle, description and category,
 * bound through ReactiveUI to ReportJobPropertiesViewModel. Outside design mode, the constructor
 * registers the activation handler and hooks the global skin event so colors follow the current
 * palette. Dispose in the designer part removes that hook. On each activation, the field prompts
 * are set, and once the view model is initialized the fields are bound with disposables that end
 * on deactivation.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Models.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Reporting.ReportJob;

public partial class ReportJobPropertiesView : XtraUserControl, IViewFor<ReportJobPropertiesViewModel>
{
    #region Constructors

    public ReportJobPropertiesView()
    {
        InitializeComponent();
        if (this.IsInDesignMode())
        {
            return;
        }

        // ReactiveUI calls OnWhenActivated on every activation and disposes the passed
        // CompositeDisposable on deactivation, so bindings made there do not pile up.
        this.WhenActivated(OnWhenActivated);
        // UserLookAndFeel.Default is static, so this handler would keep the control alive; Dispose
        // in the designer part unsubscribes it.
        UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
        // StyleChanged fires only on later skin changes, so the current colors are applied once
        // here.
        SetSkinColors();
    }

    #endregion

    #region Properties

    #region IViewFor Implementation

    [Browsable(false)][EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ReportJobPropertiesViewModel ViewModel { get; set; }

    object IViewFor.ViewModel
    {
        get => ViewModel;
        // The as cast turns a view model of any other type into null instead of throwing.
        set => ViewModel = value as ReportJobPropertiesViewModel;
    }

    #endregion IViewFor Implementation

    #endregion Properties

    #region "Event-Handlers"

    private void OnPaletteChanged(object sender, EventArgs e)
    {
        SetSkinColors();
    }

    private void SetSkinColors()
    {
        // The control, the scroll area and the section header get one shared background so they
        // match the active skin.
        var backColor = AppColors.NeutralBackground1.Color;

        BackColor = backColor;
        xtraScrollableControl.BackColor = backColor;

        sectionControlEditReport.Appearance.BackColor = backColor;
        sectionControlEditReport.Appearance.ForeColor = AppColors.NeutralForeground1.Color;
        // DevExpress ignores Appearance colors unless the matching Use options are true.
        sectionControlEditReport.Appearance.Options.UseBackColor = true;
        sectionControlEditReport.Appearance.Options.UseForeColor = true;
    }

    #endregion

    #region Methods

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation fails if no view model was assigned before the view was shown.
        ArgumentNullException.ThrowIfNull(ViewModel);

        Common.Helpers.ControlHelper.ApplyResources(this, ViewModel, _ =>
        {
            // Each field's empty-text prompt takes its title.
            editTitle.NullValuePrompt = editTitle.Title;
            editSubtitle.NullValuePrompt = editSubtitle.Title;
            editDescription.NullValuePrompt = editDescription.Title;
        });

        ControlHelper.SubscribeToInitialize(ViewModel, this, null, 0, -1, () =>
        {
            // Title is the only field marked as required here.
            editTitle.Required = true;

            editTitle.BindStringSanitized(ViewModel.Title, disposables);

            editSubtitle.BindStringSanitized(ViewModel.SubTitle, disposables);

            editDescription.BindStringSanitized(ViewModel.Description, disposables);

            cb_Category.BindStringSanitized(ViewModel.Category, disposables);

            // Categories fills the category list, and CategoryInfo stays in sync in both
            // directions with the selected category.
            this.Bind(ViewModel, x => x.Categories, x => x.cb_Category.DataSource).DisposeWith(disposables);

            this.Bind(ViewModel, x => x.CategoryInfo, x => x.cb_Category.Category).DisposeWith(disposables);

            //BeginInvoke: To be sure that the code is executed on every GUI environment
            BeginInvoke(() => editTitle.Focus());
        });
    }

    #endregion Methods
}
