/*
 * Wraps an array of export compensation verification entries, which is null until assigned.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class CompilationCompensationExport
{
    public VerificationCompensationExport[] VerificationCompensationExport { get; set; } = null!;
}
