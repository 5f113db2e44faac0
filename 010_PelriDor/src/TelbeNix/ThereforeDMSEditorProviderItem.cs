/*
 * Supplies, through two overrides of the base list editor, the login control built from the query
 * manager and profile settings, and the bitmap resource used as this provider's image.
 */
using PelriDor;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace TelbeNix;

public class ThereforeDMSEditorProviderItem : BaseListDMSEditorProviderItem<ThereforeProxySettings, ThereforeDMSProviderItem>
{
	public ThereforeDMSEditorProviderItem(IQueryManager queryManager, ThereforeDMSProviderItem providerItem) : base(queryManager, providerItem)
	{
	}
	protected override DMSBaseListLoginControl GetLoginControl(IQueryManager queryManager, DMSProfileSettings settings)
	{
		return new ThereforeLoginControl(queryManager, settings);
	}
	protected override Bitmap OnGetImage()
	{
		return Properties.Resources.therefore_32;
	}
}
