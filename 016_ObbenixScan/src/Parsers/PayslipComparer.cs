/*
 * Orders OCR payslip candidates with the longest text first, e.g. lengths 53 and 42 compare
 * negative, so the 53-character text goes first.
 */
namespace Obbenix.Scan.Parsers;

using System.Collections.Generic;

public class PayslipComparer : IComparer<OCRPayslip>
{
    public static PayslipComparer Instance = new();

    public int Compare(OCRPayslip x, OCRPayslip y)
    {
        // When lengths are equal, a candidate whose check result is OK sorts first.
        if (y.Payslip.Length == x.Payslip.Length)
        {
            if (x.PayslipNumber.CheckResult == ESRCheckResult.OK)
                return -1;

            if (y.PayslipNumber.CheckResult == ESRCheckResult.OK)
                return 1;
        }

        return y.Payslip.Length.CompareTo(x.Payslip.Length);
    }
}
