using TzCommon;

namespace IxtaVik
{
    /// <summary>
    /// The columns of the view listing manual payments of suppliers (TzDataViewEnum.PayablesManualPayment),
    /// read from the payment table. The payment type and the transaction date can be filtered, and
    /// the confirmed filter starts at false: the view lists the payments still to be confirmed.
    /// </summary>
    public enum TzPayablesManualPaymentDataView
    {
        [TzItem(TzPaymentFilter.paymentID), TzSelectField(true, false, -1)]
        paymentID,
        [TzItem(TzPaymentFilter.personRoleFID), TzCriteriaField(TzFilterDependentType.Client, (int)TzPersonRole.CreditorPerson)]
        personRoleFID,
        [TzItem(TzPaymentFrnFilter.paymentNum), TzSelectField(true, 0), TzCriteriaField(TzFilterDependentType.FiscalYear), TzOrderField]
        paymentNum,
        [TzItem(TzPaymentFrnFilter.docDate), TzSelectField(true, 1), TzDateTimeJockerCriteria, TzOrderField]
        TransactionDate,
        [TzItem(TzPaymentFilter.PaymentType), TzSelectField(false, 2), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
        BankPayType,
        [TzItem(TzPaymentFilter.text), TzSelectField(true, 3), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        text,
        [TzItem(TzPaymentFrnFilter.accountCode), TzSelectField(true, 4), TzOrderField]
        accountCode,
        [TzItem(TzPaymentFilter.amount), TzSelectField(true, 5), TzOrderField]
        amount,
        [TzItem(TzPaymentFrnFilter.currencyCode), TzSelectField(false, 6), TzOrderField]
        currencyCode,
        [TzItem(TzPaymentFilter.fcAmount), TzSelectField(false, 7), TzOrderField]
        fcAmount,
        [TzItem(TzPaymentFrnFilter.partyName), TzSelectField(false, 8), TzOrderField]
        partyName,
        [TzItem(TzPaymentFrnFilter.isConfirmed), TzSelectField(false, 9), TzCriteriaField(TzFilterDependentType.Client, false)]
        ConfirmedUnconfirmed,
        [TzItem(TzPaymentFrnFilter.isDeleted), TzCriteriaField(TzFilterDependentType.Client, false)]
        isDeleted,
    }

    /// <summary>
    /// The columns of the view listing manual payments of customers (TzDataViewEnum.ReceivablesManualPayment):
    /// the payables view's columns for the debtor role.
    /// </summary>
    public enum TzReceivablesManualPaymentDataView
    {
        [TzItem(TzPaymentFilter.paymentID), TzSelectField(true, false, -1)]
        paymentID,
        [TzItem(TzPaymentFilter.personRoleFID), TzCriteriaField(TzFilterDependentType.Client, (int)TzPersonRole.DebtorPerson)]
        personRoleFID,
        [TzItem(TzPaymentFrnFilter.paymentNum), TzSelectField(true, 0), TzCriteriaField(TzFilterDependentType.FiscalYear), TzOrderField]
        paymentNum,
        [TzItem(TzPaymentFrnFilter.docDate), TzSelectField(true, 1), TzDateTimeJockerCriteria, TzOrderField]
        TransactionDate,
        [TzItem(TzPaymentFilter.PaymentType), TzSelectField(false, 2), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
        BankPayType,
        [TzItem(TzPaymentFilter.text), TzSelectField(true, 3), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        text,
        [TzItem(TzPaymentFrnFilter.accountCode), TzSelectField(true, 4), TzOrderField]
        accountCode,
        [TzItem(TzPaymentFilter.amount), TzSelectField(true, 5), TzOrderField]
        amount,
        [TzItem(TzPaymentFrnFilter.currencyCode), TzSelectField(false, 6), TzOrderField]
        currencyCode,
        [TzItem(TzPaymentFilter.fcAmount), TzSelectField(false, 7), TzOrderField]
        fcAmount,
        [TzItem(TzPaymentFrnFilter.partyName), TzSelectField(false, 8), TzOrderField]
        partyName,
        [TzItem(TzPaymentFrnFilter.isConfirmed), TzSelectField(false, 9), TzCriteriaField(TzFilterDependentType.Client, false)]
        ConfirmedUnconfirmed,
        [TzItem(TzPaymentFrnFilter.isDeleted), TzCriteriaField(TzFilterDependentType.Client, false)]
        isDeleted,
    }

    /// <summary>
    /// The columns of the view listing the payments of supplier payment runs
    /// (TzDataViewEnum.PayablesPaymentRun). The confirmed filter starts at false: the runs still
    /// open; a report clears it to see all.
    /// </summary>
    public enum TzPayablesPaymentRunDataView
    {
        [TzItem(TzPaymentFilter.paymentID), TzSelectField(true, false, -1)]
        paymentID,
        [TzItem(TzPaymentFilter.personRoleFID), TzCriteriaField(TzFilterDependentType.Client, (int)TzPersonRole.CreditorPerson)]
        personRoleFID,
        [TzItem(TzPaymentFrnFilter.paymentNum), TzSelectField(true, 0), TzCriteriaField(TzFilterDependentType.FiscalYear), TzOrderField]
        paymentNum,
        [TzItem(TzPaymentFrnFilter.docDate), TzSelectField(true, 1), TzDateTimeJockerCriteria, TzOrderField]
        docDate,
        [TzItem(TzPaymentFilter.text), TzSelectField(true, 2), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        text,
        [TzItem(TzPaymentFrnFilter.partyName), TzSelectField(true, 3), TzOrderField]
        partyName,
        [TzItem(TzPaymentFilter.amount), TzSelectField(true, 4), TzOrderField]
        amount,
        [TzItem(TzPaymentFrnFilter.invoiceCount), TzSelectField(false, 5), TzOrderField]
        invoiceCount,
        [TzItem(TzPaymentFrnFilter.isConfirmed), TzSelectField(false, 6), TzCriteriaField(TzFilterDependentType.Client, false)]
        ConfirmedUnconfirmed,
        [TzItem(TzPaymentFrnFilter.isDeleted), TzCriteriaField(TzFilterDependentType.Client, false)]
        isDeleted,
    }

    /// <summary>
    /// The columns of the view listing the payments of customer payment runs
    /// (TzDataViewEnum.ReceivablesPaymentRun): the payables run view's columns for the debtor role.
    /// </summary>
    public enum TzReceivablesPaymentRunDataView
    {
        [TzItem(TzPaymentFilter.paymentID), TzSelectField(true, false, -1)]
        paymentID,
        [TzItem(TzPaymentFilter.personRoleFID), TzCriteriaField(TzFilterDependentType.Client, (int)TzPersonRole.DebtorPerson)]
        personRoleFID,
        [TzItem(TzPaymentFrnFilter.paymentNum), TzSelectField(true, 0), TzCriteriaField(TzFilterDependentType.FiscalYear), TzOrderField]
        paymentNum,
        [TzItem(TzPaymentFrnFilter.docDate), TzSelectField(true, 1), TzDateTimeJockerCriteria, TzOrderField]
        docDate,
        [TzItem(TzPaymentFilter.text), TzSelectField(true, 2), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        text,
        [TzItem(TzPaymentFrnFilter.partyName), TzSelectField(true, 3), TzOrderField]
        partyName,
        [TzItem(TzPaymentFilter.amount), TzSelectField(true, 4), TzOrderField]
        amount,
        [TzItem(TzPaymentFrnFilter.invoiceCount), TzSelectField(false, 5), TzOrderField]
        invoiceCount,
        [TzItem(TzPaymentFrnFilter.isConfirmed), TzSelectField(false, 6), TzCriteriaField(TzFilterDependentType.Client, false)]
        ConfirmedUnconfirmed,
        [TzItem(TzPaymentFrnFilter.isDeleted), TzCriteriaField(TzFilterDependentType.Client, false)]
        isDeleted,
    }

    /// <summary>
    /// The columns of the view listing supplier invoices (TzDataViewEnum.PayablesInvoice). The
    /// open-invoice filter starts at true; the manager limits the rows to the creditor role.
    /// </summary>
    public enum TzPayablesInvoiceDataView
    {
        [TzItem(TzInvoiceFilter.invoiceID), TzSelectField(true, false, -1)]
        invoiceID,
        [TzItem(TzInvoiceFilter.invoiceNum), TzSelectField(true, 0), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
        invoiceNum,
        [TzItem(TzInvoiceFilter.freeInvoiceNum), TzSelectField(false, 1), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        freeInvoiceNum,
        [TzItem(TzInvoiceFilter.invoiceDate), TzSelectField(true, 2), TzDateTimeJockerCriteria, TzOrderField]
        invoiceDate,
        [TzItem(TzInvoiceFilter.dueDate), TzSelectField(true, 3), TzDateTimeJockerCriteria, TzOrderField]
        dueDate,
        [TzItem(TzInvoiceFilter.text), TzSelectField(true, 4), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        text,
        [TzItem(TzInvoiceFilter.totalAmount), TzSelectField(true, 5), TzOrderField]
        totalAmount,
        [TzItem(TzInvoiceFilter.balance), TzSelectField(true, 6), TzOrderField]
        balance,
        [TzItem(TzInvoiceFrnFilter.isOpen), TzCriteriaField(TzFilterDependentType.Client, true)]
        OpenInvoice,
        [TzItem(TzInvoiceFilter.isDeleted), TzCriteriaField(TzFilterDependentType.Client, false)]
        isDeleted,
    }

    /// <summary>
    /// The columns of the view listing customer invoices (TzDataViewEnum.ReceivablesInvoice): the
    /// payables view's columns; the manager limits the rows to the debtor role.
    /// </summary>
    public enum TzReceivablesInvoiceDataView
    {
        [TzItem(TzInvoiceFilter.invoiceID), TzSelectField(true, false, -1)]
        invoiceID,
        [TzItem(TzInvoiceFilter.invoiceNum), TzSelectField(true, 0), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
        invoiceNum,
        [TzItem(TzInvoiceFilter.freeInvoiceNum), TzSelectField(false, 1), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        freeInvoiceNum,
        [TzItem(TzInvoiceFilter.invoiceDate), TzSelectField(true, 2), TzDateTimeJockerCriteria, TzOrderField]
        invoiceDate,
        [TzItem(TzInvoiceFilter.dueDate), TzSelectField(true, 3), TzDateTimeJockerCriteria, TzOrderField]
        dueDate,
        [TzItem(TzInvoiceFilter.text), TzSelectField(true, 4), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        text,
        [TzItem(TzInvoiceFilter.totalAmount), TzSelectField(true, 5), TzOrderField]
        totalAmount,
        [TzItem(TzInvoiceFilter.balance), TzSelectField(true, 6), TzOrderField]
        balance,
        [TzItem(TzInvoiceFrnFilter.isOpen), TzCriteriaField(TzFilterDependentType.Client, true)]
        OpenInvoice,
        [TzItem(TzInvoiceFilter.isDeleted), TzCriteriaField(TzFilterDependentType.Client, false)]
        isDeleted,
    }

    /// <summary>
    /// The columns of the view listing the items of a financial report tree
    /// (TzDataViewEnum.FRTreeView). The tree filter starts at -1, no tree: the view stays empty
    /// until a tree is chosen.
    /// </summary>
    public enum TzFRTreeViewDataView
    {
        [TzItem(TzFRTreeViewFilter.frTreeViewID), TzSelectField(true, false, -1)]
        frTreeViewID,
        [TzItem(TzFRTreeViewFilter.FRTreeFID), TzCriteriaField(TzFilterDependentType.Client, -1)]
        TreeFID,
        [TzItem(TzFRTreeViewFilter.ParentItemID), TzSelectField(true, false, -1), TzOrderField]
        ParentItemID,
        [TzItem(TzFRTreeViewFilter.name), TzSelectField(true, 0), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
        name,
        [TzItem(TzFRTreeViewFilter.NodeType), TzSelectField(true, 1)]
        NodeType,
        [TzItem(TzFRTreeViewFilter.IsFormula), TzSelectField(false, 2)]
        IsFormula,
    }
}
