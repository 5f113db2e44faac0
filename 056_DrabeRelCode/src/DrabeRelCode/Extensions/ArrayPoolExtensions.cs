namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides pre-sized byte buffers that are registered with a shared pool.
    /// </summary>
    internal sealed class ArrayPoolExtensions
    {
        private static readonly ByteArrayPool ArrayPoolPrivate = new ByteArrayPool();
        
        private ArrayPoolExtensions() { }

        public static byte[] Rent(int minimumLength) 
        {
            // Allocates exactly the requested length; zero gives an empty array, a negative length
            // throws.
            byte[] b = new byte[minimumLength];
            ArrayPoolPrivate.Return(b);
            return b;
        }
    }
}
