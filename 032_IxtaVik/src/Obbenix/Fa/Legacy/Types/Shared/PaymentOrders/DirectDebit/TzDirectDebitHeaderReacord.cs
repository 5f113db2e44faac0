/*
 * Head record of a direct debit order: the 50-character common prefix built by the base GetString,
 * followed by 76 and then 574 characters of blank fill.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit
{
	public class TzDirectDebitHeaderReacord : TzDirectDebitRecord
    {
        public override TzDirectDebitPaymentRecordType TrasnactionType
        {
            get { return TzDirectDebitPaymentRecordType.HeadRecord; }

        }

        protected override string OnGetString()
        {
            return TzDirectDebitRecord.GetStrFixLen(" ", 76, " ", false) +
                     TzDirectDebitRecord.GetStrFixLen(" ", 574, " ", false);
        }
    }
}
