/*
 * Overrides only the print preview's empty-document message with the ReportingLocalization text.
 * Every other PreviewStringId keeps its DevExpress default, so further overrides need their own
 * checks before the base call.
 */
using DevExpress.XtraPrinting.Localization;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Common.Localization.Localizers
{
    /// <summary>
    /// Localizer für Printing-Control-Texte (DevExpress.XtraPrinting.Localization.PreviewStringId).
    /// </summary>
    internal class PreviewStringIdLocalizer : PreviewLocalizer
    {
        public override string GetLocalizedString(PreviewStringId id)
        {
            if (id == PreviewStringId.Msg_EmptyDocument)
            {
                return ReportingLocalization.PreviewStringId_Msg_EmptyDocument;
            }

            return base.GetLocalizedString(id);
        }
    }
}
