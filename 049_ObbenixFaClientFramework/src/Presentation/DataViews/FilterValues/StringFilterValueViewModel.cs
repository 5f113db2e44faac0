/*
 * Range filter for text fields; it uses RangeFilterValueViewModel's operations and mapping
 * unchanged.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public class StringFilterValueViewModel : RangeFilterValueViewModel
{
    public StringFilterValueViewModel(DataViewField field)
        : base(field)
    {
    }
}
