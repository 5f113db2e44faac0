/*
 * Requires ToString, which any class meets through its inherited or overridden ToString.
 */
namespace PelriDor
{
    public interface ITableButtonEditValue
    {
        string ToString();
    }
}
