/*
 * Anything that exposes a readable and writable Name string.
 */
namespace Iron.BarCode.Extensions
{
    internal interface INamedItem
    {
        string Name { get; set; }
    }
}
