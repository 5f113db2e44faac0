using System;

namespace IxtaVik
{
    /// <summary>A record of the Posting table.</summary>
    public class TzPostingDataRow : TzDataRow
    {
        public TzPostingDataRow() : base(TzTable.Posting) { }

        /// <summary>Books the posting on the account (none, -1, for null); with setVAT it takes the account's VAT code too.</summary>
        public void SetAccount(TzAccountDataRow account, bool setVAT)
        {
            this[TzPostingFilter.accountFID].Value = account == null ? -1 : account[TzAccountFilter.accountID].IntValue;
            if (setVAT && account != null)
                this[TzPostingFilter.vatFID].Value = account[TzAccountFilter.vatFID].IntValue;
        }
    }

    /// <summary>A record of the Report table (a report with its saved filter).</summary>
    public class TzReportDataRow : TzDataRow
    {
        public TzReportDataRow() : base(TzTable.Report) { }
    }

    /// <summary>A record of the Account table.</summary>
    public class TzAccountDataRow : TzDataRow
    {
        public TzAccountDataRow() : base(TzTable.Account) { }

        /// <summary>A row of the table holding the values of the given row.</summary>
        public TzAccountDataRow(System.Data.DataRow row) : this() { Import(row, false); }
    }

    /// <summary>A record of the Client table.</summary>
    public class TzClientDataRow : TzDataRow
    {
        public TzClientDataRow() : base(TzTable.Client) { }
    }

    /// <summary>A record of the FiscalYear table.</summary>
    public class TzFiscalYearDataRow : TzDataRow
    {
        public TzFiscalYearDataRow() : base(TzTable.FiscalYear) { }

        /// <summary>A copy of a fiscal year row that a query brought.</summary>
        public TzFiscalYearDataRow(System.Data.DataRow row) : base(row) { }
    }

    /// <summary>A record of the FRTreeView table (an item of a financial report tree).</summary>
    /// <remarks>As a tree node it sums the amounts of its items into its own.</remarks>
    public class TzFRTreeViewDataRow : TzDataRow, ITzDBTreeNode
    {
        public TzFRTreeViewDataRow() : base(TzTable.FRTreeView) { }

        public int ItemID
        {
            get => this[TzFRTreeViewFilter.frTreeViewID].IntValue;
            set => this[TzFRTreeViewFilter.frTreeViewID].Value = value;
        }

        public int ParentItemFID
        {
            get => this[TzFRTreeViewFilter.ParentItemID].IntValue;
            set => this[TzFRTreeViewFilter.ParentItemID].Value = value;
        }

        public int ItemOrder
        {
            get => this[TzFRTreeViewFilter.ItemOrder].IntValue;
            set => this[TzFRTreeViewFilter.ItemOrder].Value = value;
        }

        public TzDataRow GetDataRow() => new TzFRTreeViewDataRow();

        public Enum[] GetSummaryFields() => new Enum[] { TzFRTreeViewFrnFilter.Amount };

        public void AddSummary(Enum field, object value)
        {
            if (value == null || value is DBNull)
                return;
            this[field].Value = this[field].DecimalValue + Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public Enum[] GetParentFields() => new Enum[0];
    }

    /// <summary>A record of the PayTerm table.</summary>
    public class TzPayTermDataRow : TzDataRow
    {
        public TzPayTermDataRow() : base(TzTable.PayTerm) { }
    }

    /// <summary>A record of the ReportCollection table.</summary>
    public class TzReportCollectionDataRow : TzDataRow
    {
        public TzReportCollectionDataRow() : base(TzTable.ReportCollection) { }
    }

    /// <summary>A record of the ReportFilter table.</summary>
    public class TzReportFilterDataRow : TzDataRow
    {
        public TzReportFilterDataRow() : base(TzTable.ReportFilter) { }
    }

    /// <summary>A record of the ReportFilterBody table.</summary>
    public class TzReportFilterBodyDataRow : TzDataRow
    {
        public TzReportFilterBodyDataRow() : base(TzTable.ReportFilterBody) { }
    }

    /// <summary>A record of the Transaction table.</summary>
    public class TzTransactionDataRow : TzDataRow
    {
        public TzTransactionDataRow() : base(TzTable.Transaction) { }
    }

    /// <summary>A record of the TransactionLink table.</summary>
    public class TzTransactionLinkDataRow : TzDataRow
    {
        public TzTransactionLinkDataRow() : base(TzTable.TransactionLink) { }
    }

    /// <summary>A record of the UserAccount table.</summary>
    public class TzUserAccountDataRow : TzDataRow
    {
        public TzUserAccountDataRow() : base(TzTable.UserAccount) { }
    }

    /// <summary>A record of the UserGroup table.</summary>
    public class TzUserGroupDataRow : TzDataRow
    {
        public TzUserGroupDataRow() : base(TzTable.UserGroup) { }
    }

    /// <summary>A record of the VATPeriod table.</summary>
    public class TzVATPeriodDataRow : TzDataRow
    {
        public TzVATPeriodDataRow() : base(TzTable.VATPeriod) { }
    }

    /// <summary>A record of the GenericError table: an error known only by its text.</summary>
    public class TzGenericErrorDataRow : TzDataRow
    {
        public TzGenericErrorDataRow(string errorMessage) : base(TzTable.GenericError)
        {
            this[TzGenericErrorFilter.errorMessage].Value = errorMessage;
        }
    }
}
