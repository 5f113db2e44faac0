/*
 * A named party of a QR bill, with its address.
 */
namespace Obbenix.Scan.Parsers.QrBillData;

public class Party
{
    public string? Name { get; set; }

    public Address? Address { get; set; }
}
