using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats;

/// <summary>
/// VAT module: it opens on the VAT review frame, whose first page is the VAT control.
/// </summary>
public class VatViewModel : ModuleViewModel
{
    public override string ModuleName => VatLocalization.VatControl_Vat;

    protected override NavigatedViewModel[] CreateInitialViewModels()
    {
        return
        [
            this.CreateViewModel<VatControlNavigationFrameViewModel>(true),
        ];
    }

    protected override string GetCaption()
    {
        return VatLocalization.VatControl_Overview;
    }
}
