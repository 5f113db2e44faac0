/*
 * Adds a CSS-style class name for a VAT report tile's top panel, chosen from the IsLocked and
 * IsCustom flags of the view model it is built from.
 */
using System.Reactive.Linq;
using Utils = Obbenix.Fa.Client.Framework.Utils;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;
using Obbenix.Fa.Client.Framework.Contracts;
using Obbenix.Fa.Client.Framework.Framework.Events;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Infrastructure;
using Obbenix.Fa.Client.Services.FaClientRestService;
using Obbenix.Fa.Client.Uow;
using Obbenix.Fa.Client.Utils;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Common;
using System.Reactive.Disposables;
using ReactiveUI;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.Headers.Handlers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obbenix.Fa.Shared.Dto;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

namespace Obbenix.Fa.Client.Views.Vats.Controls
{
    public class VatReportTileItem : VatReportTileItemViewModel
    {
        public VatReportTileItem(VatReportTileItemViewModel viewModel) : base(viewModel)
        {
        }

        /// <summary>
        /// Locked and custom gives "top-panel-custom", locked alone gives "top-panel-locked", and
        /// an unlocked tile always gives "top-panel-unlocked" whatever IsCustom says. The value is
        /// recomputed on each read.
        /// </summary>
        public string TopPanelStyle
        {
            get
            {
                if (IsLocked)
                {
                    if (IsCustom)
                        return "top-panel-custom";

                    return "top-panel-locked";
                }
                else
                {
                    return "top-panel-unlocked";
                }
            }
        }
    }
}
