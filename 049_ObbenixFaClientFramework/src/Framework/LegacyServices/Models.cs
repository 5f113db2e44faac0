/*
 * Immutable records carry payment run, project and VAT data; records give them value equality, and
 * Project extends CostCenter with dates and an inactive flag.
 */
#nullable disable
// ReSharper disable CheckNamespace
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public record PaymentRun(
  Guid Id,
  int DocumentNumber,
  DateTime DocumentDate,
  DateTime ValueDate,
  string Text,
  string AccountCode,
  decimal Amount,
  decimal ForeignCurrencyAmount,
  string CurrencyCode,
  bool IsKeyCurrency,
  decimal ExchangeRate,
  bool IsConfirmed,
  bool IsSent,
  bool IsInstant,
  int InvoicesNumber,
  DateTime? SendDate,
  string FreePartyNum)
{
  /// <summary>
  /// Each read builds a new instance, so both dates are the current day at access time and the text
  /// is the localized all-items label.
  /// </summary>
  public static PaymentRun NONE => new PaymentRun(
    Guid.Empty,
    0,
    DateTime.Today,
    DateTime.Today,
    Presentation.Reporting.Localization.ReportingLocalization.PaymentRun_All_items,
    string.Empty,
    decimal.Zero,
    decimal.Zero,
    string.Empty,
    false,
    decimal.Zero,
    false,
    false,
    false,
    0,
    null,
    string.Empty);
  }

public record Project(int Id, string Code, string Name, string Comment, DateTime StartDate, DateTime EndDate, bool IsInactive)
  : CostCenter(Id, Code, Name, Comment, false)
{
  /// <summary>
  /// Gets the text to display for the project.
  /// </summary>
  public string DisplayText
  {
    get
    {
      // An Id of -1 shows only the name; otherwise Code "P1" and Name "Alpha" give "P1 - Alpha".
      if (Id != -1)
      {
        return Code + " - " + Name;
      }
      return Name;
    }
  }
}

public record Vat(int Id, string Code, string Name, decimal Rate, decimal Quote);
