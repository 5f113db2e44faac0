using System;
using System.Collections.Generic;

namespace OBBENIX_ISO20022
{
    // The payments a payment file (pain.001, pain.008) is written from, named after the ISO 20022
    // elements they fill. The codes that the payment settings also carry (ChargeBearerTypeCode,
    // DebtorInstrument, the specification versions) stand with those settings in IxtaVik.

    /// <summary>How a credit transfer is paid (PmtMtd): TRF or CHK.</summary>
    public enum PaymentMethodCode
    {
        PaymentByCreditTransfer,
        PaymentByCheque,
    }

    /// <summary>The priority of a payment (InstrPrty): NORM or HIGH.</summary>
    public enum PriorityCode
    {
        NormalPriority,
        HighestPossiblePriority,
    }

    /// <summary>The debtor account's type (DbtrAcct/Tp): CACC (current account) or CASH (cash payments).</summary>
    public enum CashAccountType
    {
        PaymentCurrentAccount,
        FinancialFlow,
    }

    /// <summary>The service level of a direct debit (SvcLvl): NURG or URGP.</summary>
    public enum DebtorServiceLevel
    {
        NormalUrgency,
        Urgently,
    }

    /// <summary>Whether a value is an ISO code (Cd) or a proprietary one (Prtry).</summary>
    public enum ItemType
    {
        Code,
        Proprietary,
    }

    /// <summary>A structured postal address (PstlAdr).</summary>
    public interface IPostalAddress
    {
        string StrtNm { get; set; }
        string BldgNb { get; set; }
        string PstCd { get; set; }
        string TwnNm { get; set; }
        string Ctry { get; set; }
    }

    public class PostalAddress : IPostalAddress
    {
        public string StrtNm { get; set; }
        public string BldgNb { get; set; }
        public string PstCd { get; set; }
        public string TwnNm { get; set; }
        public string Ctry { get; set; }
    }

    /// <summary>A debtor, creditor or sender: name and address.</summary>
    public interface IParty
    {
        string Nm { get; set; }
        IPostalAddress PstlAdr { get; }
    }

    public class Party : IParty
    {
        public string Nm { get; set; }
        public IPostalAddress PstlAdr { get; } = new PostalAddress();
    }

    /// <summary>An account: by IBAN, or else by another identification (Othr/Id).</summary>
    public interface IAccount
    {
        string IBAN { get; set; }
        string Id { get; set; }
    }

    public class CashAccount : IAccount
    {
        public string IBAN { get; set; }
        public string Id { get; set; }
    }

    /// <summary>
    /// A bank (agent): its BIC, its clearing member id (BC) in a clearing system (ClrSysId code,
    /// e.g. CHBCC), its name and address, and another identification (Othr/Id).
    /// </summary>
    public class FinancialInstitution
    {
        public string BICFI { get; set; }
        public string BC { get; set; }
        public string ClrSysId { get; set; }
        public string Nm { get; set; }
        public IPostalAddress PstlAdr { get; } = new PostalAddress();
        public string Id { get; set; }
    }

    /// <summary>The creditor's reference (CdtrRefInf): its type by code (Cd) or proprietary name (Prtry), and the reference.</summary>
    public class CreditorReferenceInformation
    {
        public string Cd { get; set; }
        public string Prtry { get; set; }
        public string Ref { get; set; }
    }

    /// <summary>A referred document (RfrdDocInf): its number, typed by a proprietary name.</summary>
    public interface IDocumentInformation
    {
        string Ref { get; set; }
        string Prtry { get; set; }
    }

    public class DocumentInformation : IDocumentInformation
    {
        public string Ref { get; set; }
        public string Prtry { get; set; }
    }

    /// <summary>One structured remittance block (Strd).</summary>
    public interface IStandartRemittanceInformation
    {
        CreditorReferenceInformation CdtrRefInf { get; set; }
        List<IDocumentInformation> RfrdDocInf { get; }
    }

    public class StandartRemittanceInformation : IStandartRemittanceInformation
    {
        public CreditorReferenceInformation CdtrRefInf { get; set; }
        public List<IDocumentInformation> RfrdDocInf { get; } = new();
    }

    /// <summary>What a payment is for (RmtInf): unstructured lines and structured blocks.</summary>
    public class RemittanceInformation
    {
        public List<string> Ustrd { get; } = new();
        public List<IStandartRemittanceInformation> Strd { get; } = new();
    }

    /// <summary>One credit transfer to a creditor (CdtTrfTxInf).</summary>
    public interface ICreditorPaymentDetail
    {
        string InstrId { get; set; }
        string EndToEndId { get; set; }
        /// <summary>The transfer's unique end-to-end reference (UUID), written from pain.001.001.09 on.</summary>
        string UETR { get; set; }
        decimal Amount { get; set; }
        string CurrencyCode { get; set; }
        ChargeBearerTypeCode? ChrgBr { get; set; }
        string SvcLvl { get; set; }
        string LclInstrm { get; set; }
        ItemType PurposeType { get; set; }
        string Purpose { get; set; }
        IParty Cdtr { get; }
        IAccount CdtrAcct { get; }
        /// <summary>The creditor's bank (CdtrAgt).</summary>
        FinancialInstitution Bank { get; }
        RemittanceInformation RmtInf { get; }
    }

