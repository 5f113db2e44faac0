using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using OBBENIX_ISO20022.camt;

namespace OBBENIX_ISO20022
{
    /// <summary>An ISO 20022 document the server reads or writes.</summary>
    public abstract class DocumentManager
    {
        /// <summary>The document as XML text.</summary>
        public abstract string Serialize();
    }

    /// <summary>The status of a payment message, payment or transaction in a status report (ISO 20022 codes).</summary>
    public enum TransactionStatusCode
    {
        RCVD,
        PDNG,
        ACTC,
        ACCP,
        ACSP,
        ACSC,
        ACCC,
        ACWC,
        ACWP,
        PART,
        RJCT,
        CANC,
        ACCR,
    }

    /// <summary>The status of the original message (OrgnlGrpInfAndSts).</summary>
    public class GroupInformation
    {
        public string OrgnlMsgId { get; set; }
        public string OrgnlMsgNmId { get; set; }
        /// <summary>The status of the message; PDNG when the report gives none.</summary>
        public TransactionStatusCode GrpSts { get; set; } = TransactionStatusCode.PDNG;
        /// <summary>The status the report gives the whole message (GrpSts present), which applies to every payment.</summary>
        public TransactionStatusCode? GlobalGrpSts { get; set; }
        public string StatusResason { get; set; }
    }

    /// <summary>The status of a transaction of a payment (TxInfAndSts).</summary>
    public interface IPaymentDetailInformation
    {
        string OrgnlInstrId { get; }
        string OrgnlEndToEndId { get; }
        TransactionStatusCode TxSts { get; set; }
        string StatusReason { get; set; }
    }

    /// <summary>The status of a payment of the original message (OrgnlPmtInfAndSts) with its transactions.</summary>
    public interface IOriginalPaymentInformation
    {
        string OrgnlPmtInfId { get; }
        TransactionStatusCode PmtInfSts { get; set; }
        string StatusReason { get; set; }
        List<IPaymentDetailInformation> TxInfAndSts { get; }
    }

    public class PaymentDetailInformation : IPaymentDetailInformation
    {
        public string OrgnlInstrId { get; set; }
        public string OrgnlEndToEndId { get; set; }
        public TransactionStatusCode TxSts { get; set; } = TransactionStatusCode.PDNG;
        public string StatusReason { get; set; }
    }

    public class OriginalPaymentInformation : IOriginalPaymentInformation
    {
        /// <summary>Whether the report gave the payment's status (PmtInfSts) itself.</summary>
        public bool HasStatus { get; set; }
        public string OrgnlPmtInfId { get; set; }
        public TransactionStatusCode PmtInfSts { get; set; } = TransactionStatusCode.PDNG;
        public string StatusReason { get; set; }
        public List<IPaymentDetailInformation> TxInfAndSts { get; set; } = new();
    }

    /// <summary>A payment status report (pain.002, any version): the status of a message, its payments and their transactions.</summary>
    public class pain_002_001Manager : XmlDocumentManager
    {
        public pain_002_001Manager(XDocument document) : base(document)
        {
            var group = Find(document.Root, "OrgnlGrpInfAndSts");
            var groupStatus = Code(Value(group, "GrpSts"));
            GroupInformation = new GroupInformation
            {
                OrgnlMsgId = Value(group, "OrgnlMsgId"),
                OrgnlMsgNmId = Value(group, "OrgnlMsgNmId"),
                GrpSts = groupStatus ?? TransactionStatusCode.PDNG,
                GlobalGrpSts = groupStatus,
                StatusResason = Reason(group),
            };
            PaymentsInformation = Elements(document.Root, "OrgnlPmtInfAndSts").Select(p => (IOriginalPaymentInformation)new OriginalPaymentInformation
            {
                OrgnlPmtInfId = Value(p, "OrgnlPmtInfId"),
                HasStatus = Code(Value(p, "PmtInfSts")).HasValue,
                PmtInfSts = Code(Value(p, "PmtInfSts")) ?? TransactionStatusCode.PDNG,
                StatusReason = Reason(p),
                TxInfAndSts = Children(p, "TxInfAndSts").Select(t => (IPaymentDetailInformation)new PaymentDetailInformation
                {
                    OrgnlInstrId = Value(t, "OrgnlInstrId"),
                    OrgnlEndToEndId = Value(t, "OrgnlEndToEndId"),
                    TxSts = Code(Value(t, "TxSts")) ?? TransactionStatusCode.PDNG,
                    StatusReason = Reason(t),
                }).ToList(),
            }).ToList();
        }

