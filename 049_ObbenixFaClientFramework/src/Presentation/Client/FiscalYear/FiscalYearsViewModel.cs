/*
 * Plain view model for fiscal years whose constructor does no setup.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Client.FiscalYear;

public class FiscalYearsViewModel : ViewModel
{
    public FiscalYearsViewModel()
    {
            
    }
}
