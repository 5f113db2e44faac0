/*
 * Holds thirteen nullable, change-notifying text properties that serve as titles for reminder
 * report columns, from InvoiceNum through ReminderFee. Each one starts as an empty string, and
 * Clear resets all of them to empty again.
 */
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

public class ReminderTitlesViewModel : ViewModelBase
{
    #region Properties
    [Reactive] public string? InvoiceNum { get; set; }

    [Reactive] public string? InvoiceFreeNum { get; set; }
    
    [Reactive] public string? InvoiceDate { get; set; }
    
    [Reactive] public string? DueDate { get; set; }

    [Reactive] public string? Text { get; set; }

    [Reactive] public string? Currency { get; set; }

    [Reactive] public string? TotalAmount { get; set; }

    [Reactive] public string? Balance { get; set; }

    [Reactive] public string? CurrentReminderLevel { get; set; }

    [Reactive] public string? CustomerNum { get; set; }

    [Reactive] public string? TotalLine { get; set; }

    [Reactive] public string? PaymentConsUntil { get; set; }

    [Reactive] public string? ReminderFee { get; set; }
    #endregion
    #region Constructors

    public ReminderTitlesViewModel()
    {
        InvoiceNum = string.Empty;
        InvoiceFreeNum = string.Empty;
        InvoiceDate = string.Empty;
        DueDate = string.Empty;
        Text = string.Empty;
        Currency = string.Empty;
        TotalAmount = string.Empty;
        Balance = string.Empty;
        CurrentReminderLevel = string.Empty;
        CustomerNum = string.Empty;
        TotalLine = string.Empty;
        PaymentConsUntil = string.Empty;
        ReminderFee = string.Empty;
        // Clear repeats the assignments just made, so after construction every one of the thirteen
        // properties holds an empty string.
        Clear();
    }
    #endregion
    #region Methods

    /// <summary>
    /// Any new title property has to be added here as well as in the constructor, or it will keep
    /// its old value after a reset.
    /// </summary>
    public void Clear()
    {
        InvoiceNum = string.Empty;
        InvoiceFreeNum = string.Empty;
        InvoiceDate = string.Empty;
        DueDate = string.Empty;
        Text = string.Empty;
        Currency = string.Empty;
        TotalAmount = string.Empty;
        Balance = string.Empty;
        CurrentReminderLevel = string.Empty;
        CustomerNum = string.Empty;
        TotalLine = string.Empty;
        PaymentConsUntil = string.Empty;
        ReminderFee = string.Empty;
    }
    #endregion
}
