/*
 * Builds fixed-width text records for payment orders: DTAGenerator handles the DTA transaction
 * types and LSVGenerator the LSV ones, both overriding generateRecord from
 * AbstractDTALSVGenerator. generateRecord writes a header from fields every record has, then
 * switches on TransactionType, casts the record to its concrete subtype and appends that type's
 * body. Bodies are chains of segments opened by the markers "01" to "06". Each field is padded
 * with Util.getFormattedField and gaps are filled with Util.getSymbols, so the declared widths add
 * up to fixed segment totals. Some segments are written only when their content is present, so
 * record length varies with the data. Neither class declares fields; each method builds its own
 * StringBuilder.
 */
using System.Text;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder;

namespace IxtaVik.Impl;

/// <summary>
/// Writes DTA records: TA_826, 827, 830, 832, 836 and 890 get a body, while TA_828, 829 and 831 get
/// a header and nothing else.
/// </summary>
internal class DTAGenerator : AbstractDTALSVGenerator
{
    /// <summary>
    /// The header comes first, and the body continues the segment 01 that the header opens. Each
    /// cast assumes the record's runtime class matches its TransactionType; a mismatch throws
    /// InvalidCastException. Types with empty cases, and any type not listed, return the header
    /// alone.
    /// </summary>
    public override string generateRecord(PaymentRecord record, int index)
    {
        var resultString = new StringBuilder();
        var transactionType = record.TransactionType;
        resultString.Append(generateHeader(record, index));

        switch (transactionType)
        {
            case TRANSACTION_TYPE.TA_826:
                resultString.Append(generateTA826Text((TA826PaymentRecord)record));
                break;
            case TRANSACTION_TYPE.TA_827:
                resultString.Append(generateTA827Text((TA827PaymentRecord)record));
                break;
            case TRANSACTION_TYPE.TA_828:
                break;
            case TRANSACTION_TYPE.TA_829:
                break;
            case TRANSACTION_TYPE.TA_830:
                resultString.Append(generateTA830Text((TA830PaymentRecord)record));
                break;
            case TRANSACTION_TYPE.TA_831:
                break;
            case TRANSACTION_TYPE.TA_832:
                resultString.Append(generateTA832Text((TA832PaymentRecord)record));
                break;
            case TRANSACTION_TYPE.TA_836:
                resultString.Append(generateTA836Text((TA836PaymentRecord)record));
                break;
            case TRANSACTION_TYPE.TA_890:
                resultString.Append(generateTA890Text((TA890PaymentRecord)record));
                break;
        }

        return resultString.ToString();
    }

    /// <summary>
    /// Apart from the type code, the declared widths sum to 2 + 6 + 12 + 5 + 6 + 7 + 5 + 5 + 1 + 1
    /// = 50. This assumes formatDate yields six characters, as the six-zero fill in the
    /// processing-date slot implies. The digits of the type code come on top.
    /// </summary>
    private string generateHeader(PaymentRecord record, int index)
    {
        var resultString = new StringBuilder();
        var transactionType = record.TransactionType;

        resultString.Append("01");
        // Only TA_826 and TA_827 carry a processing date. Other types get six zeros, so later
        // fields keep their offsets.
        resultString.Append((transactionType == TRANSACTION_TYPE.TA_826 || transactionType == TRANSACTION_TYPE.TA_827)
            ? Util.formatDate(record.ProcessingDate.DateTime)
            : Util.getSymbols(6, '0'));
        // The 12-character slot holds the recipient's clearing number only for TA_827 with
        // ShowHeaderClearing set; otherwise it is blank.
        resultString.Append((transactionType == TRANSACTION_TYPE.TA_827 && record.ShowHeaderClearing)
            ? Util.getFormattedField(record.AccountTo.ClearingNumber, 12, ' ', leftalign: true)
            : Util.getSymbols(12, ' '));
        resultString.Append(Util.getSymbols(5, '0'));
        resultString.Append(Util.formatDate(record.CreationDate.DateTime));
        // TA_890 blanks the sender clearing number. Every other type reads AccountFrom here, so
        // AccountFrom must be set for those types.
        resultString.Append((transactionType == TRANSACTION_TYPE.TA_890)
            ? Util.getSymbols(7, ' ')
            : Util.getFormattedField(record.AccountFrom.ClearingNumber, 7, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.DataFileSenderID, 5, ' ', leftalign: true));
        // The caller's index, zero-filled to five characters; it is the only header field that
        // varies per call rather than per record.
        resultString.Append(Util.getFormattedField(index.ToString(), 5, '0'));
        // Appends the enum's numeric value, not its name. Its digit count goes straight into the
        // header length.
        resultString.Append((int)transactionType);
        // PaymentType is written only for TA_827 and TA_836; other types get "0" in that position.
        resultString.Append((transactionType == TRANSACTION_TYPE.TA_827 || transactionType == TRANSACTION_TYPE.TA_836)
            ? record.PaymentType.ToString()
            : "0");
        resultString.Append('0');

        return resultString.ToString();
    }

