/*
 * Contract that parses raw text into a QR bill; if the logger argument is omitted, it is null.
 */
using Obbenix.Scan.Parsers.QrBillData;
using Obbenix.Scan.Services;

namespace Obbenix.Scan.Parsers;

public interface IQrBillParser
{
    QrBill Parse(string input, ILogger logger = null);
}
