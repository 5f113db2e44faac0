/*
 * Holds one draft transaction: identifiers, document group, date and number, and its postings. The
 * string and the posting list default to empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Obbenix.Fa.Client.Framework.LegacyServices.Customs
{
    public class TransactionDraftModel
    {
        public Guid ReportId { get; set; }

        public Guid Id { get; set; }

        public string DocumentGroup { get; set; } = string.Empty;

        public DateOnly DocumentDate { get; set; }

        public int DocumentNumber { get; set; }

        public IReadOnlyList<TransactionDraftPostingModel> Postings { get; set; } = Array.Empty<TransactionDraftPostingModel>();
    }
}
