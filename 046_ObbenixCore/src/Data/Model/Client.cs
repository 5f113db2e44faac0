/*
 * Plain data class for one client row, loaded in ReconciliationSettingsRepository from the
 * context's Clients set by ClientID. That code reads only isDiscountSwissRounded from it.
 */
namespace Obbenix.Core.Data.Model
{
    public class Client
    {
        /// <summary>
        /// Get matches this against the client context's ClientId with SingleAsync, so exactly one
        /// row per id is expected.
        /// </summary>
        public int ClientID { get; set; }
        /// <summary>
        /// String properties default to empty, so a newly constructed instance never holds null in
        /// them.
        /// </summary>
        public string Code { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        public string tag { get; set; } = string.Empty;
        public string street { get; set; } = string.Empty;
        public string zip { get; set; } = string.Empty;
        public string city { get; set; } = string.Empty;
        public string telephone { get; set; } = string.Empty;
        public string person { get; set; } = string.Empty;
        public bool vatRequired { get; set; }
        public bool vatSimplefied { get; set; }
        public bool vatAgreed { get; set; }
        public string vatNumber { get; set; } = string.Empty;
        public bool vatPaymentBased { get; set; }
        public string remarks { get; set; } = string.Empty;
        public bool isTemplate { get; set; }
        /// <summary>
        /// DateTime.Now defaults take local time when the instance is constructed, not when it is
        /// saved.
        /// </summary>
        public DateTime backupTS { get; set; } = DateTime.Now;
        public DateTime lastTimestamp { get; set; } = DateTime.Now;
        public string version { get; set; } = string.Empty;
        public string verificationVersion { get; set; } = string.Empty;
        public bool isKCSwissRounded { get; set; }
        public bool isVATSwissRounded { get; set; }
        /// <summary>
        /// Copied unchanged into InvoicePaymentSettings.DiscountSwissRounded by
        /// ReconciliationSettingsRepository.ParseSettings.
        /// </summary>
        public bool isDiscountSwissRounded { get; set; }
        public int userFID { get; set; }
        public int xmlBackupState { get; set; }
        public DateTime modifyDate { get; set; } = DateTime.Now;
        public DateTime creationDate { get; set; } = DateTime.Now;
        public bool incSalesInvFreeNum { get; set; }
        public bool incPurchaseInvFreeNum { get; set; }
        public string buildNumber { get; set; } = string.Empty;
        public string passKey { get; set; } = string.Empty;
        public bool usePassInAPI { get; set; }
        public bool showAllLastTransaction { get; set; }
        public bool autoCreateCCPosting { get; set; }
        public int dmsProvider { get; set; }
        public bool allowBookClosedFY { get; set; }
        public string masterPassHash { get; set; } = string.Empty;
        /// <summary>
        /// No default is set, so a new instance holds Guid.Empty until assigned.
        /// </summary>
        public Guid GUID { get; set; }
        public bool isInvoiceAuthorized { get; set; }
    }
}
