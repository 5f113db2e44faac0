/*
 * Wraps an array of deemed input tax deduction entries, which is null until assigned.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class CompilationDeemedInputTaxDeduction
{
    public VerificationDeemedInputTaxDeduction[] VerificationDeemedInputTaxDeduction { get; set; } = null!;
}
