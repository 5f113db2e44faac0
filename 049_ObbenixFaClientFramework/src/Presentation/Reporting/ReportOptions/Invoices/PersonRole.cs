/*
 * Provides the debtor and creditor roles as instances whose ids equal the public constants
 * DebtorId (2) and CreditorId (3), so callers can compare Id against those constants.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;

public class PersonRole
{
    private const int PartyId = 1;
    public const int DebtorId = 2;
    public const int CreditorId = 3;

    private PersonRole(int id, string name)
    {
        Id = id;
        Name = name;
    }

    public int Id { get; }
    public string Name { get; }

    /// <summary>
    /// The localized text is read once, when the static members are initialized, and Name returns
    /// that same text afterwards.
    /// </summary>
    public static PersonRole Debtor { get; } = new(DebtorId, ReportingLocalization.PersonRole_Debtor);

    public static PersonRole Creditor { get; } = new(CreditorId, ReportingLocalization.PersonRole_Creditor);
}
