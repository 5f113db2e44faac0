using TzCommon;

namespace IxtaVik
{
    /// <summary>
    /// Numeric values match the personRoleFID codes 1 = Party, 2 = Debtor, 3 = Creditor.
    /// Declaration order does not matter because every value is explicit; PartyPerson has no
    /// localization. The other spellings of debtor (customer) and creditor (supplier, vendor) that
    /// the server code uses are the same roles and stand as aliases of these codes.
    /// </summary>
    public enum TzPersonRole
    {
        PartyPerson = 1,
        [TzLocalization(533550, "Creditor", null)]
        CreditorPerson = 3,
        [TzLocalization(533551, "Debtor", null)]
        DebtorPerson = 2,
        Admin = 4,
        BackOffice = 5,
        BOTH = 6,
        Client = 7,
        ClientType = 8,
        COMPANY = 9,
        CREDITOR = CreditorPerson,
        Creditor = CREDITOR,
        Customer = DebtorPerson,
        CUSTOMER = Customer,
        Debitor = DebtorPerson,
        DEBTOR = DebtorPerson,
        Debtor = DEBTOR,
        EmployeeFI = 14,
        Empty = 15,
        FrontOffice = 16,
        JobCustomer = DebtorPerson,
        JobSupplier = CreditorPerson,
        Journalist = 19,
        NONE = 20,
        None = NONE,
        NotDefined = 21,
        Payable = CreditorPerson,
        PERSON = 23,
        persSupplier = CreditorPerson,
        prClient = 25,
        prFund = 26,
        prNone = 27,
        ReceivablesResponsible = DebtorPerson,
        Reporter = 29,
        Supplier = CreditorPerson,
        SUPPLIER = Supplier,
        Supplyman = CreditorPerson,
        TPR_ANYPERSON = PartyPerson,
        TPR_CUSTOMER = DebtorPerson,
        TPR_SUPPLIER = CreditorPerson,
        TzPersonCustomer = DebtorPerson,
        TzPersonSupplier = CreditorPerson,
        Undefined = 37,
        UndefinedPersonRole = 38,
        UNKNOWD = 39,
        Vendor = CreditorPerson,
        VENDOR = Vendor,
        VendorType = CreditorPerson,
    };

    /// <summary>The role of the parties that a payment order type pays or collects from.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class TzPersonRoleAttribute : System.Attribute
    {
        public TzPersonRoleAttribute(TzPersonRole personRole)
        {
            PersonRole = personRole;
        }

        public TzPersonRole PersonRole { get; }
    }

    /// <summary>The person role of a report filter; Any (0, no role code) filters on none.</summary>
    public enum TzPersonRoleEnum
    {
        Any = 0,
    }

    /// <summary>
    /// The person role codes that recurrent postings are read by (personRoleFID): debtor and
    /// creditor, and the VAT unit, which is the party code, so that the three are all the codes.
    /// </summary>
    public enum PersonRole
    {
        VATUnit = TzPersonRole.PartyPerson,
        Debtor = TzPersonRole.DebtorPerson,
        Creditor = TzPersonRole.CreditorPerson,
    }
}
