/*
 * Gives the list-based editor base class the login control and bitmap icon for this provider item;
 * the base class, typed by proxy settings and provider item, supplies the rest.
 */
using IxtaVik;

namespace TelbeNix
{
  public class MFilesDMSEditorProviderItem : BaseListDMSEditorProviderItem<MFilesProxySettings, MFilesDMSProviderItem>
  {
    public MFilesDMSEditorProviderItem(IQueryManager queryManager, MFilesDMSProviderItem providerItem)
      : base(queryManager, providerItem) { }

    protected override DMSBaseListLoginControl GetLoginControl(IQueryManager queryManager, DMSProfileSettings settings)
    {
      return new MFilesLoginControl(queryManager, settings);
    }

    protected override System.Drawing.Bitmap OnGetImage()
    {
      return Properties.Resources.MFiles.ToBitmap();
    }
  }
}
