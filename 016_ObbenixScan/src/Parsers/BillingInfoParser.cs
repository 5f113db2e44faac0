/*
 * Parses the billing-information line of a QR bill, a slash-delimited tag string. TokenReader
 * splits the text into tokens with numeric keys, and each known key fills one field of a
 * BillingInformation; unknown keys are ignored. VAT and payment-condition values share a list
 * format of semicolon-separated entries with colon-separated parts, handled by GetKeyValues. Blank
 * input, input whose first token cannot be read, and a leading token with an empty key whose value
 * is not S1 all return null.
 */
namespace Obbenix.Scan.Parsers;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Helpers;
using QrBillData;
using Services;

public class BillingInfoParser : IBillingInfoParser
{
    /// <summary>
    /// Format marker expected as the value of a leading token with an empty key, as in input
    /// starting "//S1/".
    /// </summary>
    public const string SUPPORTED_FORMAT = "S1";
    public const string BILL_NUMBER_KEY = "10";
    public const string VOUCHER_DATE_KEY = "11";
    public const string CUSTOMER_REFERENCE_KEY = "20";
    public const string VAT_KEY = "30";
    public const string VAT_DATE_KEY = "31";
    public const string VAT_DETAILS_KEY = "32";
    public const string VAT_IMPORT_TAX_KEY = "33";
    public const string CONDITIONS_KEY = "40";

    public BillingInfoParser()
    {
    }

    public BillingInformation? Parse(string input, ILogger? logger = null)
    {
        if (string.IsNullOrWhiteSpace(input))
            return null;

        var tokenReader = new TokenReader(input);

        Token? token;

        try
        {
            // Only this first read is guarded; a TokenReaderException from a later read reaches
            // the caller.
            token = tokenReader.Read();
        }
        catch (TokenReaderException)
        {
            // It is not an structured invalid format string and it is ignored.
            logger?.Info($"Input string is not dstructured invalid string: {input}");
            return null;
        }

        // For "//S1/10/123" the first token has key "" and value "S1", so parsing goes on.
        if (token.Key == string.Empty && token.Value != SUPPORTED_FORMAT)
            return null;

        var billingInformation = new BillingInformation();

        // A later token with the same key overwrites the earlier value.
        while ((token = tokenReader.Read()) != null)
        {
            switch (token.Key)
            {
                case BILL_NUMBER_KEY:
                    billingInformation.BillNumber = token.Value;
                    break;

                case VOUCHER_DATE_KEY:
                    // Dates are six digits: a two-digit year, then month and day. A value that
                    // does not parse leaves the field unset.
                    if (DateTime.TryParseExact(token.Value, "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None,
                            out var vaucherDate))
                        billingInformation.VaucherDate = vaucherDate;
                    break;

                case CUSTOMER_REFERENCE_KEY:
                    billingInformation.CustomerReference = token.Value;
                    break;

                case VAT_KEY:
                    billingInformation.VatNumber = token.Value;
                    break;

                case VAT_DATE_KEY:
                    // Six characters give one date and twelve give a from/to pair; any other
                    // length, or a half that does not parse, leaves VatDates null.
                    if (token.Value.Length == 6 && DateTime.TryParseExact(token.Value, "yyMMdd", CultureInfo.InvariantCulture,
                            DateTimeStyles.None, out var vatDate))
                        billingInformation.VatDates = new[] { vatDate };
                    else if (token.Value.Length == 12 && DateTime.TryParseExact(token.Value.Substring(0, 6), "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var vatFromDate) &&
                        DateTime.TryParseExact(token.Value.Substring(6, 6), "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var vatToDate))
                        billingInformation.VatDates = new[] { vatFromDate, vatToDate };
                    break;

                case VAT_DETAILS_KEY:
                    billingInformation.VatDetails = this.GetVat(token.Value);
                    break;

                case VAT_IMPORT_TAX_KEY:
                    billingInformation.VatImportTax = this.GetVat(token.Value);
                    break;

                case CONDITIONS_KEY:
                    billingInformation.Conditions = GetConditions(token.Value);
                    break;
            }
        }

        return billingInformation;
    }

    private Vat[] GetVat(string input)
    {
        // Each entry is rate:amount, e.g. "7.7:1000;2.5" gives rate 7.7 with amount 1000 and rate
        // 2.5 with a null amount; a missing rate becomes 0.
        return this.GetKeyValues(input).Select(kv => new Vat {Rate = kv.Key.ToDecimal().GetValueOrDefault(), Amount = kv.Value.ToDecimal()}).ToArray();
    }

    private Condition[] GetConditions(string input)
    {
        // Each entry is discount:days, e.g. "2:10;0:30" gives discount 2 at 10 days and discount 0
        // at 30 days; missing or unreadable days become 0.
        return this.GetKeyValues(input).Select(kv =>
        {
            var days = 0;

            if (kv.Value != null)
                int.TryParse(kv.Value, out days);

            return new Condition
            {
                Days = days,
                Discount = kv.Key.ToDecimal().GetValueOrDefault()
            };
        }).ToArray();
    }

    /// <summary>
    /// Empty entries and empty parts are dropped, so ":" yields a pair of nulls, and any parts
    /// after the second are ignored. The sequence is lazy and is built by the callers' ToArray.
    /// </summary>
    private IEnumerable<KeyValuePair<string, string>> GetKeyValues(string input)
    {
        var textSplit = input.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries);

        foreach (var text in textSplit)
        {
            var textKeyValueSplit = text.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);

            yield return new KeyValuePair<string, string>(textKeyValueSplit.Length != 0 ? textKeyValueSplit[0] : null!,
                textKeyValueSplit.Length > 1 ? textKeyValueSplit[1] : null!);
        }
    }
}
