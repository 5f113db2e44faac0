/*
 * Converts a Transaction to a single transaction-table row and back, with the postings supplied
 * separately when reading.
 */
using IxtaVik;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Domain.Transactions;
using TransactionType = Obbenix.Core.Domain.Shared.ValueObjects.TransactionType;

namespace JalraRex.Core.Data.Mappers
{
  public class TransactionMapper
  { 

    /// <summary>
    /// Type is stored as its integer value and Date is cast to DateTime. The reader reverses the
    /// Type cast and reads Date back through DateValue.
    /// </summary>
    public TzDataRow Map(Transaction transation)
    {
      var dr = new TzDataRow(TzTable.Transaction);
      dr[TzTransactionFilter.Guid].Value = transation.Id;
      dr[TzTransactionFilter.Number].Value = transation.DocumentNumber;
      dr[TzTransactionFilter.FK_Type].Value = (int)transation.Type;
      dr[TzTransactionFilter.DocType].Value = transation.DocType;
      dr[TzTransactionFilter.Date].Value = (DateTime)transation.Date;
      dr[TzTransactionFilter.ModDate].Value = transation.ModifyDate;
      dr[TzTransactionFilter.CrDate].Value = transation.CreationDate;
      dr[TzTransactionFilter.IsDeleted].Value = transation.Deleted;
      dr[TzTransactionFilter.Barcode].Value = transation.BarCode;
      dr[TzTransactionFilter.IsAttachment].Value = transation.HasDocument;
      dr[TzTransactionFilter.isConfirmed].Value = transation.Confirmed;


      return dr;
    }

    /// <summary>
    /// Rebuilds the transaction through Transaction.Load from the row's columns plus the given
    /// postings. The FK_Type integer is cast to TransactionType without a range check, so a value
    /// outside its members passes through unchanged.
    /// </summary>
    public Transaction? Map(TzDataRow dr, IEnumerable<Posting> postings)
    {

     return Transaction.Load(dr.Guid,
                           (TransactionType)dr[TzTransactionFilter.FK_Type].IntValue,
                           dr[TzTransactionFilter.Number].IntValue,
                           dr[TzTransactionFilter.Date].DateValue,
                           dr[TzTransactionFilter.DocType].StringTrimValue,
                           dr[TzTransactionFilter.ModDate].DateTimeValue,
                           dr[TzTransactionFilter.CrDate].DateTimeValue,
                           dr[TzTransactionFilter.Barcode].StringTrimValue,
                           dr[TzTransactionFilter.IsAttachment].BooleanValue,
                           dr[TzTransactionFilter.isConfirmed].BooleanValue,
                           postings);
    }
  }
}
