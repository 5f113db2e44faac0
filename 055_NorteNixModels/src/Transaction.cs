/*
 * Plain data holder for a transaction header and its postings. The constructor starts
 * fiscalYearFID, userFID, numRangeFID and docNum at -1, transactionTypeFID at 2, isConfirmed at
 * true and postings as an empty list. Invoice replaces the type with 3 for the Transaction it
 * creates. id and reportFID stay Guid.Empty until assigned.
 */
namespace NorteNix.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class Transaction
    {
        public Guid id { get; set; }
        public int fiscalYearFID { get; set; }
        public int userFID { get; set; }
        public int transactionTypeFID { get; set; }
        public string docType { get; set; }
        [Required]
        public int docNum { get; set; }
        public DateTime docDate { get; set; }
        public DateTime modifyDate { get; set; }
        public bool isConfirmed { get; set; }
        public int numRangeFID { get; set; }
        public bool hasDocument { get; set; }
        public string barCode { get; set; }
        public Guid reportFID { get; set; }
        public List<Posting> postings { get; set; }
        public Transaction()
        {
            fiscalYearFID = -1;
            userFID = -1;
            transactionTypeFID = 2;
            numRangeFID = -1;
            postings = new List<Posting>();
            isConfirmed = true;
            docNum = -1;
        }
    }
}
