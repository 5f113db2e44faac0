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
        Admin = 4,
        BackOffice = 5,
        BOTH = 6,
        Client = 7,
        ClientType = 8,
        COMPANY = 9,
        CREDITOR = 10,
        Creditor = CREDITOR,
        Customer = 11,
        CUSTOMER = Customer,
        Debitor = 12,
        DEBTOR = 13,
        Debtor = DEBTOR,
        EmployeeFI = 14,
        Empty = 15,
        FrontOffice = 16,
        JobCustomer = 17,
        JobSupplier = 18,
        Journalist = 19,
        NONE = 20,
        None = NONE,
        NotDefined = 21,
        Payable = 22,
        PERSON = 23,
        persSupplier = 24,
        prClient = 25,
        prFund = 26,
        prNone = 27,
        ReceivablesResponsible = 28,
        Reporter = 29,
        Supplier = 30,
        SUPPLIER = Supplier,
        Supplyman = 31,
        TPR_ANYPERSON = 32,
        TPR_CUSTOMER = 33,
        TPR_SUPPLIER = 34,
        TzPersonCustomer = 35,
        TzPersonSupplier = 36,
        Undefined = 37,
        UndefinedPersonRole = 38,
        UNKNOWD = 39,
        Vendor = 40,
        VENDOR = Vendor,
        VendorType = 41,
    };
}
