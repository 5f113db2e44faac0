using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using OBBENIX_ISO20022.camt;

namespace OBBENIX_ISO20022
{
    /// <summary>
    /// An ISO 20022 XML document. CreateXmlDocumentManager recognizes the document kind by its root's
    /// namespace and returns the matching manager, or null for text that is no XML document of a known
    /// kind.
    /// </summary>
    public abstract class XmlDocumentManager : DocumentManager
    {
        protected XmlDocumentManager(XDocument document)
        {
            Document = document;
        }

        public XDocument Document { get; }

        /// <summary>
        /// XDocument.ToString omits the XML declaration, so it is written in front when the
        /// document has one.
        /// </summary>
        public override string Serialize() => Document.Declaration == null ? Document.ToString() : Document.Declaration + Environment.NewLine + Document;

        public static XmlDocumentManager? CreateXmlDocumentManager(string xml)
        {
            XDocument document;
            try
            {
                // Null text is parsed as empty, which throws XmlException, so null and malformed
                // input both return null.
                document = XDocument.Parse(xml ?? string.Empty);
            }
            catch (XmlException)
            {
                return null;
            }

            // Kinds are recognized by substring of the root namespace, ignoring case, so every
            // version matches. For example, "…:camt.053.001.04" is read as camt.053.
            var ns = document.Root?.Name.NamespaceName ?? string.Empty;
            // pain.002 is tested before the camt kinds. The first camt key found in the namespace
            // wins, and only camt.054 gets its own manager.
            if (ns.Contains("pain.002", StringComparison.OrdinalIgnoreCase))
                return new pain_002_001Manager(document);
            foreach (var kind in CamtManager.Kinds)
            {
                if (ns.Contains(kind.Key, StringComparison.OrdinalIgnoreCase))
                    return kind.Key == "camt.054" ? new camt_054_001.camt_054_001Manager(document) : new CamtManager(document, kind.Key, kind.Value);
            }

            return null;
        }
    }
}

namespace OBBENIX_ISO20022.camt
{
    public enum CreditDebitCode
    {
        CRDT,
        DBIT,
    }

    /// <summary>A camt account report (052), statement (053) or notification (054).</summary>
    public interface ICamtManager
    {
        /// <summary>"camt.052", "camt.053" or "camt.054".</summary>
        string MessageType { get; }

        IReadOnlyList<Statement> Statements { get; }
    }

    /// <summary>One statement (Stmt, Rpt or Ntfctn) of a camt document.</summary>
    public class Statement
    {
        public string Id { get; set; }
        public string IBAN { get; set; }
        public string AccountNumber { get; set; }
        public string Currency { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public decimal? OpeningBalance { get; set; }
        public decimal? ClosingBalance { get; set; }
        public List<Entry> Entries { get; set; } = new();
    }

    /// <summary>One entry (Ntry) booked on the account.</summary>
    public class Entry
    {
        public string Reference { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public CreditDebitCode CreditDebitCode { get; set; }
        public DateTime? BookingDate { get; set; }
        public DateTime? ValueDate { get; set; }
        public string AdditionalInfo { get; set; }
        public List<TransactionDetails> TransactionDetails { get; set; } = new();
        /// <summary>The entry's detail blocks (NtryDtls), each with its transactions.</summary>
        public List<EntryDetails> EntryDetails { get; set; } = new();
    }

    /// <summary>One detail block (NtryDtls) of an entry.</summary>
    public class EntryDetails
    {
        public List<TransactionDetails> TransactionDetails { get; set; } = new();
    }

    /// <summary>One transaction (TxDtls) of an entry.</summary>
    public class TransactionDetails
    {
        public decimal? Amount { get; set; }
        public string Currency { get; set; }
        public decimal? InstructedAmount { get; set; }
        public string InstructedCurrency { get; set; }
        public decimal? ExchangeRate { get; set; }
        public CreditDebitCode? CreditDebitCode { get; set; }
        public string Ref { get; set; }
        public string PartyName { get; set; }
        public string RemittanceInfo { get; set; }
        public string AdditionalInfo { get; set; }
    }

    /// <summary>Reads the statements of a camt.052/053/054 document, whatever its version.</summary>
    public class CamtManager : XmlDocumentManager, ICamtManager
    {
        /// <summary>Message type and the element that holds its statements.</summary>
        internal static readonly IReadOnlyDictionary<string, string> Kinds = new Dictionary<string, string>
        {
            ["camt.052"] = "Rpt",
            ["camt.053"] = "Stmt",
            ["camt.054"] = "Ntfctn",
        };

        public CamtManager(XDocument document, string messageType, string statementElement) : base(document)
        {
            MessageType = messageType;
            // Statement elements are looked up at any depth and by local name only, so the
            // namespace version does not matter.
            Statements = Elements(document.Root, statementElement).Select(ReadStatement).ToList();
        }

        public string MessageType { get; }

        public IReadOnlyList<Statement> Statements { get; }

        private static Statement ReadStatement(XElement stmt)
        {
            var balances = Children(stmt, "Bal").ToList();
            // The first Bal in document order whose type code is listed wins; the order of the
            // codes gives no preference. An Amt of 1500.00 marked DBIT gives -1500.00. A missing
            // or unreadable Amt gives null.
            decimal? Balance(params string[] codes)
            {
                var bal = balances.FirstOrDefault(b => codes.Contains(Value(b, "Tp", "CdOrPrtry", "Cd")));
                return bal == null ? null : Signed(Decimal(Value(bal, "Amt")), Value(bal, "CdtDbtInd"));
            }

            // For the period, date-times are preferred over plain dates. A missing Id, IBAN or
            // currency stays null.
            return new Statement
            {
                Id = Value(stmt, "Id"),
                IBAN = Value(stmt, "Acct", "Id", "IBAN"),
                AccountNumber = Value(stmt, "Acct", "Id", "Othr", "Id"),
                Currency = Value(stmt, "Acct", "Ccy"),
                FromDate = Date(Value(stmt, "FrToDt", "FrDtTm")) ?? Date(Value(stmt, "FrToDt", "FrDt")),
                ToDate = Date(Value(stmt, "FrToDt", "ToDtTm")) ?? Date(Value(stmt, "FrToDt", "ToDt")),
                OpeningBalance = Balance("OPBD", "PRCD"),
                ClosingBalance = Balance("CLBD"),
                Entries = Children(stmt, "Ntry").Select(ReadEntry).ToList(),
            };
        }

