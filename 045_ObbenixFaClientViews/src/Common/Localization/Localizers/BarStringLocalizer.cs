/*
 * Supplies DevExpress bar texts from DevExpress_XtraBars resources keyed "<enum type name>.<id>",
 * falling back to the built-in text when a key is missing.
 */
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Views.Properties;

namespace Obbenix.Fa.Client.Views.Common.Localization.Localizers
{
    public class BarStringLocalizer : BarLocalizer
    {
        public override string GetLocalizedString(BarString id)
        {
            var value = DevExpress_XtraBars.ResourceManager.GetString($"{GetEnumTypeName()}.{id}");
            return value ?? base.GetLocalizedString(id);
        }
    }
}
