using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

/// <summary>
/// The base of the report option views: the view of one report options view model, which
/// activates with it (derived views bind their sections in OnWhenActivated) and hands the view
/// model's common options to the options section it holds. Abstract like the classes that close
/// it over a view model, so that the view locator registers only the concrete views.
/// </summary>
public abstract class BaseReportOptionControl<T> : XtraUserControl, IViewFor<T>, IGetCommonOptions
    where T : BaseReportOptionsViewModel
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public T? ViewModel { get; set; }

    /// <summary>The view model, under the short name the derived views bind with.</summary>
    protected T? vm => ViewModel;

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as T;
    }

    public BaseReportOptionControl()
    {
        if (this.IsInDesignMode())
            return;
        this.WhenActivated(OnWhenActivated);
    }

    protected virtual void OnWhenActivated(CompositeDisposable disposables)
    {
    }

    public CommonOption[] GetCommonOptions() => ViewModel?.CommonOptions.ToArray() ?? [];
}
