/*
 * Uses transaction type None, so filter payments aren't narrowed by type.
 */
using IxtaVik;

namespace JalraRex
{
	internal abstract class TzPaymentJournalBaseReport : TzPaymentBaseReport
	{
		protected override TzPaymentTransactionType PaymentTransactionType => TzPaymentTransactionType.None;
	}
}
