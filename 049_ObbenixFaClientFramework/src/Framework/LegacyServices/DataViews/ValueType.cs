/*
 * Maps each kind of field value to a factory that builds the filter view model for a given
 * DataViewField. Inside this namespace the name ValueType refers to this class and not to
 * System.ValueType.
 */
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public class ValueType {
    /// <summary>
    /// Set only by the private constructor, so the static properties below are the only value
    /// kinds.
    /// </summary>
    Func<DataViewField, BaseFilterValueViewModel> _viewModelFactory;

    private ValueType(Func<DataViewField, BaseFilterValueViewModel> viewModelFactory) {
        _viewModelFactory = viewModelFactory;
    }

    /// <summary>
    /// Builds a new view model bound to the given field each time it is called.
    /// </summary>
    public BaseFilterValueViewModel GetViewModel(DataViewField field) => _viewModelFactory(field);

    /// <summary>
    /// TextValue, StringValue, DateValue and VatValue all create a StringFilterValueViewModel, so
    /// dates and VAT codes are filtered as text.
    /// </summary>
    public static ValueType TextValue { get; } = new(field => new StringFilterValueViewModel(field));
    public static ValueType StringValue { get; } = new(field => new StringFilterValueViewModel(field));
    public static ValueType IntegerValue { get; } = new(field => new IntegerFilterValueViewModel(field));
    public static ValueType DateValue { get; } = new(field => new StringFilterValueViewModel(field));
    public static ValueType AmountValue { get; } = new(field => new AmountFilterValueViewModel(field));
    public static ValueType BooleanValue { get; } = new(field => new BoolFilterValueViewModel(field));
    public static ValueType AccountValue { get; } = new(field => new AccountFilterValueViewModel(field));
    /// <summary>
    /// The only factory here whose type name ends in FilterValueModel instead of
    /// FilterValueViewModel.
    /// </summary>
    public static ValueType CostCenterValue { get; } = new(field => new CostCenterFilterValueModel(field));
    public static ValueType VatValue { get; } = new(field => new StringFilterValueViewModel(field));
}
