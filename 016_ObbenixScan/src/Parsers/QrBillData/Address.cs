/*
 * Party address from a QR bill: Street and HouseNumber come from structured entries, AddressLine1
 * and AddressLine2 from unstructured ones.
 */
namespace Obbenix.Scan.Parsers.QrBillData;

public class Address
{
    public string? Street { get; set; }
    public string? HouseNumber { get; set; }
    public string? PostalCode { get; set; }
    public string? AddressLine1 { get; set; }
    public string? AddressLine2 { get; set; }
    public string? City { get; set; }
    public string? Country { get; set; }
}
