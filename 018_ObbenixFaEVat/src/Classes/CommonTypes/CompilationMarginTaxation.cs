/*
 * Wraps an array of margin taxation verification entries, which is null until assigned.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class CompilationMarginTaxation
{
    public VerificationMarginTaxation[] VerificationMarginTaxation { get; set; } = null!;
}
