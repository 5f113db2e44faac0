/*
 * Holds four nullable, change-notifying reminder texts: header, body, footer and salutation. All
 * of them start empty, and Clear resets them to empty again.
 */
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

public class ReminderTextsViewModel : ViewModelBase
{
    #region Properties

    [Reactive] public string? Header { get; set; }

    [Reactive] public string? Body { get; set; }

    [Reactive] public string? Footer { get; set; }
    
    [Reactive] public string? Salutation { get; set; }
    
    #endregion
    #region Constructors

    public ReminderTextsViewModel()
    {
        Header = string.Empty;
        Body = string.Empty;
        Footer = string.Empty;
        Salutation = string.Empty;
        Clear();
    }
    #endregion
    #region Methods

    /// <summary>
    /// Sets empty strings rather than null, so bound fields show blank text after a reset.
    /// </summary>
    public void Clear()
    {
        Header = string.Empty;
        Body = string.Empty;
        Footer = string.Empty;
        Salutation = string.Empty;
    }
    #endregion
}
