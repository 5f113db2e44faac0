namespace IxtaVik
{
    /// <summary>Values the server shares with its clients.</summary>
    public static class ObbenixInterfaces
    {
        /// <summary>The ID of a row that is not stored yet (a new entry), as the Integer1m fields hold it.</summary>
        public const int cTzRowIDnoEntry = -1;
    }

    /// <summary>A range of values from Minimum to Maximum, both included.</summary>
    public class Range<T>
    {
        public T Minimum { get; set; }
        public T Maximum { get; set; }
    }

    /// <summary>The speciality of a transaction (its FIndustrySpeciality); 0 is none.</summary>
    public enum TzIndustrySpecialty
    {
        IndustrySpecific = 1,
        NationalSpecific = 2,
    }

    /// <summary>The kinds of chart-of-accounts tree items as the server's tree code names them (members of TzTreeItemType).</summary>
    public enum TzCOATreeViewItemType
    {
        eGrouping = TzTreeItemType.AccountGroup,
    }

    /// <summary>The type of a chart-of-accounts tree item as its "type" field holds it (TzTreeItemType).</summary>
    public enum TzCOATreeViewType
    {
        Account = TzTreeItemType.Account,
    }
}
