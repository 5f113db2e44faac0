namespace NorteNix.Models
{
    using System;

    /// <summary>
    /// VAT period of a client; the dates bound the postings it takes in.
    /// </summary>
    public class VATPeriod
    {
        public int id { get; set; }
        public DateTime dateFrom { get; set; }
        public DateTime dateUntil { get; set; }

        /// <summary>
        /// An id of -1 marks the period not yet stored.
        /// </summary>
        public VATPeriod()
        {
            id = -1;
        }
    }
}
