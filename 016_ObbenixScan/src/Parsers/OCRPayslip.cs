/*
 * One payslip text read by OCR, with its page and its parsed PayslipNumber.
 */
namespace Obbenix.Scan.Parsers;

public class OCRPayslip
{
    public int Page { get; set; }
    public string Payslip { get; set; } = null!;
    public PayslipNumber PayslipNumber { get; set; } = null!;

    public override string ToString()
    {
        return this.Payslip;
    }
}
