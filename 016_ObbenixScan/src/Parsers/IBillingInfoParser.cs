/*
 * Contract that parses raw input text into billing information and reports through the given
 * logger.
 */
using Obbenix.Scan.Services;

namespace Obbenix.Scan.Parsers;

public interface IBillingInfoParser
{
    Parsers.QrBillData.BillingInformation Parse(string input, ILogger logger);
}
