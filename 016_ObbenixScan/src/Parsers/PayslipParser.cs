/*
 * Turns payslip text into a Payslip through PayslipNumber; a failed check throws a plain
 * Exception, not a QrException, whose message is the check result.
 */
namespace Obbenix.Scan.Parsers;

public class PayslipParser : IPayslipParser
{
    public Payslip Parse(string input)
    {
        var payslipNumber = new PayslipNumber(input);

        if (payslipNumber.CheckResult != ESRCheckResult.OK)
            throw new System.Exception(payslipNumber.CheckResult.ToString());

        return new Payslip
        {
            ReferenceNumber = payslipNumber.ReferenceNum,
            Amount = payslipNumber.DecimalAmount,
            Currency = payslipNumber.CurrencyCode!,
            PartyNumber = payslipNumber.PartyNum,
            UniquePartyNumber = payslipNumber.UniquePartyNum
        };
    }
}
