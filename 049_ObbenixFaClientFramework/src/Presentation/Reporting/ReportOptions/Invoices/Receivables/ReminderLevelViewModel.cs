/*
 * Wraps a single reminder level number in a view model, fixed at construction and exposed
 * read-only.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

public class ReminderLevelViewModel : ViewModelBase
{
    #region Properties

    public int Level { get; }

    #endregion
    #region Constructors

    public ReminderLevelViewModel(int level)
    {
        Level = level;
    }
    #endregion
}
