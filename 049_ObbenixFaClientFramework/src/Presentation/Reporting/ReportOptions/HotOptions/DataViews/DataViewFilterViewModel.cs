/*
 * Binds one data-view field's filter to the report options as a hot option. The filter parts are
 * stored under keys "dataview_<field name>_" followed by singleValue, firstValue, lastValue or
 * isEquals. Subscriptions copy each stored value into the field's FilterValue, mark the filter
 * active and refresh the subtitle. A snapshot of the last stored values lets OnClose roll the
 * field back when the editor closes without OnApply or OnRemove. The _backupValues flag keeps
 * those two methods' own option writes from overwriting the snapshot.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.DataViews
{
    public class DataViewFilterViewModel : BaseHotOptionViewModel
    {
        private const string DATAVIEW_PREFIX = "dataview";

        private readonly DataViewField _field;
        /// <summary>
        /// Snapshot of the stored filter. Incoming option values update it while _backupValues is
        /// true, apply and remove set it directly, and OnClose writes it back to the field.
        /// </summary>
        private object? _singleValue;
        private object? _fromValue;
        private object? _toValue;
        private bool _equalsValue;
        private bool _isActive;

        [Reactive] public bool IsActive { get; private set; }

        public BaseFilterValueViewModel FilterValueViewModel { get; }

        /// <summary>
        /// While true, values arriving from the options refresh the snapshot. OnApply and OnRemove
        /// clear it for the duration of their own writes.
        /// </summary>
        private bool _backupValues = true;
        /// <summary>
        /// While set, OnClose rolls the field back to the snapshot. It is set on activation and
        /// cleared by apply, remove or close.
        /// </summary>
        private bool _restoreValues = true;


        public DataViewFilterViewModel(DataViewField field, BaseReportOptionsViewModel options) : base(options)
        {
            _field = field;

            Title = _field.Title;
            Subtitle = string.Empty;

            FilterValueViewModel = this.CreateViewModel<BaseFilterValueViewModel>(() => _field.GetViewModel());

            // A stored single value replaces any range on the field, clearing both From and To.
            ReportOptions.WhenAnyValue<object>(SingleValueName)
                         .WhereNotNull()
                         .Subscribe(x =>
                                    {
                                        if (_backupValues)
                                        {
                                            _singleValue = x;
                                        }

                                        _field.FilterValue.SingleValue = x;
                                        _field.FilterValue.FromValue = null;
                                        _field.FilterValue.ToValue = null;
                                        IsActive = _isActive = true;
                                        Subtitle = GetSubtitle();
                                    })
                         .DisposeWith(Disposables);

            // A lower bound clears only the single value, so an existing upper bound is kept and
            // the two form a range.
            ReportOptions.WhenAnyValue<object>(FromValueName)
                         .WhereNotNull()
                         .Subscribe(x =>
                                    {
                                        if (_backupValues)
                                        {
                                            _fromValue = x;
                                        }

                                        _field.FilterValue.FromValue = x;
                                        _field.FilterValue.SingleValue = null;
                                        IsActive = _isActive = true;
                                        Subtitle = GetSubtitle();
                                    })
                        .DisposeWith(Disposables);

            ReportOptions.WhenAnyValue<object>(ToValueName)
                         .WhereNotNull()
                         .Subscribe(x =>
                                    {
                                        if (_backupValues)
                                        {
                                            _toValue = x;
                                        }

                                        _field.FilterValue.ToValue = x;
                                        _field.FilterValue.SingleValue = null;
                                        IsActive = _isActive = true;
                                        Subtitle = GetSubtitle();
                                    })
                         .DisposeWith(Disposables);

            // IsEqual decides whether a one-sided bound is inclusive, as GetSubtitle shows.
            ReportOptions.WhenAnyValue<bool>(IsEqualsName)
                         .WhereNotNull()
                         .Subscribe(x =>
                                    {
                                        if (_backupValues)
                                        {
                                            _equalsValue = x;
                                        }

                                        _field.FilterValue.IsEqual = x;
                                        IsActive = _isActive = true;
                                        Subtitle = GetSubtitle();
                                    })
                         .DisposeWith(Disposables);
        }

        protected override string? GetTitle()
        {
            return null;
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);

            // Each activation re-arms the rollback, so closing the editor without applying
            // restores the snapshot.
            _restoreValues = true;
        }

        /// <summary>
        /// Copies the field's current filter into the options, removing the keys of null parts. It
        /// then records the same values as the snapshot and disables the rollback, so the close
        /// that follows keeps them.
        /// </summary>
        protected override async Task OnApply()
        {
            // Stops the subscriptions from writing the snapshot while the saves below trigger
            // them. The finally block turns this back on even if saving or the base apply throws.
            _backupValues = false;

            try
            {
                var singleValue = _field.FilterValue.SingleValue;
                SaveOption(SingleValueName, singleValue);

                var fromValue = _field.FilterValue.FromValue;
                SaveOption(FromValueName, fromValue);

                var toValue = _field.FilterValue.ToValue;
                SaveOption(ToValueName, toValue);

                var equalsValue = _field.FilterValue.IsEqual;
                SaveOption(IsEqualsName, equalsValue);

                await base.OnApply();

                _singleValue = singleValue;
                _fromValue = fromValue;
                _toValue = toValue;
                _equalsValue = equalsValue;

                Subtitle = GetSubtitle();
                _restoreValues = false;
            }
            finally
            {
                _backupValues = true;
            }
        }

        /// <summary>
        /// Clears every option of this field and the field's filter. It then empties the snapshot
        /// and marks it inactive, so a later close does not bring the old filter back.
        /// </summary>
        protected override async Task OnRemove()
        {
            _backupValues = false;

            try
            {
                Deactivate();

                await base.OnRemove();

                _singleValue = null;
                _fromValue = null;
                _toValue = null;
                _equalsValue = false;
                _isActive = false;

                Subtitle = GetSubtitle();
                _restoreValues = false;
            }
            finally
            {
                _backupValues = true;
            }
        }

        protected override void OnClose()
        {
            // The rollback runs only when no apply or remove happened since activation. Each part
            // is assigned only when it differs from the snapshot.
            if (_restoreValues)
            {
                if (_field.FilterValue.SingleValue != _singleValue)
                    _field.FilterValue.SingleValue = _singleValue;

                if (_field.FilterValue.FromValue != _fromValue)
                    _field.FilterValue.FromValue = _fromValue;

                if (_field.FilterValue.ToValue != _toValue)
                    _field.FilterValue.ToValue = _toValue;

                if (_field.FilterValue.IsEqual != _equalsValue)
                    _field.FilterValue.IsEqual = _equalsValue;

                // Activate changes IsActive without touching _isActive, so an activation not
                // followed by an apply is undone here.
                if (IsActive != _isActive)
                    IsActive = _isActive;

                Subtitle = GetSubtitle();
                _restoreValues = false;
            }

            base.OnClose();
        }

        public void Activate()
        {
            IsActive = true;
        }

        public void Deactivate()
        {
            // Removes every option key that starts with the field prefix, such as
            // "dataview_Amount_" for a field named Amount. The field's filter is then reset, with
            // IsEqual set to false.
            foreach (var key in ReportOptions.ToDictionary().Keys.Where(x => x.StartsWith(GetFieldOptionPrefix() + "_")))
                ReportOptions.Options.RemoveOption(key);

            _field.FilterValue.SingleValue = null;
            _field.FilterValue.FromValue = null;
            _field.FilterValue.ToValue = null;
            _field.FilterValue.IsEqual = false;

            Subtitle = GetSubtitle();
            IsActive = false;
        }



        /// <summary>
        /// Builds a short text from the filter's shape. A single value alone, such as 5, gives "5".
        /// From 10 with To 20 gives "10 - 20". From 10 alone gives " ≥ 10" when IsEqual is true and
        /// " &gt; 10" otherwise, and To alone uses ≤ or &lt;. Any other mix, such as a single value
        /// with a bound, or nothing set, gives an empty string.
        /// </summary>
        private string GetSubtitle()
        {
            switch (_field.FilterValue)
            {
                case FilterValue f when f.SingleValue is not null && f.FromValue is null && f.ToValue is null:
                    return Format(f.SingleValue);
                
                case FilterValue f when f.SingleValue is null && f.FromValue is not null && f.ToValue is not null:
                    return $"{f.FromValue} - {f.ToValue}";
                
                case FilterValue f when f.SingleValue is null && f.FromValue is not null && f.ToValue is null:
                    return f.IsEqual
                        ? $" ≥ {f.FromValue}"
                        : $" > {f.FromValue}";
                
                case FilterValue f when f.SingleValue is null && f.FromValue is null && f.ToValue is not null:
                    return f.IsEqual
                        ? $" ≤ {f.ToValue}"
                        : $" < {f.ToValue}";
                
                default:
                    return string.Empty;
            }
        }

        private string Format(object? value)
        {
            if (value is DateTime date)
            {
                // Dates appear as day, month and four-digit year separated by dots. A null value
                // becomes an empty string.
                return date.ToString("dd.MM.yyyy");
            }

            return value?.ToString() ?? string.Empty;
        }

        private void SaveOption<T>(string optionName, T? value)
        {
            // A null part removes its key instead of storing null, so the options hold only the
            // filter parts that are set.
            if (value is null)
                RemoveOption(optionName);
            else
                ReportOptions.Options[optionName] = value;
        }

        private void RemoveOption(string optionName)
        {
            if (ReportOptions.Options.ContainsOption(optionName))
                ReportOptions.Options.RemoveOption(optionName);
        }

        private string IsEqualsName => GetFieldOptionName("isEquals");
        private string SingleValueName => GetFieldOptionName("singleValue");
        private string FromValueName=> GetFieldOptionName("firstValue");
        private string ToValueName => GetFieldOptionName("lastValue");

        /// <summary>
        /// Field Amount with "firstValue" gives "dataview_Amount_firstValue". The range bounds are
        /// stored as firstValue and lastValue.
        /// </summary>
        private string GetFieldOptionName(string propertyName) => String.Format("{0}_{1}", GetFieldOptionPrefix(), propertyName);
        private string GetFieldOptionPrefix() => string.Format("{0}_{1}", DATAVIEW_PREFIX, _field.Name);
    }
}
