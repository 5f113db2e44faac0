/*
 * Lists the three reference kinds used by the QR bill data.
 */
namespace Obbenix.Scan.Parsers.QrBillData;

public enum ReferenceType
{
    QRR, SCOR, NON
}
