/*
 * Range filter for amount fields; it uses RangeFilterValueViewModel's operations and value mapping
 * unchanged.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public class AmountFilterValueViewModel : RangeFilterValueViewModel
{
    public AmountFilterValueViewModel(DataViewField field)
        : base(field)
    {
    }
}
