namespace IxtaVik
{
    /// <summary>A detached row of the RecurrentPosting table; LinkTag is handed on to the posting made from it.</summary>
    public class TzRecurrentPostingDataRow : TzDataRow
    {
        public TzRecurrentPostingDataRow() : base(TzTable.RecurrentPosting) { }

        public object LinkTag { get; set; }
    }

    /// <summary>A detached row of the RecurrentTransaction table.</summary>
    public class TzRecurrentTransactionDataRow : TzDataRow
    {
        public TzRecurrentTransactionDataRow() : base(TzTable.RecurrentTransaction) { }
    }
}
