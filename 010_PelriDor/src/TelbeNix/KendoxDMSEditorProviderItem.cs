/*
 * Editor provider item for Kendox profiles. It fills the list-based editor base by building a
 * KendoxLoginControl from the same query manager and settings, and it returns the kendox bitmap
 * from resources as its image.
 */
using TelbeNix.Properties;
using IxtaVik;

namespace TelbeNix
{
    public class KendoxDMSEditorProviderItem : BaseListDMSEditorProviderItem<KendoxFilesProxySettings, KendoxDMSProviderItem>
    {
        public KendoxDMSEditorProviderItem(IQueryManager queryManager, KendoxDMSProviderItem providerItem) : base(queryManager, providerItem)
        {
        }

        protected override DMSBaseListLoginControl GetLoginControl(IQueryManager queryManager, DMSProfileSettings settings)
        {
            return new KendoxLoginControl(queryManager, settings);
        }

        protected override System.Drawing.Bitmap OnGetImage()
        {
            return Resources.kendox;
        }
    }
}