        private static Entry ReadEntry(XElement ntry)
        {
            // AcctSvcrRef is preferred over NtryRef. A missing amount reads as 0 and a missing or
            // unknown indicator as CRDT. TransactionDetails collects every TxDtls below the entry,
            // including those inside NtryDtls, so they appear in both lists.
            return new Entry
            {
                Reference = Value(ntry, "AcctSvcrRef") ?? Value(ntry, "NtryRef"),
                Amount = Decimal(Value(ntry, "Amt")) ?? 0M,
                Currency = Child(ntry, "Amt")?.Attribute("Ccy")?.Value,
                CreditDebitCode = Code(Value(ntry, "CdtDbtInd")) ?? camt.CreditDebitCode.CRDT,
                BookingDate = Date(Value(ntry, "BookgDt", "Dt")) ?? Date(Value(ntry, "BookgDt", "DtTm")),
                ValueDate = Date(Value(ntry, "ValDt", "Dt")) ?? Date(Value(ntry, "ValDt", "DtTm")),
                AdditionalInfo = Value(ntry, "AddtlNtryInf"),
                TransactionDetails = Elements(ntry, "TxDtls").Select(ReadDetails).ToList(),
                EntryDetails = Children(ntry, "NtryDtls").Select(d => new EntryDetails { TransactionDetails = Children(d, "TxDtls").Select(ReadDetails).ToList() }).ToList(),
            };
        }

        private static TransactionDetails ReadDetails(XElement tx)
        {
            // A direct Amt child is preferred over AmtDtls/TxAmt/Amt.
            var amount = Child(tx, "Amt") ?? Path(tx, "AmtDtls", "TxAmt", "Amt");
            var instructed = Path(tx, "AmtDtls", "InstdAmt", "Amt");
            // A missing or unknown indicator gives a null code, and the debtor is then read as the
            // party.
            var code = Code(Value(tx, "CdtDbtInd"));
            // The party that is not the account holder: the debtor of money received, the creditor of money paid.
            var party = code == camt.CreditDebitCode.DBIT ? "Cdtr" : "Dbtr";
            // The exchange rate of the instructed amount is preferred over that of the transaction
            // amount.
            return new TransactionDetails
            {
                Amount = Decimal(amount?.Value),
                Currency = amount?.Attribute("Ccy")?.Value,
                InstructedAmount = Decimal(instructed?.Value),
                InstructedCurrency = instructed?.Attribute("Ccy")?.Value,
                ExchangeRate = Decimal(Value(tx, "AmtDtls", "InstdAmt", "CcyXchg", "XchgRate") ?? Value(tx, "AmtDtls", "TxAmt", "CcyXchg", "XchgRate")),
                CreditDebitCode = code,
                Ref = Value(tx, "RmtInf", "Strd", "CdtrRefInf", "Ref"),
                PartyName = Value(tx, "RltdPties", party, "Nm") ?? Value(tx, "RltdPties", party, "Pty", "Nm"),
                RemittanceInfo = Value(tx, "RmtInf", "Ustrd"),
                AdditionalInfo = Value(tx, "AddtlTxInf"),
            };
        }

        /// <summary>
        /// Children are direct children only, while Elements searches all descendants. Both match
        /// by local name, ignoring the namespace.
        /// </summary>
        private static IEnumerable<XElement> Children(XElement parent, string name) => parent.Elements().Where(e => e.Name.LocalName == name);

        private static IEnumerable<XElement> Elements(XElement parent, string name) => parent.Descendants().Where(e => e.Name.LocalName == name);

        private static XElement? Child(XElement parent, string name) => Children(parent, name).FirstOrDefault();

        private static XElement? Path(XElement parent, params string[] names)
        {
            var current = parent;
            foreach (var name in names)
            {
                // Each step takes the first child of that name. Once a step is missing, the result
                // is null.
                current = current == null ? null : Child(current, name);
            }

            return current;
        }

        /// <summary>
        /// A missing element gives null, an empty one gives "". The value is trimmed.
        /// </summary>
        private static string? Value(XElement parent, params string[] names) => Path(parent, names)?.Value.Trim();

        /// <summary>
        /// Invariant culture with NumberStyles.Number: "1,234.50" parses as 1234.50. Null or
        /// unreadable text gives null.
        /// </summary>
        private static decimal? Decimal(string? value) =>
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : null;

        /// <summary>
        /// A value with a UTC offset comes back converted to local time. One without an offset is
        /// kept as written.
        /// </summary>
        private static DateTime? Date(string? value) =>
            DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;

        /// <summary>
        /// Parsing is case-sensitive, so "dbit" gives null.
        /// </summary>
        private static CreditDebitCode? Code(string? value) => Enum.TryParse<CreditDebitCode>(value, out var code) ? code : null;

        /// <summary>
        /// Only DBIT negates the amount. A null amount stays null.
        /// </summary>
        private static decimal? Signed(decimal? amount, string? indicator) => Code(indicator) == camt.CreditDebitCode.DBIT ? -amount : amount;
    }
}
