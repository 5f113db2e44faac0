namespace IxtaVik.ESR
{
    [TzConfigClass]
	public class ESRSettings
	{
		public ESRSettings()
		{
            // Defaults: party number from index 15, 6 long, and invoice number from index 21, 6
            // long.
            UseReferenceNumber = true;
            TrimInvoiceFreeNumber = true;
            TrimPartyFreeNumber = true;
            PartyNumIndex = 15;
            PartyNumLength = 6;
            InvoiceNumIndex = 21;
            InvoiceNumLength = 6;
		}

        /// <summary>
        /// The lenght of the extracted InvoiceNum, if used
        /// </summary>
        public int InvoiceNumLength {get;set;}

        /// <summary>
        /// The lenght of the extracted PartyNum, if used
        /// </summary>
        public int PartyNumLength { get; set; }

        /// <summary>
        /// The startindex of the InvoiceNum, if used
        /// </summary>
        public int InvoiceNumIndex { get; set; }

        /// <summary>
        /// The startindex of the PartyNum, if used
        /// </summary>
        public int PartyNumIndex { get; set; }

		/// <summary>
		/// Should the received referencenumber be used to sort the esr,
		/// works only with correct type 27
		/// </summary>
		public bool UseReferenceNumber {get;set;}


		/// <summary>
		/// Should the partyfree number to sort the esrs
		/// </summary>
		public bool UsePartyFreeNumber {get;set;}


		/// <summary>
		/// Should the the invoicefree number been used to sort the esrs
		/// </summary>
		public bool UseInvoiceFreeNumber {get;set;}

		
		/// <summary>
		/// The tolerance amount for discount in esrs
		/// </summary>
		public decimal DiscountToleranceAmount {get;set;}

		
		/// <summary>
		/// The tolerance amount for writeoff in esrs
		/// </summary>
		public decimal WriteOffToleranceAmount {get;set;}

        public bool TrimInvoiceFreeNumber { get; set; }
        public bool TrimPartyFreeNumber { get; set; }
        public int ToleranceDays { get; set; }

        public TzDataTable ToDataTable()
        {
            TzDataTable dt = new TzDataTable(TzTable.ESRDetail);
            TzDataRow row = dt.NewRow();
            dt.Rows.Add(row);
            row[TzESRDetailFilter.invoiceNumIndex].Value = InvoiceNumIndex;
            row[TzESRDetailFilter.invoiceNumLength].Value = InvoiceNumLength;
            row[TzESRDetailFilter.partyNumIndex].Value = PartyNumIndex;
            row[TzESRDetailFilter.partyNumLength].Value = PartyNumLength;
            row[TzESRDetailFilter.useReferenceNumber].Value = UseReferenceNumber;
            row[TzESRDetailFilter.usePartyFreeNumber].Value = UsePartyFreeNumber;
            row[TzESRDetailFilter.useInvoiceFreeNumber].Value = UseInvoiceFreeNumber;
            row[TzESRDetailFilter.discountToleranceAmount].Value = DiscountToleranceAmount;
            row[TzESRDetailFilter.writeOffToleranceAmount].Value = WriteOffToleranceAmount;
            row[TzESRDetailFilter.trimInvoiceFreeNumber].Value = TrimInvoiceFreeNumber;
            row[TzESRDetailFilter.trimPartyFreeNumber].Value = TrimPartyFreeNumber;
            row[TzESRDetailFilter.toleranceDays].Value = ToleranceDays;
            return dt;
        }

        public void FromDataTable(TzDataTable dt)
        {
            // Reads only the first row; an empty table throws.
            TzDataRow row = dt.Rows[0];
            InvoiceNumIndex = row[TzESRDetailFilter.invoiceNumIndex].IntValue;
            InvoiceNumLength = row[TzESRDetailFilter.invoiceNumLength].IntValue;
            PartyNumIndex = row[TzESRDetailFilter.partyNumIndex].IntValue;
            PartyNumLength = row[TzESRDetailFilter.partyNumLength].IntValue;
            UseReferenceNumber = row[TzESRDetailFilter.useReferenceNumber].BooleanValue;
            UsePartyFreeNumber = row[TzESRDetailFilter.usePartyFreeNumber].BooleanValue;
            UseInvoiceFreeNumber = row[TzESRDetailFilter.useInvoiceFreeNumber].BooleanValue;
            DiscountToleranceAmount = row[TzESRDetailFilter.discountToleranceAmount].DecimalValue;
            WriteOffToleranceAmount = row[TzESRDetailFilter.writeOffToleranceAmount].DecimalValue;
            TrimInvoiceFreeNumber = row[TzESRDetailFilter.trimInvoiceFreeNumber].BooleanValue;
            TrimPartyFreeNumber = row[TzESRDetailFilter.trimPartyFreeNumber].BooleanValue;
            ToleranceDays = row[TzESRDetailFilter.toleranceDays].IntValue;
        }
	}
}
