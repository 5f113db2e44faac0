/*
 * Plain data holder for a client record: an int id and a Guid, address and contact text,
 * timestamps, rounding and VAT flags, and two flags about free invoice numbers. It also holds the
 * client's lists of fiscal years and VAT periods. The constructor sets the Guid to Guid.Empty and
 * the int keys to -1. It creates both lists empty, so callers can add to them at once.
 */
namespace NorteNix.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Client
    {
        public int id { get; set; }
        public Guid guid { get; set; }
        public int fiscalYearFID { get; set; }
        public int currencyFID { get; set; }
        public string name { get; set; }
        public string code { get; set; }
        public string person { get; set; }
        public string city { get; set; }
        public string street { get; set; }
        public string remarks { get; set; }
        public string telephone { get; set; }
        public string zip { get; set; }
        public string vatNumber { get; set; }
        /// <summary>
        /// The constructor does not set backupTS or lastTimestamp, so both start at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime backupTS { get; set; }
        public DateTime lastTimestamp { get; set; }
        public bool isDiscountSwissRounded { get; set; }
        public bool isKCSwissRounded { get; set; }
        public bool isTemplate { get; set; }
        public bool isVATSwissRounded { get; set; }
        public bool vatAgreed { get; set; }
        public bool vatPaymentBased { get; set; }
        public bool vatRequired { get; set; }
        public bool vatSimplefied { get; set; }
        public bool isCurrent { get; set; }
        public bool isPasswordProtected { get; set; }
        public bool isLastUsedClient { get; set; }
        public string currencyCode { get; set; }
        public bool creditorFreeInvoiceNumberUniqueAndAscending { get; set; }
        public bool debtorFreeInvoiceNumberUniqueAndAscending { get; set; }

        /// <summary>
        /// Callers fill both lists. The class does not check that fiscalYearFID matches any entry
        /// in fiscalYears.
        /// </summary>
        public IList<FiscalYear> fiscalYears { get; set; }
        public IList<VATPeriod> vatPeriods { get; set; }

        public Client()
        {
            guid = Guid.Empty;
            id = -1;
            fiscalYearFID = -1;
            currencyFID = -1;
            fiscalYears = new List<FiscalYear>();
            vatPeriods = new List<VATPeriod>();
        }
    }
}
