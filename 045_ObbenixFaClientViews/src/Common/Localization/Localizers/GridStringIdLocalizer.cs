/*
 * Supplies DevExpress grid texts from DevExpress_XtraGrid resources under "<enum type name>.<id>"
 * keys, returning the built-in text for any missing key.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Localization;
using Obbenix.Fa.Client.Views.Properties;

namespace Obbenix.Fa.Client.Views.Common.Localization.Localizers
{
    public class GridStringIdLocalizer : GridLocalizer
    {
        public override string GetLocalizedString(GridStringId id)
        {
            var value = DevExpress_XtraGrid.ResourceManager.GetString($"{GetEnumTypeName()}.{id}");
            return value == null ? base.GetLocalizedString(id) : value;
        }
    }
}
