/*
 * Docuware editor item: supplies a DocuwareLoginControl as its login control and the docuware1
 * resource as its image, with all other behaviour coming from BaseListDMSEditorProviderItem.
 */
using System.Windows.Forms;
using RenvaVex;
using TelbeNix;
using TelbeNix.DMS;
using IxtaVik;

namespace TelbeNix
{
    public class DocuwareDMSEditorProviderItem : BaseListDMSEditorProviderItem<DocuwareFilesProxySettings, DocuwareDMSProviderItem>
    {
        public DocuwareDMSEditorProviderItem(IQueryManager queryManager, DocuwareDMSProviderItem providerItem) : base(queryManager, providerItem)
        {
        }

        protected override DMSBaseListLoginControl GetLoginControl(IQueryManager queryManager, DMSProfileSettings settings)
        {
            return new DocuwareLoginControl(queryManager, settings);
        }

        protected override System.Drawing.Bitmap OnGetImage()
        {
            return TelbeNix.Properties.Resources.docuware1;
        }

    }
}
