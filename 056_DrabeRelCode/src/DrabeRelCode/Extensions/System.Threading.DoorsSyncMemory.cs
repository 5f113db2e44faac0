/*
 * Keeps one struct of type T in a named kysybs region that Open creates, paired with a named Mutex
 * whose name is the region name plus ":RM". Reads copy the struct out through
 * SharedMemoryStream.ReadStructure without taking the mutex. Writes hold the mutex around
 * WriteStructure. Open must return true before Value is used.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Holds a value of a structure type in named shared memory; writes are guarded by a named mutex.
    /// </summary>
    internal sealed class SharedMemoryValue<T>
        : System.IDisposable
        where T : struct
    {
        /// <summary>
        /// Marshalled size of T, passed to kysybs.hyihgv as the region size.
        /// </summary>
        private readonly int size;

        private readonly string name;

        private System.Threading.Mutex mutex;

        private SharedMemoryStream stream;

        public SharedMemoryValue(string name)
        {
            if (name == null)
            {
                throw new System.ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 59092), kytdkl.bpqynq(1280)));
            }
            this.name = name;
            size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
        }

        public void Dispose()
        {
            Close();
            System.GC.SuppressFinalize(this);
        }

        public bool Open()
        {
            // Any exception from creating the region, the mutex or the stream is swallowed and
            // reported as false.
            try
            {
                kysybs memory = kysybs.hyihgv(name, size);
                mutex = new System.Threading.Mutex(false, string.Concat(name, ":RM")); stream = new SharedMemoryStream(memory);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Dispose();
            }
            if (mutex != null)
            {
                mutex.Close();
            }
        }

        public T Value
        {
            get
            {
                // The getter reads at the stream's current cursor and takes no lock.
                T value; stream.ReadStructure<T>(kytdkl.bpqynq(3), out value); return value;
            }
            set
            {
                // The mutex is held only for the write, and ReleaseMutex runs in finally even if
                // WriteStructure throws.
                mutex.WaitOne();
                try
                {
                    stream.WriteStructure<T>(kytdkl.bpqynq(3), ref value);
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
        }
    }
}
