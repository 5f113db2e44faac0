/*
 * Declares three enums for tree views, tree item kinds and item states, with TzLocalization
 * captions on seven item kinds; none of them is tied to a table.
 */
using IxtaVik;

namespace IxtaVik
{
    /// <summary>
    /// Its single member Report (0) is a different value and type from TzTreeItemType.Report (47).
    /// </summary>
    public enum TzTreeViewType 
    { 
        Report 
    }
    /// <summary>
    /// None is 0 and the seven localized kinds take 1 to 7 in declaration order, then explicit 8 to
    /// 60; account and group are lower-case aliases of Account (1) and Group (31).
    /// </summary>
    public enum TzTreeItemType 
    {
        None,
        [TzLocalization(22001, "Account")]      Account,
        [TzLocalization(22003, "Account Group")]      AccountGroup,
        [TzLocalization(22005, "Counter")]      Counter,
        [TzLocalization(22006, "Mirror Account")]      AccountMirror,
        [TzLocalization(22002, "Account Copy")]      AccountCopy,
        [TzLocalization(22007, "Result")]      Result,
        [TzLocalization(22004, "Commentary Line")]      Comment,
        AccAreaConsolidation = 8,
        account = Account,
        AccountDetailed = 9,
        AccountGroupDetailed = 10,
        accountItem = 11,
        AccountTitle = 12,
        Balance = 13,
        Block = 14,
        BwaPosition = 15,
        Chart = 16,
        Cluster = 17,
        Compare = 18,
        CompareLink = 19,
        CostCenter = 20,
        counterItem = 21,
        counterRestItem = 22,
        countersItem = 23,
        Division = 24,
        Document = 25,
        Element = 26,
        ElementCompare = 27,
        ExternalConsolidation = 28,
        FiscalYearConsolidation = 29,
        Form = 30,
        Group = 31,
        group = Group,
        groupItem = 32,
        Header = 33,
        headerItem = 34,
        HighLightedItem = 35,
        IdentifiedAccount = 36,
        IdentifiedAccountTitle = 37,
        IntraSubsidiaryConsolidation = 38,
        MasterAccount = 39,
        Nominal = 40,
        ObbenixVariable = 41,
        Position = 42,
        PositionOPOS = 43,
        ProfitCenter = 44,
        Reference = 45,
        ReferencePerson = 46,
        Report = 47,
        resultItem = 48,
        resultRestItem = 49,
        Rubrik = 50,
        SortedItems = 51,
        Spacer = 52,
        SubGroup = 53,
        Submission = 54,
        SubsidiaryAccount = 55,
        Summary = 56,
        TotAcc1 = 57,
        TotAcc2 = 58,
        Total = 59,
        Website = 60,
    }
    /// <summary>
    /// None is 2, not 0, so an unset TzTreeItemState defaults to Sub.
    /// </summary>
    public enum TzTreeItemState 
    { 
        Sub, 
        Add, 
        None, 
        AddFull = 3,
        SubtractFull = 4,
    }
}
