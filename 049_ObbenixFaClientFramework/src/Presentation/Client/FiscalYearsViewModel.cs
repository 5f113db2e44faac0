/*
 * Navigatable fiscal-years view model whose caption is the string handed to its constructor.
 */
using Obbenix.Fa.Client.Framework.Framework.Navigations;

namespace Obbenix.Fa.Client.Framework.Presentation.Client;

public class FiscalYearsViewModel : NavigatableViewModel
{
    /// <summary>
    /// Only written in the constructor.
    /// </summary>
    private string _caption;


    public FiscalYearsViewModel(string caption)
    {
        _caption = caption;
    }

    protected override string GetCaption()
    {
        return _caption;
    }
}
