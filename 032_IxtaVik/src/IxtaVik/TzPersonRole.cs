using TzCommon;

namespace IxtaVik
{
    /// <summary>
    /// Numeric values match the personRoleFID codes 1 = Party, 2 = Debtor, 3 = Creditor.
    /// Declaration order does not matter because every value is explicit; PartyPerson has no
    /// localization.
    /// </summary>
    public enum TzPersonRole
    {
        PartyPerson = 1,
        [TzLocalization(533550, "Creditor", null)]
        CreditorPerson = 3,
        [TzLocalization(533551, "Debtor", null)]
        DebtorPerson = 2,
    };
}
