using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace OBBENIX_ISO20022
{
    /// <summary>
    /// A payment file the server writes (pain.001, pain.008): the XML document of one message,
    /// with the group header (message id, creation time, number and sum of the transactions, the
    /// initiating party and the software that wrote it) and the parts that credit transfers and
    /// direct debits share. The 2019 versions (pain.001.001.09, pain.008.001.08) write BICFI
    /// instead of BIC and the software as contact channels (NAME, VRSN).
    /// </summary>
    public abstract class PaymentDocumentManager : DocumentManager
    {
        private static readonly XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

        protected PaymentDocumentManager(IParty initiatingParty, XNamespace ns, bool isVersion2019)
        {
            InitiatingParty = initiatingParty;
            Ns = ns;
            IsVersion2019 = isVersion2019;
        }

        protected IParty InitiatingParty { get; }

        public string SoftwareName { get; set; }

        public string SoftwareVersion { get; set; }

        public string MessageID { get; set; }

        /// <summary>The creation time written (CreDtTm): the time the manager was made.</summary>
        protected DateTime CreationDateTime { get; } = DateTime.Now;

        protected XNamespace Ns { get; }

        protected bool IsVersion2019 { get; }

        public override string Serialize()
        {
            var document = new XDocument(
                new XDeclaration("1.0", "UTF-8", null),
                El("Document", new XAttribute(XNamespace.Xmlns + "xsi", xsi), Message()));
            return document.Declaration + Environment.NewLine + document;
        }

        /// <summary>The message element (CstmrCdtTrfInitn, CstmrDrctDbtInitn) with its header and payments.</summary>
        protected abstract XElement Message();

        protected XElement GroupHeader(int numberOfTransactions, decimal controlSum)
        {
            XElement software;
            if (IsVersion2019)
            {
                var channels = new[] { Contact("NAME", SoftwareName), Contact("VRSN", SoftwareVersion) }.Where(c => c != null).ToArray();
                software = channels.Length == 0 ? null : El("CtctDtls", channels);
            }
            else
            {
                software = string.IsNullOrEmpty(SoftwareName) && string.IsNullOrEmpty(SoftwareVersion)
                    ? null
                    : El("CtctDtls", Opt("Nm", SoftwareName), Opt("Othr", SoftwareVersion));
            }

            return El("GrpHdr",
                El("MsgId", MessageID),
                El("CreDtTm", CreationDateTime.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture)),
                El("NbOfTxs", numberOfTransactions.ToString(CultureInfo.InvariantCulture)),
                El("CtrlSum", Amount(controlSum)),
                El("InitgPty", Opt("Nm", InitiatingParty?.Nm), software));
        }

        private XElement Contact(string channel, string id) => string.IsNullOrEmpty(id) ? null : El("Othr", El("ChanlTp", channel), El("Id", id));

        protected XElement El(string name, params object[] content) => new XElement(Ns + name, content);

        /// <summary>The element, or nothing for an empty value.</summary>
        protected XElement Opt(string name, string value) => string.IsNullOrEmpty(value) ? null : El(name, value);

        protected static string Amount(decimal amount) => amount.ToString("0.00", CultureInfo.InvariantCulture);

        protected static string Date(DateTime date) => date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        protected static string Bool(bool value) => value ? "true" : "false";

        protected XElement Party(string name, IParty party) => El(name, Opt("Nm", party.Nm), Address(party.PstlAdr));

        protected XElement Address(IPostalAddress address)
        {
            if (address == null)
                return null;
            var parts = new[] { Opt("StrtNm", address.StrtNm), Opt("BldgNb", address.BldgNb), Opt("PstCd", address.PstCd), Opt("TwnNm", address.TwnNm), Opt("Ctry", address.Ctry) }
                .Where(p => p != null).ToArray();
            return parts.Length == 0 ? null : El("PstlAdr", parts);
        }

        /// <summary>An account by its IBAN, or else by its other identification.</summary>
        protected XElement Account(string name, IAccount account, params object[] more) =>
            El(name, El("Id", string.IsNullOrEmpty(account.IBAN) ? El("Othr", El("Id", account.Id)) : El("IBAN", account.IBAN)), more);

        /// <summary>A bank by BIC, clearing member id, name and address, and other identification; nothing when none is known.</summary>
        protected XElement Agent(string name, FinancialInstitution agent)
        {
            var clearing = string.IsNullOrEmpty(agent.BC)
                ? null
                : El("ClrSysMmbId", string.IsNullOrEmpty(agent.ClrSysId) ? null : El("ClrSysId", El("Cd", agent.ClrSysId)), El("MmbId", agent.BC));
            var parts = new[] { Opt(IsVersion2019 ? "BICFI" : "BIC", agent.BICFI), clearing, Opt("Nm", agent.Nm), Address(agent.PstlAdr),
                string.IsNullOrEmpty(agent.Id) ? null : El("Othr", El("Id", agent.Id)) }.Where(p => p != null).ToArray();
            return parts.Length == 0 ? null : El(name, El("FinInstnId", parts));
        }

        /// <summary>The unstructured lines (140 characters at most) and the structured blocks; nothing when there are none.</summary>
        protected XElement Remittance(RemittanceInformation remittance)
        {
            var parts = remittance.Ustrd.Where(u => !string.IsNullOrWhiteSpace(u)).Select(u => (object)El("Ustrd", u.Length > 140 ? u.Substring(0, 140) : u))
                .Concat(remittance.Strd.Select(Structured)).ToArray();
            return parts.Length == 0 ? null : El("RmtInf", parts);
        }

        private XElement Structured(IStandartRemittanceInformation structured)
        {
            var reference = structured.CdtrRefInf;
            return El("Strd",
                structured.RfrdDocInf.Select(d => El("RfrdDocInf",
                    string.IsNullOrEmpty(d.Prtry) ? null : El("Tp", El("CdOrPrtry", El("Prtry", d.Prtry))),
                    Opt("Nb", d.Ref))),
                reference == null ? null : El("CdtrRefInf",
                    !string.IsNullOrEmpty(reference.Cd) ? El("Tp", El("CdOrPrtry", El("Cd", reference.Cd)))
                    : !string.IsNullOrEmpty(reference.Prtry) ? El("Tp", El("CdOrPrtry", El("Prtry", reference.Prtry))) : null,
                    Opt("Ref", reference.Ref)));
        }
    }

    /// <summary>
    /// The rules of a pain.001 version. Both versions type a creditor reference alike: an RF
    /// creditor reference (ISO 11649) by the code SCOR, any other (the 27-digit QR reference) by
    /// the proprietary name QRR.
    /// </summary>
    public interface ISpecification
    {
        void SetCreditorReferenceInformationType(CreditorReferenceInformation creditorReferenceInformation, string reference);
    }

    /// <summary>The rules of a pain.008 version: the manager that writes SEPA direct debits in it.</summary>
    public interface IPain008Specification
    {
        pain_008_001Manager CreateSepaManager(IParty initiatingParty);
    }

    public static class SpecificationHelper
    {
        public static ISpecification GetSpecification(SpecificationVersion version) => new Pain001Specification();

        public static IPain008Specification GetSpecification(Pain008SpecificationVersion version) => new Pain008Specification(version);

        private sealed class Pain001Specification : ISpecification
        {
            public void SetCreditorReferenceInformationType(CreditorReferenceInformation creditorReferenceInformation, string reference)
            {
                if ((reference ?? string.Empty).TrimStart().StartsWith("RF", StringComparison.OrdinalIgnoreCase))
                    creditorReferenceInformation.Cd = "SCOR";
                else
                    creditorReferenceInformation.Prtry = "QRR";
            }
        }

        private sealed class Pain008Specification : IPain008Specification
        {
            private readonly Pain008SpecificationVersion version;

            public Pain008Specification(Pain008SpecificationVersion version)
            {
                this.version = version;
            }

            public pain_008_001Manager CreateSepaManager(IParty initiatingParty) => version switch
            {
                Pain008SpecificationVersion.Pain_008_001_08 => new pain_008_001_08Manager(initiatingParty),
                _ => new pain_008_001_02Manager(initiatingParty),
            };
        }
    }
}
