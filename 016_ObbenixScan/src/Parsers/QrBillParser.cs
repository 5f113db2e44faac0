/*
 * Parses QR bill text line by line into a QrBill and rejects unsupported content with QrException
 * subtypes. Parse checks the three header lines, requires at least 31 lines, then reads the fixed
 * fields in order through one LinesReader, so each read depends on how many lines the earlier
 * reads consumed. ReadParty consumes seven lines per party, and FixAddressPostalCodeAndCity fills
 * in the postal code and city from an unstructured address line. After the trailer, an optional
 * billing line goes to the billing parser and any remaining lines become alternative schemes.
 */
namespace Obbenix.Scan.Parsers;

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Helpers;
using QrBillData;
using Services;

public class QrBillParser : IQrBillParser
{
    public const string SUPPORTED_QR_TYPE = "SPC";
    public const string SUPPORTED_VERSION = "0200";
    public const string SUPPORTED_CODING_TYPE = "1";
    public const int SUPPORTED_MINIMUM_LENGTH = 31;
    public const string STRUCTURED_ADDRESS = "S";
    public const string UNSTRUCTURED_ADDRESS = "K";
    public const string TRAILER = "EPD";
    public const int ALT_SCHEME_PARAM_MAX_COUNT = 2;
    private readonly IBillingInfoParser _billingInfoParser;

    public QrBillParser(IBillingInfoParser? billingInfoParser = null)
    {
        // Without an injected parser, a new BillingInfoParser is used.
        this._billingInfoParser = billingInfoParser ?? new BillingInfoParser();
    }

    public QrBill Parse(string input, ILogger? logger = null)
    {
        var linesReader = new LinesReader(input);

        var qrBill = new QrBill {QrType = linesReader.ReadLine()};

        if (qrBill.QrType != SUPPORTED_QR_TYPE)
            throw new InvalidQrTypeException(qrBill.QrType);

        qrBill.Version = linesReader.ReadLine();

        if (qrBill.Version != SUPPORTED_VERSION)
            throw new InvalidVersionException(qrBill.Version);

        qrBill.CodingType = linesReader.ReadLine();

        if (qrBill.CodingType != SUPPORTED_CODING_TYPE)
            throw new InvalidCodingTypeException(qrBill.CodingType);

        // The 31 lines are the fixed part: 3 header lines, account, three seven-line parties,
        // amount, currency, reference type, reference, message and trailer. The count includes the
        // header lines already read, so every read up to the trailer finds a line.
        if (linesReader.Length < SUPPORTED_MINIMUM_LENGTH)
            throw new InvalidLengthException(linesReader.Length);

        // Spaces are stripped, so an account written in groups becomes one run of characters.
        qrBill.Account = linesReader.ReadLine()!.Replace(" ", string.Empty);

        qrBill.Creditor = this.ReadParty(linesReader);
        // The ultimate creditor and the ultimate debtor may be left fully blank, which allEmpty
        // allows.
        qrBill.UltimateCreditor = this.ReadParty(linesReader, allEmpty: true);

        qrBill.Amount = linesReader.ReadLine().ToDecimal();
        qrBill.Currency = linesReader.ReadLine();
        qrBill.UltimateDebtor = this.ReadParty(linesReader, allEmpty: true);

        var referenceTypeStr = linesReader.ReadLine();

        if (!Enum.TryParse<QrBillData.ReferenceType>(referenceTypeStr, out var referenceType))
            throw new InvalidReferenceType(referenceTypeStr!);

        qrBill.ReferenceType = referenceType;

        qrBill.Reference = linesReader.ReadLine();
        qrBill.UnstructuredMessage = linesReader.ReadLine();

        if (linesReader.ReadLine() != TRAILER)
            throw new MissingTrailerException();

        // The billing line is optional; with exactly 31 lines there is none and the bill is
        // returned.
        var billingInformation = linesReader.ReadLine();

        if (billingInformation == null)
            return qrBill;

        qrBill.BillingInformationString = billingInformation;

        // Any failure while parsing billing information is only logged, so a bad billing line
        // never rejects an otherwise valid bill.
        try
        {
            qrBill.BillingInformation = this._billingInfoParser.Parse(billingInformation, logger);
        }
        catch (Exception ex)
        {
            logger?.ErrorException("QRBill.Parse.BillingInformation", ex);
        }

        var alternativeSchemes = new List<string>();
        string? alternativeScheme;

        while ((alternativeScheme = linesReader.ReadLine()) != null)
            alternativeSchemes.Add(alternativeScheme);

        if (alternativeSchemes.Count == 0)
            return qrBill;

        // Only the last entry is dropped when blank, since a trailing newline leaves one empty
        // line; the limit of two is checked after that.
        if (string.IsNullOrWhiteSpace(alternativeSchemes[alternativeSchemes.Count - 1]))
            alternativeSchemes.RemoveAt(alternativeSchemes.Count - 1);

        if (alternativeSchemes.Count > ALT_SCHEME_PARAM_MAX_COUNT)
            throw new InvalidAlternativeSchemesCount(alternativeSchemes.Count);

        qrBill.AlternativeSchemes = alternativeSchemes.ToArray();

        return qrBill;
    }

    /// <summary>
    /// Always reads seven lines: type, name, two address lines, postal code, city and country. With
    /// allEmpty a blank type is accepted, and the two address lines are then stored as Street and
    /// HouseNumber.
    /// </summary>
    private Party ReadParty(LinesReader linesReader, bool allEmpty = false)
    {
        var creditor = new Party
        {
            Address = new Address()
        };

        var structuredAddress = true;

        var addressType = linesReader.ReadLine();

        if (addressType == STRUCTURED_ADDRESS)
            structuredAddress = true;
        else if (addressType == UNSTRUCTURED_ADDRESS)
            structuredAddress = false;
        else if (!allEmpty || !string.IsNullOrWhiteSpace(addressType))
            throw new InvalidAddressTypeException(addressType!);

        creditor.Name = linesReader.ReadLine();

        if (structuredAddress)
        {
            creditor.Address.Street = linesReader.ReadLine();
            creditor.Address.HouseNumber = linesReader.ReadLine();
        }
        else
        {
            creditor.Address.AddressLine1 = linesReader.ReadLine();
            creditor.Address.AddressLine2 = linesReader.ReadLine();
        }

        creditor.Address.PostalCode = linesReader.ReadLine();
        creditor.Address.City = linesReader.ReadLine();
        creditor.Address.Country = linesReader.ReadLine();

        this.FixAddressPostalCodeAndCity(creditor.Address);

        return creditor;
    }

    // Business keit 5010 Adresztábla irányítószám, város adat üres bejegyese esetén a
    // címhez rendeli városrész szerint az irányítószám és város adatokat
    private void FixAddressPostalCodeAndCity(Address address)
    {
        // Only unstructured addresses can qualify, because structured ones leave AddressLine2
        // null. The pattern is not anchored, so it matches from the first digits that are followed
        // by whitespace.
        if (
         string.IsNullOrWhiteSpace(address.PostalCode) &&
         string.IsNullOrWhiteSpace(address.City) &&
         !string.IsNullOrWhiteSpace(address.AddressLine2)
        )
        {
            // Takes a leading number and the rest of the line, e.g. "8000 Zurich" gives postal code
            // 8000 and city Zurich.
            var pattern = @"(\d+)\s+(.+)";
            var match = Regex.Match(address.AddressLine2, pattern);

            if (match.Success)
            {
                address.PostalCode = match.Groups[1].Value;
                address.City = match.Groups[2].Value.Trim();
                address.AddressLine2 = null;
            }
        }
    }
}
