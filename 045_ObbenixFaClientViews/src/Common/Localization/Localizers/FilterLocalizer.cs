/*
 * Two localizers for DevExpress filtering texts. Both read from the DevExpress_Data resources and
 * return the built-in text when no key exists. Because they share one resource set, the enum type
 * name prefix in each "<enum type name>.<id>" key keeps their entries apart.
 */
using DevExpress.Utils.Filtering.Internal;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Views.Properties;

namespace Obbenix.Fa.Client.Views.Common.Localization.Localizers
{
    public class FilteringStringIdLocalizer : FilteringLocalizer
    {
        public override string GetLocalizedString(FilteringLocalizerStringId id)
        {
            var value = DevExpress_Data.ResourceManager.GetString($"{GetEnumTypeName()}.{id}");
            return value ?? base.GetLocalizedString(id);
        }
    }

    public class FilterUIElementStringIdLocalizer : FilterUIElementLocalizer
    {
        public override string GetLocalizedString(FilterUIElementLocalizerStringId id)
        {
            var value = DevExpress_Data.ResourceManager.GetString($"{GetEnumTypeName()}.{id}");
            return value ?? base.GetLocalizedString(id);
        }
    }
}
