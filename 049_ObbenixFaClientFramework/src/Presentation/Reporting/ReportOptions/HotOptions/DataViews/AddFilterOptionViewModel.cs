/*
 * Pill for adding a data-view filter: it mirrors the collection's AvailableFilters sorted by title
 * and shows a fixed localized title with no subtitle. The sorted list is rebuilt each time the
 * collection assigns a new AvailableFilters value.
 */
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.DataViews;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.DataViews;

public class AddFilterOptionViewModel : BaseHotOptionViewModel
{
    //---------------------------------------------------------------------
    private readonly ObservableAsPropertyHelper<IReadOnlyList<DataViewFilterViewModel>> _availableFilters;
    public IReadOnlyList<DataViewFilterViewModel> AvailableFilters => _availableFilters.Value;

    /// <summary>
    /// False for this pill regardless of the Subtitle value.
    /// </summary>
    public override bool HasSubtitle => false;

    //---------------------------------------------------------------------
    public AddFilterOptionViewModel(Base.BaseReportOptionsViewModel options, HotOptionsCollectionViewModel optionsCollection)
        : base(options)
    {
        // Each new list is copied, sorted by Title and wrapped read-only; the helper is disposed
        // together with this view model.
        _availableFilters = optionsCollection
            .WhenAnyValue(x => x.AvailableFilters)
            .Select(x => x.OrderBy(a => a.Title).ToList().AsReadOnly())
            .ToProperty(this, x => x.AvailableFilters)
            .DisposeWith(Disposables);

        Title = Localization.ReportingLocalization.Add_Filter;
        // Replaces the base placeholder subtitle with an empty string.
        Subtitle = string.Empty;
    }

    protected override string GetTitle() => Localization.ReportingLocalization.Add_Filter;
}
