/*
 * Maps a byte array to another byte array using a dobujv context; GetOutputLength reports an int
 * length.
 */
namespace Iron.BarCode.Extensions
{
    internal interface IDataProcessor
    {
        byte[] Process(dobujv context, byte[] data);
        int GetOutputLength();
    }
}