    /// <summary>
    /// The first block sums to 5 + 11 + 24 + 6 + 3 + 12 + 14 = 75. Segment 02 is 2 + 4×20 + 46 =
    /// 128. Segment 03 follows unconditionally, and no segment here is optional.
    /// </summary>
    private string generateTA826Text(TA826PaymentRecord record)
    {
        var resultString = new StringBuilder();

        resultString.Append(Util.getFormattedField(record.DataFileCreatorID, 5, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.TransactionNumber, 11, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AccountNumber, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(6, ' '));
        resultString.Append(Util.getFormattedField(record.Currency, 3, ' ', leftalign: true));
        var amount = Util.formatDouble(record.Amount);
        resultString.Append(Util.getFormattedField(amount, 12, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(14, ' '));
        resultString.Append("02");
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine1, 20, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine2, 20, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine3, 20, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine4, 20, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(46, ' '));
        resultString.Append("03");
        resultString.Append("/C/");
        // The recipient account is zero-filled into only nine characters after "/C/", unlike the
        // space-padded, left-aligned account fields elsewhere.
        resultString.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 9, '0'));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine1, 20, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine2, 20, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine3, 20, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine4, 20, ' ', leftalign: true));

        // A reference of exactly 15 characters is left-aligned and space-padded in the
        // 27-character slot; any other length is zero-filled without the left-align flag. A null
        // reference throws here, because .Length is read first. Segment 03 then totals 2 + 3 + 9 +
        // 80 + 27 + 2 + 5 = 128.
        if (record.ESRReferenceNumber.Length == 15)
            resultString.Append(Util.getFormattedField(record.ESRReferenceNumber, 27, ' ', leftalign: true));
        else
            resultString.Append(Util.getFormattedField(record.ESRReferenceNumber, 27, '0'));

        resultString.Append(Util.getFormattedField(record.ESRCheckDigit, 2, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(5, ' '));

        return resultString.ToString();
    }

    /// <summary>
    /// The first block matches TA_826 (75 characters). Segment 02 uses 24-character address lines:
    /// 2 + 96 + 30 = 128. After the fixed segment 03, two optional segments follow.
    /// </summary>
    private string generateTA827Text(TA827PaymentRecord record)
    {
        var resultString = new StringBuilder();

        resultString.Append(Util.getFormattedField(record.DataFileCreatorID, 5, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.TransactionNumber, 11, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AccountNumber, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(6, ' '));
        resultString.Append(Util.getFormattedField(record.Currency, 3, ' ', leftalign: true));
        var amount = Util.formatDouble(record.Amount);
        resultString.Append(Util.getFormattedField(amount, 12, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(14, ' '));
        resultString.Append("02");
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine4, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(30, ' '));
        resultString.Append("03");
        resultString.Append("/C/");
        resultString.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 27, ' ', leftalign: true));
        // The recipient's four address lines take 24-character slots each. That keeps segment 03 at 2
        // + 3 + 27 + 24 + 24 + 24 + 24 = 128.
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine4, 24, ' ', leftalign: true));

        // Segment 04 (2 + 4×28 + 14 = 128) is skipped when isReasonForPaymentEmpty reports no
        // text, so a record can jump from 03 straight to 05.
        if (!record.isReasonForPaymentEmpty())
        {
            resultString.Append("04");
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine1, 28, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine2, 28, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine3, 28, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine4, 28, ' ', leftalign: true));
            resultString.Append(Util.getSymbols(14, ' '));
        }

        // Segment 05 is written only for POSTAL payments, and EndBeneficiary is read only on this
        // path. Its widths sum to 2 + 3 + 27 + 96 = 128.
        if (record.InternalPaymentType == TA_827_PAYMENT.POSTAL)
        {
            resultString.Append("05");
            resultString.Append("/C/");
            resultString.Append(Util.getFormattedField(record.EndBeneficiary.AccountNumber, 27, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.EndBeneficiary.AddressLine1, 24, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.EndBeneficiary.AddressLine2, 24, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.EndBeneficiary.AddressLine3, 24, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.EndBeneficiary.AddressLine4, 24, ' ', leftalign: true));
        }

        return resultString.ToString();
    }

    /// <summary>
    /// The first block puts the value date where TA_826/827 leave six spaces. It widens the amount
    /// from 12 to 15 characters by shrinking the trailing fill from 14 to 11, so it still sums to
    /// 75. Segments 02 to 04 are fixed; 05 and 06 are optional.
    /// </summary>
    private string generateTA830Text(TA830PaymentRecord record)
    {
        var resultString = new StringBuilder();

        resultString.Append(Util.getFormattedField(record.DataFileCreatorID, 5, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.TransactionNumber, 11, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AccountNumber, 24, ' ', leftalign: true));
        resultString.Append(Util.formatDate(record.ValueDate.DateTime));
        resultString.Append(Util.getFormattedField(record.Currency, 3, ' ', leftalign: true));
        var amount = Util.formatDouble(record.Amount);
        resultString.Append(Util.getFormattedField(amount, 15, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(11, ' '));
        resultString.Append("02");
        // A conversion rate of exactly 0 leaves the 12-character slot blank instead of writing a
        // formatted zero. Segment 02 sums to 2 + 12 + 96 + 18 = 128.
        var conversionRate = "";
        if (record.ConversionRate != 0d)
            conversionRate = Util.formatDouble(record.ConversionRate);

        resultString.Append(Util.getFormattedField(conversionRate, 12, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine4, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(18, ' '));
        resultString.Append("03");
        // IdentificationOfBankAddress is appended raw, without padding. The rest of segment 03
        // adds up to 2 + 3 + 21 + 96 + 5 = 127, so the identifier's length sets the segment's
        // final length.
        resultString.Append(record.IdentificationOfBankAddress);
        resultString.Append("/C/");
        resultString.Append(Util.getFormattedField(record.BeneficiaryBank.AccountNumber, 21, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.BeneficiaryBank.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.BeneficiaryBank.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.BeneficiaryBank.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.BeneficiaryBank.AddressLine4, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(5, ' '));
        // Segment 04 carries the final recipient after the bank in 03: 2 + 3 + 21 + 96 + 6 = 128.
        resultString.Append("04");
        resultString.Append("/C/");
        resultString.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 21, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine4, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(6, ' '));

        // Segments 05 and 06 are checked independently, so either, both or neither may appear.
        // Each is 2 + 4×30 + 6 = 128.
        if (!record.isReasonForPaymentEmpty())
        {
            resultString.Append("05");
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine1, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine2, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine3, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine4, 30, ' ', leftalign: true));
            resultString.Append(Util.getSymbols(6, ' '));
        }

        if (!record.isBankPaymentInstructionEmpty())
        {
            resultString.Append("06");
            resultString.Append(Util.getFormattedField(record.BankPaymentInstructionLine1, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.BankPaymentInstructionLine2, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.BankPaymentInstructionLine3, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.BankPaymentInstructionLine4, 30, ' ', leftalign: true));
            resultString.Append(Util.getSymbols(6, ' '));
        }

        return resultString.ToString();
    }

    /// <summary>
    /// Like TA_830 but without the bank-address segment. The recipient moves up to 03, and the
    /// optional reason and instruction segments become 04 and 05.
    /// </summary>
    private string generateTA832Text(TA832PaymentRecord record)
    {
        var resultString = new StringBuilder();

        resultString.Append(Util.getFormattedField(record.DataFileCreatorID, 5, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.TransactionNumber, 11, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AccountNumber, 24, ' ', leftalign: true));
        resultString.Append(Util.formatDate(record.ValueDate.DateTime));
        resultString.Append(Util.getFormattedField(record.Currency, 3, ' ', leftalign: true));
        var amount = Util.formatDouble(record.Amount);
        resultString.Append(Util.getFormattedField(amount, 15, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(11, ' '));
        resultString.Append("02");
        // Unlike TA_830 and TA_836, a zero conversion rate is still formatted here rather than
        // left blank.
        var conversionRate = Util.formatDouble(record.ConversionRate);
        resultString.Append(Util.getFormattedField(conversionRate, 12, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine4, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(18, ' '));
        // Recipient segment: 2 + 3 + 21 + 96 + 6 = 128.
        resultString.Append("03");
        resultString.Append("/C/");
        resultString.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 21, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine4, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(6, ' '));

        // The optional segments 04 and 05 are each 2 + 4×30 + 6 = 128 and are tested separately.
        if (!record.isReasonForPaymentEmpty())
        {
            resultString.Append("04");
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine1, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine2, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine3, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.ReasonForPaymentLine4, 30, ' ', leftalign: true));
            resultString.Append(Util.getSymbols(6, ' '));
        }

        if (!record.isBankPaymentInstructionEmpty())
        {
            resultString.Append("05");
            resultString.Append(Util.getFormattedField(record.BankPaymentInstructionLine1, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.BankPaymentInstructionLine2, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.BankPaymentInstructionLine3, 30, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.BankPaymentInstructionLine4, 30, ' ', leftalign: true));
            resultString.Append(Util.getSymbols(6, ' '));
        }

        return resultString.ToString();
    }

    /// <summary>
    /// Uses 35-character lines in segments 02 to 05, and all four are written unconditionally. The
    /// first block is the same 75 characters as TA_830.
    /// </summary>
    private string generateTA836Text(TA836PaymentRecord record)
    {
        var resultString = new StringBuilder();

        resultString.Append(Util.getFormattedField(record.DataFileCreatorID, 5, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.TransactionNumber, 11, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AccountNumber, 24, ' ', leftalign: true));
        resultString.Append(Util.formatDate(record.ValueDate.DateTime));
        resultString.Append(Util.getFormattedField(record.Currency, 3, ' ', leftalign: true));
        var amount = Util.formatDouble(record.Amount);
        resultString.Append(Util.getFormattedField(amount, 15, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(11, ' '));
        resultString.Append("02");
        var conversionRate = "";
        if (record.ConversionRate != 0d)
            conversionRate = Util.formatDouble(record.ConversionRate);

        resultString.Append(Util.getFormattedField(conversionRate, 12, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine1, 35, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine3, 35, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine4, 35, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(9, ' '));
        resultString.Append("03");
        // The identifier is appended raw, followed by two institution lines and a 34-character
        // account. That is 2 + 70 + 34 + 21 = 127 before the identifier's own length.
        resultString.Append(record.IdentificationOfBankAddress);
        resultString.Append(Util.getFormattedField(record.BeneficiaryInstitutionLine1, 35, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.BeneficiaryInstitutionLine2, 35, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 34, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(21, ' '));
        resultString.Append("04");
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine1, 35, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine3, 35, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine4, 35, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(21, ' '));
        resultString.Append("05");
        // IdentificationPurpose is also appended unpadded. The remaining fields sum to 2 + 105 + 1
        // + 19 = 127.
        resultString.Append(record.IdentificationPurpose);
        resultString.Append(Util.getFormattedField(record.PurposeLine1, 35, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.PurposeLine2, 35, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.PurposeLine3, 35, ' ', leftalign: true));
        // RulesForCharges is rendered with ToString into a one-character slot.
        resultString.Append(Util.getFormattedField(record.RulesForCharges.ToString(), 1, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(19, ' '));

        return resultString.ToString();
    }

    /// <summary>
    /// The body is only the amount in 16 characters plus 59 spaces, 75 in total like the other
    /// first blocks. No account or address data is read.
    /// </summary>
    private string generateTA890Text(TA890PaymentRecord record)
    {
        var resultString = new StringBuilder();

        var amount = Util.formatDouble(record.Amount);
        resultString.Append(Util.getFormattedField(amount, 16, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(59, ' '));

        return resultString.ToString();
    }
}

/// <summary>
/// Writes LSV records: TA_870 gets a full body, TA_890 gets the amount-only body, and any other
/// type gets a header alone.
/// </summary>
internal class LSVGenerator : AbstractDTALSVGenerator
{
    /// <summary>
    /// Same flow as the DTA writer: the header, then a body chosen by TransactionType. A record
    /// whose class doesn't match its type fails at the cast.
    /// </summary>
    public override string generateRecord(PaymentRecord record, int index)
    {
        var resultString = new StringBuilder();

        var transactionType = record.TransactionType;

        resultString.Append(generateHeader(record, index));

        switch (transactionType)
        {
            case TRANSACTION_TYPE.TA_870:
                resultString.Append(generateTA870Text((TA870PaymentRecord)record));
                break;
            case TRANSACTION_TYPE.TA_890:
                resultString.Append(generateTA890Text((TA890PaymentRecord)record));
                break;
        }

        return resultString.ToString();
    }

    /// <summary>
    /// Same slot widths as the DTA header, but the clearing numbers swap: AccountFrom's goes in the
    /// 12-character slot and AccountTo's in the 7-character slot. Every type except TA_890 gets the
    /// processing date; TA_890 gets zeros and blanks.
    /// </summary>
    private string generateHeader(PaymentRecord record, int index)
    {
        var resultString = new StringBuilder();

        var transactionType = record.TransactionType;

        resultString.Append("01");
        resultString.Append((transactionType == TRANSACTION_TYPE.TA_890)
            ? Util.getSymbols(6, '0')
            : Util.formatDate(record.ProcessingDate.DateTime));
        resultString.Append((transactionType == TRANSACTION_TYPE.TA_890)
            ? Util.getSymbols(12, ' ')
            : Util.getFormattedField(record.AccountFrom.ClearingNumber, 12, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(5, '0'));
        resultString.Append(Util.formatDate(record.CreationDate.DateTime));
        resultString.Append((transactionType == TRANSACTION_TYPE.TA_890)
            ? Util.getSymbols(7, ' ')
            : Util.getFormattedField(record.AccountTo.ClearingNumber, 7, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.DataFileSenderID, 5, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(index.ToString(), 5, '0'));
        resultString.Append((int)transactionType);
        // Two constant zeros close the header. There is no payment-type digit here, unlike the DTA
        // header.
        resultString.Append('0');
        resultString.Append('0');

        return resultString.ToString();
    }

    /// <summary>
    /// The first block reads AccountTo where the DTA bodies read AccountFrom, and AccountFrom
    /// appears in segment 03 after "/C/". Widths: 75 for the first block, then 2 + 96 + 30 = 128
    /// and 2 + 3 + 21 + 96 + 6 = 128.
    /// </summary>
    private string generateTA870Text(TA870PaymentRecord record)
    {
        var resultString = new StringBuilder();

        resultString.Append(Util.getFormattedField(record.DataFileCreatorID, 5, ' ', leftalign: true));
        // TransactionNumber is converted with ToString and zero-filled to 11 characters, not
        // left-aligned with spaces as in the DTA bodies.
        resultString.Append(Util.getFormattedField(record.TransactionNumber.ToString(), 11, '0'));
        resultString.Append(Util.getFormattedField(record.AccountTo.AccountNumber, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(6, ' '));
        resultString.Append(Util.getFormattedField(record.Currency, 3, ' ', leftalign: true));
        var amount = Util.formatDouble(record.Amount);
        resultString.Append(Util.getFormattedField(amount, 12, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(14, ' '));
        resultString.Append("02");
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountTo.AddressLine4, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(30, ' '));
        resultString.Append("03");
        resultString.Append("/C/");
        resultString.Append(Util.getFormattedField(record.AccountFrom.AccountNumber, 21, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine1, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine2, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine3, 24, ' ', leftalign: true));
        resultString.Append(Util.getFormattedField(record.AccountFrom.AddressLine4, 24, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(6, ' '));

        // Segment 04 (2 + 3×35 + 21 = 128) is written only when IsMessageEmpty returns false.
        if (!record.IsMessageEmpty())
        {
            resultString.Append("04");
            resultString.Append(Util.getFormattedField(record.MessageLine1, 35, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.MessageLine2, 35, ' ', leftalign: true));
            resultString.Append(Util.getFormattedField(record.MessageLine3, 35, ' ', leftalign: true));
            resultString.Append(Util.getSymbols(21, ' '));
        }

        return resultString.ToString();
    }

    /// <summary>
    /// Same layout as DTAGenerator.generateTA890Text: a 16-character amount and 59 spaces.
    /// </summary>
    private string generateTA890Text(TA890PaymentRecord record)
    {
        var resultString = new StringBuilder();

        var amount = Util.formatDouble(record.Amount);
        resultString.Append(Util.getFormattedField(amount, 16, ' ', leftalign: true));
        resultString.Append(Util.getSymbols(59, ' '));

        return resultString.ToString();
    }
}
