/*
 * Tags a class with the data-type name exposed through DataType.
 */
namespace Iron.BarCode.Extensions;

[AttributeUsage(AttributeTargets.Class)]
internal class ApiUsageDataAttribute : Attribute
{
    public string DataType { get; }
    public ApiUsageDataAttribute(string key)
    {
        DataType = key;
    }
}
