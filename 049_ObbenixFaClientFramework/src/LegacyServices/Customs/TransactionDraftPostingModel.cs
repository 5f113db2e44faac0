/*
 * Holds one posting line of a transaction draft: the account code and id, the Debit flag, the
 * amount and the text.
 */
using System;

namespace Obbenix.Fa.Client.Framework.LegacyServices.Customs
{
    public class TransactionDraftPostingModel
    {
        public Guid Id { get; set; }

        public string AccountCode { get; set; } = string.Empty;

        public int AccountFid { get; set; }

        public bool Debit { get; set; }

        public decimal Amount { get; set; }

        public string Text { get; set; } = string.Empty;
    }
}
