using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzValuationTransactionJokers
  /// <remarks/>
  public enum TzValuationTransactionJokers
  {
    /// <remarks/>
    [TzFieldJoker(530626, "$1", "Original text", TzPostingFilter.text)]
    text = 1,
    /// <remarks/>
    [TzFieldJoker(530000, "$2", "Debtor-/Creditor#", TzPostingFrnFilter.partyNum)]
    partyNum,
    /// <remarks/>
    [TzFieldJoker(530001, "$3", "Party Short Name", TzPostingFrnFilter.partyShortName)]
    partyShortName,
    /// <remarks/>
    [TzFieldJoker(530002, "$4", "Party Name", TzPostingFrnFilter.partyName)]
    partyName,
    /// <remarks/>
    [TzFieldJoker(530003, "$5", "Invoice#", TzPostingFrnFilter.invoiceNum)]
    invoiceNum,
    /// <remarks/>
    [TzFieldJoker(530004, "$6", "Free#", TzPostingFrnFilter.freeInvoiceNum)]
    invoiceFreeNum,
    /// <remarks/>
    [TzFieldJoker(530009, "$7", "Invoice text", TzPostingFrnFilter.invoiceText)]
    invoiceText
  }
  #endregion
}
