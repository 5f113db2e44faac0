/*
 * Holds the amount and description of a miscellaneous deduction; the description starts null.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class VariousDeduction
{
    public decimal AmountVariousDeduction { get; set; }

    public string DescriptionVariousDeduction { get; set; } = null!;
}