    public class CreditorPaymentDetail : ICreditorPaymentDetail
    {
        public string InstrId { get; set; }
        public string EndToEndId { get; set; }
        public string UETR { get; set; }
        public decimal Amount { get; set; }
        public string CurrencyCode { get; set; }
        public ChargeBearerTypeCode? ChrgBr { get; set; }
        public string SvcLvl { get; set; }
        public string LclInstrm { get; set; }
        public ItemType PurposeType { get; set; }
        public string Purpose { get; set; }
        public IParty Cdtr { get; } = new Party();
        public IAccount CdtrAcct { get; } = new CashAccount();
        public FinancialInstitution Bank { get; } = new FinancialInstitution();
        public RemittanceInformation RmtInf { get; } = new RemittanceInformation();
    }

    /// <summary>One payment block of credit transfers from one debtor account (PmtInf).</summary>
    public interface ICreditorPayment
    {
        string PmtInfId { get; set; }
        PaymentMethodCode PmtMtd { get; set; }
        bool BtchBookg { get; set; }
        DateTime ReqdExctnDt { get; set; }
        PriorityCode? InstrPrty { get; set; }
        /// <summary>The transfers are instant payments (service level INST).</summary>
        bool IsInstant { get; set; }
        /// <summary>Instant if possible (local instrument ITP).</summary>
        bool UseItp { get; set; }
        IParty Dbtr { get; }
        IAccount DbtrAcct { get; }
        CashAccountType? Tp { get; set; }
        /// <summary>The debtor's bank (DbtrAgt).</summary>
        FinancialInstitution Bank { get; }
        List<ICreditorPaymentDetail> CdtTrfTxInf { get; }
    }

    public class CreditorPayment : ICreditorPayment
    {
        public string PmtInfId { get; set; }
        public PaymentMethodCode PmtMtd { get; set; }
        public bool BtchBookg { get; set; }
        public DateTime ReqdExctnDt { get; set; }
        public PriorityCode? InstrPrty { get; set; }
        public bool IsInstant { get; set; }
        public bool UseItp { get; set; }
        public IParty Dbtr { get; } = new Party();
        public IAccount DbtrAcct { get; } = new CashAccount();
        public CashAccountType? Tp { get; set; }
        public FinancialInstitution Bank { get; } = new FinancialInstitution();
        public List<ICreditorPaymentDetail> CdtTrfTxInf { get; } = new();
    }

    /// <summary>One direct debit from a debtor (DrctDbtTxInf), under the debtor's mandate.</summary>
    public interface IDebtorPaymentDetail
    {
        string InstrId { get; set; }
        string EndToEndId { get; set; }
        decimal Amount { get; set; }
        string CurrencyCode { get; set; }
        string MndtId { get; set; }
        DateTime DtOfSgntr { get; set; }
        IParty Dbtr { get; }
        IAccount DbtrAcct { get; }
        FinancialInstitution DbtrAgt { get; }
        RemittanceInformation RmtInf { get; }
    }

    public class DebtorPaymentDetail : IDebtorPaymentDetail
    {
        public string InstrId { get; set; }
        public string EndToEndId { get; set; }
        public decimal Amount { get; set; }
        public string CurrencyCode { get; set; }
        public string MndtId { get; set; }
        public DateTime DtOfSgntr { get; set; }
        public IParty Dbtr { get; } = new Party();
        public IAccount DbtrAcct { get; } = new CashAccount();
        public FinancialInstitution DbtrAgt { get; } = new FinancialInstitution();
        public RemittanceInformation RmtInf { get; } = new RemittanceInformation();
    }

    /// <summary>The payment type of a direct debit block (PmtTpInf).</summary>
    public class DebtorPaymentTypeInformation
    {
        public DebtorServiceLevel SvcLvl { get; set; }
        public DebtorInstrument LclInstrm { get; set; }
    }

    /// <summary>
    /// One block of direct debits to one creditor account (PmtInf). SenderId is the creditor's
    /// identification (CdtrSchmeId); CdtrAgt.Id the identification the creditor has at its bank.
    /// </summary>
    public class DebtorPayment
    {
        public string PmtInfId { get; set; }
        public bool BtchBookg { get; set; }
        public DateTime ReqdColltnDt { get; set; }
        public DebtorPaymentTypeInformation PmtTpInf { get; } = new DebtorPaymentTypeInformation();
        public IParty Cdtr { get; } = new Party();
        public IAccount CdtrAcct { get; } = new CashAccount();
        public FinancialInstitution CdtrAgt { get; } = new FinancialInstitution();
        public string SenderId { get; set; }
        public List<IDebtorPaymentDetail> DrctDbtTxInf { get; } = new();
    }

    public static class UuidHelper
    {
        /// <summary>A new random UUID in its lower-case hyphenated form, as a UETR is written.</summary>
        public static string GenerateString() => Guid.NewGuid().ToString("D");
    }
}