        public GroupInformation GroupInformation { get; }

        public List<IOriginalPaymentInformation> PaymentsInformation { get; }

        /// <summary>
        /// Takes in a later report on the same message: its message status wins, its payments and
        /// transactions replace those of the same id and the others are added.
        /// </summary>
        public void Merge(pain_002_001Manager other)
        {
            GroupInformation.GrpSts = other.GroupInformation.GrpSts;
            GroupInformation.GlobalGrpSts = other.GroupInformation.GlobalGrpSts ?? GroupInformation.GlobalGrpSts;
            GroupInformation.StatusResason = other.GroupInformation.StatusResason ?? GroupInformation.StatusResason;
            foreach (var payment in other.PaymentsInformation)
            {
                var mine = PaymentsInformation.FirstOrDefault(p => p.OrgnlPmtInfId == payment.OrgnlPmtInfId);
                if (mine == null)
                {
                    PaymentsInformation.Add(payment);
                    continue;
                }
                mine.PmtInfSts = payment.PmtInfSts;
                mine.StatusReason = payment.StatusReason ?? mine.StatusReason;
                foreach (var transaction in payment.TxInfAndSts)
                {
                    mine.TxInfAndSts.RemoveAll(t => t.OrgnlEndToEndId == transaction.OrgnlEndToEndId);
                    mine.TxInfAndSts.Add(transaction);
                }
            }
        }

        /// <summary>The reason of a status (StsRsnInf): its code and additional texts.</summary>
        private static string Reason(XElement parent)
        {
            if (parent == null)
                return null;
            var texts = Children(parent, "StsRsnInf").SelectMany(r => new[] { Value(r, "Rsn", "Cd") ?? Value(r, "Rsn", "Prtry") }
                .Concat(Children(r, "AddtlInf").Select(a => a.Value.Trim()))).Where(t => !string.IsNullOrEmpty(t)).ToList();
            return texts.Count == 0 ? null : string.Join(" ", texts);
        }

        private static IEnumerable<XElement> Children(XElement parent, string name) => parent.Elements().Where(e => e.Name.LocalName == name);

        private static IEnumerable<XElement> Elements(XElement parent, string name) => parent.Descendants().Where(e => e.Name.LocalName == name);

        private static XElement Find(XElement parent, string name) => Elements(parent, name).FirstOrDefault();

        private static string Value(XElement parent, params string[] names)
        {
            var current = parent;
            foreach (var name in names)
                current = current == null ? null : Children(current, name).FirstOrDefault();
            return current?.Value.Trim();
        }

        private static TransactionStatusCode? Code(string value) => Enum.TryParse<TransactionStatusCode>(value, out var code) ? code : null;
    }
}

namespace OBBENIX_ISO20022.camt_054_001
{
    /// <summary>One notification (Ntfctn) of a debit/credit notification.</summary>
    public class Notification
    {
        public Notification(Statement statement)
        {
            Statement = statement;
        }

        public Statement Statement { get; }

        public List<Entry> Entries => Statement.Entries;
    }

    /// <summary>A bank-to-customer debit/credit notification (camt.054, any version).</summary>
    public class camt_054_001Manager : CamtManager
    {
        public camt_054_001Manager(XDocument document) : base(document, "camt.054", "Ntfctn")
        {
            Notifications = Statements.Select(s => new Notification(s)).ToList();
        }

        public IReadOnlyList<Notification> Notifications { get; }
    }
}
