using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Core.Domain.Enums;

namespace Obbenix.Core.Common.DTO.Accounting.Syncronization
{
    /// <summary>
    /// One posting read from a bank file or statement, as the client sees and edits it before syncing.
    /// Postings sharing a TransactionId belong to one transaction.
    /// </summary>
    public class ParsedPosting
    {
        public Guid? TransactionId { get; set; }
        public DateTime Date { get; set; }
        public DateTime? ValueDate { get; set; }
        public string Text { get; set; }
        public string AdditionalInfo { get; set; }
        public string RemittanceInfo { get; set; }
        public string PartyName { get; set; }
        public string ReferenceNumber { get; set; }
        public bool IsDebit { get; set; }
        public decimal Amount { get; set; }
        public decimal? FcAmount { get; set; }
        public decimal? ExchangeRate { get; set; }
        public string CurrencyCode { get; set; }
        public decimal? CalculatedAmount { get; set; }
        public decimal? CalculatedFcAmount { get; set; }
        public decimal? CalculatedRate { get; set; }
        public decimal? Balance { get; set; }
        public decimal? FcBalance { get; set; }
        public bool IsValid { get; set; }
        public int PersonRole { get; set; }
        public int? ReportId { get; set; }
        public bool IsDebtorPayment { get; set; }

        /// <summary>Contra account of the posting.</summary>
        public string AccountCode { get; set; }
        public string VatCode { get; set; }

        /// <summary>Document number of the booked transaction the posting was matched with.</summary>
        public int? DocNum { get; set; }
    }

    /// <summary>
    /// A parsed posting after the sync preview, with the differences found against the books.
    /// </summary>
    public class SynchronizationPosting : ParsedPosting
    {
        public IPostingError[] PostingErrors { get; set; } = [];
    }

    /// <summary>
    /// Result of parsing an uploaded file: the file as DataSet XML (with schema), the template used
    /// and the postings read with it.
    /// </summary>
    public class ParsingResult
    {
        public string Dataset { get; set; }
        public Template Template { get; set; }
        public IList<ParsedPosting> Postings { get; set; } = new List<ParsedPosting>();
    }

    /// <summary>
    /// Says which column of a bank file holds which posting field. Columns maps a posting field name
    /// (e.g. "Date", "Text", "Amount", "Debit", "Credit") to a column name of the file; data starts at
    /// FirstRow (0-based) of the first table.
    /// </summary>
    public class Template
    {
        public int FirstRow { get; set; }
        public string DateFormat { get; set; }
        public Dictionary<string, string> Columns { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The posting fields a column can be mapped to.</summary>
        public static readonly string[] Fields = ["Date", "ValueDate", "Text", "Amount", "Debit", "Credit", "CurrencyCode", "ReferenceNumber", "Balance"];
    }

    /// <summary>
    /// A difference between a posting and the books, found by the sync preview.
    /// </summary>
    public interface IPostingError
    {
        PostingErrorState State { get; }
    }

    /// <summary>No booked posting matches: the posting still has to be booked.</summary>
    public class NotRecognized : IPostingError
    {
        public PostingErrorState State => PostingErrorState.Warning;
    }

    /// <summary>The contra account of the posting is missing or unknown.</summary>
    public class InvalidAccount : IPostingError
    {
        public string AccountCode { get; set; }
        public PostingErrorState State => PostingErrorState.Error;
    }

    /// <summary>The VAT code of the posting is unknown.</summary>
    public class InvalidVat : IPostingError
    {
        public string VatCode { get; set; }
        public PostingErrorState State => PostingErrorState.Error;
    }

    public static class PostingErrorExtensions
    {
        /// <summary>
        /// The worst state among the errors; NoError for none.
        /// </summary>
        public static PostingErrorState GetPostingState(this IEnumerable<IPostingError> errors)
        {
            return errors?.Select(e => e.State).DefaultIfEmpty(PostingErrorState.NoError).Max() ?? PostingErrorState.NoError;
        }
    }
}

namespace Obbenix.Core.Domain.Enums
{
    /// <summary>Severity of a posting's differences, from none to blocking.</summary>
    public enum PostingErrorState
    {
        NoError = 0,
        Warning = 1,
        Error = 2,
    }
}
