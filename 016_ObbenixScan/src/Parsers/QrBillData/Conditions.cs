/*
 * VAT rate/amount pairs and discount/days pairs from the billing-information lists.
 */
namespace Obbenix.Scan.Parsers.QrBillData;

public class Vat
{
    public decimal Rate { get; set; }
    public decimal? Amount { get; set; }
}

public class Condition
{
    public int Days { get; set; }
    public decimal Discount { get; set; }
}
