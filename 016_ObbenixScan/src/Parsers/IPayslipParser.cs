/*
 * Contract that parses a raw input string into a payslip.
 */
namespace Obbenix.Scan.Parsers;

public interface IPayslipParser
{
    Payslip Parse(string input);
}
