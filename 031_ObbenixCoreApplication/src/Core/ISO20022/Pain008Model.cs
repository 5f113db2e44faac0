using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace OBBENIX_ISO20022
{
    /// <summary>
    /// A customer direct debit initiation (pain.008): one payment block (PmtInf) per payment
    /// added, one debit (DrctDbtTxInf) per detail, in the order added. The creditor's
    /// identification (SenderId) is written as its scheme identification (CdtrSchmeId) under the
    /// version's scheme name.
    /// </summary>
    public abstract class pain_008_001Manager : PaymentDocumentManager
    {
        private readonly List<DebtorPayment> payments = new();

        protected pain_008_001Manager(IParty initiatingParty, XNamespace ns, bool isVersion2019) : base(initiatingParty, ns, isVersion2019)
        {
        }

        /// <summary>The scheme name of the creditor's identification (SchmeNm/Prtry).</summary>
        protected virtual string CreditorSchemeName => "SEPA";

        /// <summary>
        /// Payments are written in the order added. A null payment is accepted here but makes
        /// Message throw when it reads its debits.
        /// </summary>
        public void AddPayment(DebtorPayment payment)
        {
            payments.Add(payment);
        }

        protected override XElement Message()
        {
            // The debits of all payments are flattened so the group header counts and sums every
            // block. For example, payments with 2 and 3 debits of 10.00 each give a header of 5
            // transactions and 50.00.
            var debits = payments.SelectMany(p => p.DrctDbtTxInf).ToList();
            return El("CstmrDrctDbtInitn",
                GroupHeader(debits.Count, debits.Sum(d => d.Amount)),
                payments.Select(PaymentInformation));
        }

        private XElement PaymentInformation(DebtorPayment payment)
        {
            // NbOfTxs and CtrlSum here cover only this payment's debits, while the group header
            // totals all blocks.
            return El("PmtInf",
                El("PmtInfId", payment.PmtInfId),
                El("PmtMtd", "DD"),
                El("BtchBookg", Bool(payment.BtchBookg)),
                El("NbOfTxs", payment.DrctDbtTxInf.Count),
                El("CtrlSum", Amount(payment.DrctDbtTxInf.Sum(d => d.Amount))),
                El("PmtTpInf",
                    El("SvcLvl", El("Cd", payment.PmtTpInf.SvcLvl == DebtorServiceLevel.Urgently ? "URGP" : "NURG")),
                    LocalInstrument(payment.PmtTpInf.LclInstrm)),
                El("ReqdColltnDt", Date(payment.ReqdColltnDt)),
                Party("Cdtr", payment.Cdtr),
                Account("CdtrAcct", payment.CdtrAcct),
                Agent("CdtrAgt", payment.CdtrAgt) ?? El("CdtrAgt", El("FinInstnId")),
                string.IsNullOrEmpty(payment.SenderId) ? null
                    : El("CdtrSchmeId", El("Id", El("PrvtId", El("Othr", El("Id", payment.SenderId), El("SchmeNm", El("Prtry", CreditorSchemeName)))))),
                payment.DrctDbtTxInf.Select(Debit));
        }

        /// <summary>
        /// Core and B2B are written as codes, LSV+ and BDD as proprietary values. Any other
        /// instrument gives null, so the block gets no LclInstrm.
        /// </summary>
        private XElement LocalInstrument(DebtorInstrument instrument) => instrument switch
        {
            DebtorInstrument.Core => El("LclInstrm", El("Cd", "CORE")),
            DebtorInstrument.B2B => El("LclInstrm", El("Cd", "B2B")),
            DebtorInstrument.LsvPlus => El("LclInstrm", El("Prtry", "LSV+")),
            DebtorInstrument.Bdd => El("LclInstrm", El("Prtry", "BDD")),
            _ => null,
        };

        private XElement Debit(IDebtorPaymentDetail detail)
        {
            // An empty EndToEndId is sent as "NOTPROVIDED". A null currency becomes an empty Ccy
            // attribute. Mandate information is written only when a mandate id is given.
            return El("DrctDbtTxInf",
                El("PmtId",
                    Opt("InstrId", detail.InstrId),
                    El("EndToEndId", string.IsNullOrEmpty(detail.EndToEndId) ? "NOTPROVIDED" : detail.EndToEndId)),
                El("InstdAmt", new XAttribute("Ccy", detail.CurrencyCode ?? string.Empty), Amount(detail.Amount)),
                string.IsNullOrEmpty(detail.MndtId) ? null
                    : El("DrctDbtTx", El("MndtRltdInf", El("MndtId", detail.MndtId), El("DtOfSgntr", Date(detail.DtOfSgntr)))),
                Agent("DbtrAgt", detail.DbtrAgt) ?? El("DbtrAgt", El("FinInstnId")),
                Party("Dbtr", detail.Dbtr),
                Account("DbtrAcct", detail.DbtrAcct),
                Remittance(detail.RmtInf));
        }
    }

    /// <summary>pain.008.001.02 in its Swiss form ch.03 (the Swiss direct debit schemes, scheme name CHLS).</summary>
    public class pain_008_001_02_ch_03Manager : pain_008_001Manager
    {
        public pain_008_001_02_ch_03Manager(IParty initiatingParty) : base(initiatingParty, "http://www.six-interbank-clearing.com/de/pain.008.001.02.ch.03.xsd", false)
        {
        }

        /// <summary>
        /// Only the Swiss form changes the scheme name under CdtrSchmeId; the SEPA versions keep
        /// "SEPA".
        /// </summary>
        protected override string CreditorSchemeName => "CHLS";
    }

    /// <summary>pain.008.001.02, SEPA direct debits.</summary>
    public class pain_008_001_02Manager : pain_008_001Manager
    {
        public pain_008_001_02Manager(IParty initiatingParty) : base(initiatingParty, "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", false)
        {
        }
    }

    /// <summary>pain.008.001.08, SEPA direct debits.</summary>
    public class pain_008_001_08Manager : pain_008_001Manager
    {
        /// <summary>
        /// Of the versions here, only this one passes true for isVersion2019.
        /// </summary>
        public pain_008_001_08Manager(IParty initiatingParty) : base(initiatingParty, "urn:iso:std:iso:20022:tech:xsd:pain.008.001.08", true)
        {
        }
    }
}
