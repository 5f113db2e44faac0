using System;
using System.Collections.Generic;
using Obbenix.Core.Domain.Shared.ValueObjects;

namespace Obbenix.Core.Domain.Transactions
{
    /// <summary>
    /// Debit is the first member and so the default value. SimpleTransaction.VatSide is Debit until
    /// SetVat is called.
    /// </summary>
    public enum AccountingSide
    {
        Debit,
        Credit,
    }

    /// <summary>One line of a transaction: an account booked on one side with its amount.</summary>
    public class Posting
    {
        public Posting(Account account, AccountingSide accountingSide, PostingAmount postingAmount, string text)
        {
            Account = account;
            AccountingSide = accountingSide;
            PostingAmount = postingAmount;
            Text = text;
        }

        public Account Account { get; }
        public AccountingSide AccountingSide { get; }
        public PostingAmount PostingAmount { get; }
        public string Text { get; }
    }

    /// <summary>A booking in the journal; a new transaction gets a new id and is unconfirmed.</summary>
    public abstract class Transaction
    {
        /// <summary>
        /// Every new transaction gets a fresh id. Load overwrites it with the stored id.
        /// </summary>
        public Guid Id { get; protected set; } = Guid.NewGuid();
        public Date Date { get; private set; }
        public bool Confirmed { get; private set; }
        public int? DocumentNumber { get; private set; }
        public TransactionType Type { get; protected set; }
        public string DocType { get; private set; }
        public DateTime ModifyDate { get; private set; }
        public DateTime CreationDate { get; private set; }
        public bool Deleted { get; private set; }
        public string BarCode { get; private set; }
        public bool HasDocument { get; private set; }

        /// <summary>
        /// DocumentNumber stays null until it is set here or by Load.
        /// </summary>
        public void SetDocumentNumber(int documentNumber) => DocumentNumber = documentNumber;

        /// <summary>A stored transaction as the journal holds it: its postings, whatever its type, as they stand.</summary>
        public static Transaction Load(Guid id, TransactionType type, int documentNumber, DateTime date, string docType, DateTime modifyDate,
            DateTime creationDate, string barCode, bool hasDocument, bool confirmed, IEnumerable<Posting> postings)
        {
            // Always builds a CompoundTransaction, whatever the stored type. The initializer runs
            // after the constructor, so Type ends up as the stored value; a stored Simple
            // transaction loads as a CompoundTransaction with Type Simple.
            var transaction = new CompoundTransaction
            {
                Id = id, Type = type, DocumentNumber = documentNumber, Date = date, DocType = docType, ModifyDate = modifyDate,
                CreationDate = creationDate, BarCode = barCode, HasDocument = hasDocument, Confirmed = confirmed,
            };
            // Postings must not be null. They are re-added in the given order, each with its own
            // side.
            foreach (var posting in postings)
                transaction.AddPosting(posting.AccountingSide, posting.Account, posting.PostingAmount, posting.Text);
            return transaction;
        }

        public void Confirm() => Confirmed = true;

        public void Unconfirm() => Confirmed = false;

        public void SetDate(DateTime date) => Date = date;

        /// <summary>The postings the transaction books, debit and credit.</summary>
        public abstract IReadOnlyList<Posting> GetPostings();
    }

    /// <summary>One debit account against one credit account, optionally with VAT on one side.</summary>
    public class SimpleTransaction : Transaction
    {
        public SimpleTransaction() => Type = TransactionType.Simple;

        public Account DebitAccount { get; private set; } = Account.Undefined;
        public Account CreditAccount { get; private set; } = Account.Undefined;
        public Vat Vat { get; private set; } = Vat.Undefined;
        public AccountingSide VatSide { get; private set; }
        public AccountingAmount Amount { get; private set; }
        public string Text { get; private set; }

        public void SetDebitAccount(Account account) => DebitAccount = account;

        public void SetCreditAccount(Account account) => CreditAccount = account;

        public void SetVat(Vat vat, AccountingSide side)
        {
            Vat = vat;
            VatSide = side;
        }

        public void SetAmount(AccountingAmount amount) => Amount = amount;

        public void SetText(string text) => Text = text;

        /// <summary>The gross amount on both sides; the VAT side carries the VAT split.</summary>
        public override IReadOnlyList<Posting> GetPostings()
        {
            // Only the posting on VatSide carries the VAT split; the other side books the plain
            // gross amount. With Vat left Undefined, both postings come out alike.
            var gross = PostingAmount.OfGrossAmount(Amount, Vat.Undefined);
            var withVat = PostingAmount.OfGrossAmount(Amount, Vat);
            return
            [
                new Posting(DebitAccount, AccountingSide.Debit, VatSide == AccountingSide.Debit ? withVat : gross, Text),
                new Posting(CreditAccount, AccountingSide.Credit, VatSide == AccountingSide.Credit ? withVat : gross, Text),
            ];
        }
    }

    /// <summary>Several postings that balance each other.</summary>
    public class CompoundTransaction : Transaction
    {
        private readonly List<Posting> _postings = new();

        public CompoundTransaction() => Type = TransactionType.Compound;

        public void AddPosting(AccountingSide side, Account account, PostingAmount amount, string text)
        {
            // No check is made that debit and credit balance.
            _postings.Add(new Posting(account, side, amount, text));
        }

        /// <summary>
        /// Returns the internal list, not a copy.
        /// </summary>
        public override IReadOnlyList<Posting> GetPostings() => _postings;
    }
}
