/*
 * One VAT code bucket with tax amount, net amount, rate and activity, read by the builders.
 */
namespace Obbenix.Fa.EVat.Transformation;

public class VatGroup
{
    public int Code { get; set; }
    public decimal Amount { get; set; }
    public decimal NetAmount { get; set; }
    public decimal Rate { get; set; }
    public string Description { get; set; }
    public string ActivityId { get; set; }
}
