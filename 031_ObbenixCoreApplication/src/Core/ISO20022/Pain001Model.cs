using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace OBBENIX_ISO20022
{
    /// <summary>
    /// A customer credit transfer initiation (pain.001): one payment block (PmtInf) per payment
    /// added, one transfer (CdtTrfTxInf) per detail, in the order added.
    /// </summary>
    public abstract class pain_001_001Manager : PaymentDocumentManager
    {
        private readonly List<ICreditorPayment> payments = new();

        /// <summary>
        /// isVersion2019 decides the 2019 layout: a wrapped execution date and the UETR.
        /// </summary>
        protected pain_001_001Manager(IParty sender, XNamespace ns, bool isVersion2019) : base(sender, ns, isVersion2019)
        {
        }

        public void AddPayment(ICreditorPayment payment)
        {
            payments.Add(payment);
        }

        protected override XElement Message()
        {
            // The group header counts and sums the transfers of all payments. Two payments of 2
            // and 3 transfers give NbOfTxs 5.
            var transfers = payments.SelectMany(p => p.CdtTrfTxInf).ToList();
            return El("CstmrCdtTrfInitn",
                GroupHeader(transfers.Count, transfers.Sum(t => t.Amount)),
                payments.Select(PaymentInformation));
        }

        private XElement PaymentInformation(ICreditorPayment payment)
        {
            // Nulls are dropped so that PmtTpInf is left out entirely when no part applies. Any
            // priority other than HighestPossiblePriority is written as NORM.
            var typeParts = new[]
            {
                payment.InstrPrty.HasValue ? El("InstrPrty", payment.InstrPrty == PriorityCode.HighestPossiblePriority ? "HIGH" : "NORM") : null,
                payment.IsInstant ? El("SvcLvl", El("Cd", "INST")) : null,
                payment.UseItp ? El("LclInstrm", El("Prtry", "ITP")) : null,
            }.Where(p => p != null).ToArray();

            // Elements follow the schema's sequence order. In the 2019 layout the execution date
            // is wrapped in Dt. When Agent gives no debtor agent, an empty FinInstnId is written
            // in its place.
            return El("PmtInf",
                El("PmtInfId", payment.PmtInfId),
                El("PmtMtd", payment.PmtMtd == PaymentMethodCode.PaymentByCheque ? "CHK" : "TRF"),
                El("BtchBookg", Bool(payment.BtchBookg)),
                El("NbOfTxs", payment.CdtTrfTxInf.Count),
                El("CtrlSum", Amount(payment.CdtTrfTxInf.Sum(t => t.Amount))),
                typeParts.Length == 0 ? null : El("PmtTpInf", typeParts),
                El("ReqdExctnDt", IsVersion2019 ? El("Dt", Date(payment.ReqdExctnDt)) : (object)Date(payment.ReqdExctnDt)),
                Party("Dbtr", payment.Dbtr),
                Account("DbtrAcct", payment.DbtrAcct,
                    payment.Tp.HasValue ? El("Tp", El("Cd", payment.Tp == CashAccountType.FinancialFlow ? "CASH" : "CACC")) : null),
                Agent("DbtrAgt", payment.Bank) ?? El("DbtrAgt", El("FinInstnId")),
                payment.CdtTrfTxInf.Select(Transfer));
        }

        private XElement Transfer(ICreditorPaymentDetail detail)
        {
            var typeParts = new[]
            {
                string.IsNullOrEmpty(detail.SvcLvl) ? null : El("SvcLvl", El("Cd", detail.SvcLvl)),
                string.IsNullOrEmpty(detail.LclInstrm) ? null : El("LclInstrm", El("Prtry", detail.LclInstrm)),
            }.Where(p => p != null).ToArray();

            // An empty EndToEndId is written as "NOTPROVIDED". A null currency is written as an
            // empty Ccy. ChrgBr is written as the enum member name, so member names must be the
            // codes themselves. The purpose goes into Cd for ItemType.Code and into Prtry
            // otherwise.
            return El("CdtTrfTxInf",
                El("PmtId",
                    Opt("InstrId", detail.InstrId),
                    El("EndToEndId", string.IsNullOrEmpty(detail.EndToEndId) ? "NOTPROVIDED" : detail.EndToEndId),
                    IsVersion2019 ? Opt("UETR", detail.UETR) : null),
                typeParts.Length == 0 ? null : El("PmtTpInf", typeParts),
                El("Amt", El("InstdAmt", new XAttribute("Ccy", detail.CurrencyCode ?? string.Empty), Amount(detail.Amount))),
                detail.ChrgBr.HasValue ? El("ChrgBr", detail.ChrgBr.Value.ToString()) : null,
                Agent("CdtrAgt", detail.Bank),
                Party("Cdtr", detail.Cdtr),
                Account("CdtrAcct", detail.CdtrAcct),
                string.IsNullOrEmpty(detail.Purpose) ? null : El("Purp", El(detail.PurposeType == ItemType.Code ? "Cd" : "Prtry", detail.Purpose)),
                Remittance(detail.RmtInf));
        }
    }

    /// <summary>pain.001.001.09 (Swiss Payment Standards, ch.03).</summary>
    public class pain_001_001_09Manager : pain_001_001Manager
    {
        public pain_001_001_09Manager(IParty sender) : base(sender, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09", true)
        {
        }
    }

    /// <summary>pain.001.001.03 in its Swiss form ch.02.</summary>
    public class pain_001_001_03_ch_02Manager : pain_001_001Manager
    {
        public pain_001_001_03_ch_02Manager(IParty sender) : base(sender, "http://www.six-interbank-clearing.com/de/pain.001.001.03.ch.02.xsd", false)
        {
        }
    }
}
