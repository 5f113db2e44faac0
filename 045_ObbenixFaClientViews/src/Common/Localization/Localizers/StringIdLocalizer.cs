/*
 * Supplies DevExpress editor texts from DevExpress_XtraEditors resources under "<enum type
 * name>.<id>" keys; a missing key yields the built-in DevExpress text instead.
 */
using DevExpress.XtraEditors.Controls;

using Obbenix.Fa.Client.Views.Properties;

namespace Obbenix.Fa.Client.Views.Common.Localization.Localizers
{
    public class StringIdLocalizer : Localizer
    {
        public override string GetLocalizedString(StringId id)
        {
            var value = DevExpress_XtraEditors.ResourceManager.GetString($"{GetEnumTypeName()}.{id}");
            if (value == null) {
                value = base.GetLocalizedString(id);
            }

            return value;
        }
    }
}
