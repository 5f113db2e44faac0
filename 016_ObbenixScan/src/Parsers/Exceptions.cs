/*
 * Exception types for QR bill parsing. All of them derive from the abstract QrException, so a
 * caller can catch every parse rejection in one clause, as QrBillExtractor does, while other
 * exception types pass through. Each message shows the rejected value next to the accepted one,
 * taken from the QrBillParser constants.
 */
namespace Obbenix.Scan.Parsers;

using System;
using System.Linq;

public abstract class QrException : Exception
{
    public QrException(string message) : base(message)
    {
    }
}

public class InvalidAddressTypeException : QrException
{
    public InvalidAddressTypeException(string addressType) : base($"Invalid address type. Current type is {addressType}, but only {QrBillParser.STRUCTURED_ADDRESS},{QrBillParser.UNSTRUCTURED_ADDRESS}  are supported")
    {
    }
}

public class InvalidQrTypeException : QrException
{
    public InvalidQrTypeException(string qrType) : base($"Invalid qr type. Current type is {qrType}, but only {QrBillParser.SUPPORTED_QR_TYPE} is supported")
    {
    }
}

public class InvalidVersionException : QrException
{
    public InvalidVersionException(string version) : base($"Invalid version. Current version is {version}, but only {QrBillParser.SUPPORTED_VERSION} is supported")
    {
    }
}

public class InvalidCodingTypeException : QrException
{
    public InvalidCodingTypeException(string codingType) : base($"Invalid coding type. Current coding type is {codingType}, but only {QrBillParser.SUPPORTED_CODING_TYPE} is supported")
    {
    }
}

public class InvalidLengthException : QrException
{
    /// <summary>
    /// The length is the total line count of the QR text, checked before any field after the header
    /// is read.
    /// </summary>
    public InvalidLengthException(int length) : base($"Invalid payment length. Current length is {length}, but must be {QrBillParser.SUPPORTED_MINIMUM_LENGTH} or greater")
    {
    }
}

public class MissingTrailerException : QrException
{
    public MissingTrailerException() : base($"Trailier {QrBillParser.TRAILER} is missing")
    {
    }
}

public class InvalidAlternativeSchemesCount : QrException
{
    public InvalidAlternativeSchemesCount(int count) : base($"Invalid alternaative schemes count, it is {count} but must be not higher than {QrBillParser.ALT_SCHEME_PARAM_MAX_COUNT}")
    {
    }
}

public class InvalidReferenceType : QrException
{
    /// <summary>
    /// The message lists every ReferenceType member name, joined with commas.
    /// </summary>
    public InvalidReferenceType(string referenceType) : base($"{referenceType} is invalid reference type {
        string.Join(",", Enum.GetValues(typeof(QrBillData.ReferenceType)).Cast<QrBillData.ReferenceType>().Select(e => e.ToString()).ToArray())}")
    {
    }
}
