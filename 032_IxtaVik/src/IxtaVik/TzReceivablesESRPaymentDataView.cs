namespace IxtaVik
{
    /// <summary>
    /// These are the columns of the view listing payment-slip payments. The number in TzSelectField
    /// gives a column's position, from 0 for paymentNum up to 11 for userName, with 2 unused. The
    /// bool marks whether the column is selected, and members without a position add no place to
    /// that order. The two-argument TzCriteriaField forms give a fixed criterion. isConfirmed is
    /// always filtered to true, and isDeleted is fixed to false. personRoleFID and
    /// paymentTransactionTypeFID take the value 2. Both of those are criteria-only and never
    /// selected. The summary on paymentNum says account, but the item it reads is the payment's
    /// number, filtered per fiscal year rather than per client.
    /// </summary>
    public enum TzReceivablesESRPaymentDataView
    {
        #region Columns ---
        /// <summary>
        /// ID of the matching payment. If empty, this positions has no matching payment yet.
        /// </summary>
        [TzItem(TzPaymentFilter.paymentID),
        TzSelectField, TzCriteriaField(TzFilterDependentType.Client)]
        paymentID,
        /// <summary>
        /// ID of the payment currency. Default/preset value from FC. 
        /// </summary>
        [TzItem(TzPaymentFrnFilter.currencyFID), 
        TzSelectField]
        currencyFID,
        /// <summary>
        /// Person role ID
        /// </summary>
        [TzItem(TzPaymentFilter.personRoleFID),
        TzCriteriaField(TzFilterDependentType.Client, 2)]
        personRoleFID,
        /// <summary>
        /// ID of the payment transaction type. Default/preset value from FC.
        /// </summary>
        [TzItem(TzPaymentFilter.paymentTransactionTypeFID),
        TzCriteriaField(TzFilterDependentType.Client, 2)]
        paymentTransactionTypeFID,
        /// <summary>
        /// Number of matching the account.
        /// </summary>
        [TzItem(TzPaymentFrnFilter.paymentNum),
        TzSelectField(true, 0),
        TzCriteriaField(TzFilterDependentType.FiscalYear),
        TzOrderField]
        paymentNum,
        /// <summary>
        /// Booking date of the matching payment. If empty, this positions has no matching payment yet.
        /// </summary>
        [TzItem(TzPaymentFrnFilter.docDate),
        TzSelectField(true, 1),
        TzOrderField,
        TzDateTimeJockerCriteria]
        docDate,
        /// <summary>
        /// Text of the matching payment. If empty, this positions has no matching payment yet.
        /// </summary>
        [TzItem(TzPaymentFilter.text),
        TzSelectField(true, 3),
        TzOrderField,
        TzTextCriteria(TzFilterDependentType.Client)]
        text,
        /// <summary>
        /// Account number of the matching payment. If empty, this positions has no matching payment yet.
        /// </summary>
        [TzItem(TzPaymentFrnFilter.accountCode),
        TzSelectField(true, 4),
        TzOrderField,
        TzCriteriaField(TzFilterDependentType.Client)]
        accountCode,
        /// <summary>
        /// Amount in clients currency
        /// </summary>
        [TzItem(TzPaymentFilter.amount),
        TzSelectField(true, 5),
        TzOrderField,
        TzCriteriaField(TzFilterDependentType.Client)]
        amount,
        /// <summary>
        /// Currency unit of the payment currency.
        /// </summary>
        [TzItem(TzPaymentFrnFilter.currencyCode),
        TzSelectField(false, 6),
        TzOrderField,
        TzCriteriaField(TzFilterDependentType.Client)]
        currencyCode,
        /// <summary>
        /// Amount of the matching payment in the currency chosen in the FC tab. If empty, this positions has no matching payment yet.
        /// </summary>
        [TzItem(TzPaymentFilter.fcAmount),
        TzSelectField(false, 7),
        TzOrderField,
        TzCriteriaField(TzFilterDependentType.Client)]
        fcAmount,
        /// <summary>
        /// Clients Currency exchange.
        /// </summary>
        [TzItem(TzPaymentFilter.paymentRate),
        TzSelectField(false, 8),
        TzOrderField,
        TzCriteriaField(TzFilterDependentType.Client)]
        paymentRate,
        /// <summary>
        /// Number of assigned (linked) invoices
        /// </summary>
        [TzItem(TzPaymentFrnFilter.invoiceCount),
        TzSelectField(true, 9),
        TzOrderField,
        TzCriteriaField(TzFilterDependentType.Client)]
        invoiceCount,
        /// <summary>
        /// Name of the customer from our invoice matching the reference number. If empty, this positions has no matching payment yet.
        /// </summary>
        [TzItem(TzPaymentFrnFilter.partyName),
        TzSelectField(false)]
        partyName,
        /// <summary>
        /// Modifitication date
        /// </summary>
        [TzItem(TzPaymentFrnFilter.modifyDate),
        TzSelectField(false, 10),
        TzOrderField,
        TzDateTimeJockerCriteria]
        modifyDate,
        /// <summary>
        /// Name of user who changed the transaction for the last time.
        /// </summary>
        [TzItem(TzPaymentFrnFilter.userName),
        TzSelectField(false, 11),
        TzOrderField,
        TzTextCriteria(TzFilterDependentType.Client)]
        userName,
        /// <summary>
        /// Kassabuch Kreditor V/N
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isKCAccount),
        TzSelectField]
        isKCAccount,

        /// <summary>
        /// Party-number.
        /// </summary>
        [TzItem(TzPaymentFrnFilter.freePartyNum),
        TzSelectField(false),
        TzCriteriaField(TzFilterDependentType.Client),
        TzOrderField]
        freePartyNum,


        /// <summary>
        /// Mandatory! (TRUE)
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isConfirmed),
        TzCriteriaField(TzFilterDependentType.Client, true)]
        isConfirmed,
        /// <summary>The confirmed filter under the name the server's ESR view reads it by.</summary>
        Confirmed = isConfirmed,

        /// <summary>
        /// Is a deleted transaction?
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isDeleted),
        TzSelectField(false),
        TzCriteriaField(TzFilterDependentType.Client, false),
        TzOrderField]
        isDeleted

        #endregion
    }
}
