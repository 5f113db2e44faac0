using System.Threading;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// System wide access to a structure. Writes are guarded by a system wide mutex.
    /// </summary>
    /// <typeparam name="T">Struct type that should be handled. The struct must have the attribute <see cref="T:System.Runtime.InteropServices.StructLayoutAttribute" /> defined.</typeparam>
    internal sealed class SystemWideAccessGuard<T> : System.IDisposable where T : struct
    {
        private readonly int size;
        private readonly string identifier;
        private System.Threading.Mutex mutex;
        private MemoryMappedViewStream stream;

        /// <summary>
        /// Creates a guard for the shared memory with the given identifier.
        /// </summary>
        /// <param name="identifier">The name of the shared memory.</param>
        public SystemWideAccessGuard(string identifier)
        {
            if (identifier == null)
                throw new System.ArgumentNullException(nameof(identifier));

            this.identifier = identifier;
            this.size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
        }

        /// <summary>
        /// Call Release to clear all used resources.
        /// </summary>
        public void Dispose()
        {
            Release();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Create the instance by the provided attributes.
        /// </summary>
        /// <returns>True on success. False if it or another instance already exists.</returns>
        public bool Create()
        {
            try
            {
                var memMap = wcrimc.xckoff(this.identifier, this.size);
                this.stream = new MemoryMappedViewStream(memMap);
                this.mutex = new System.Threading.Mutex(false, this.identifier + "_Mutex");

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Release all resources.
        /// </summary>
        public void Release()
        {
            if (this.stream != null)
            {
                this.stream.Dispose();
            }
            
            if (this.mutex != null)
            {
                this.mutex.Close();
            }
        }

        /// <summary>
        /// Read or write from or to memory.
        /// </summary>
        public T Value
        {
            get
            {
                T result;
                this.stream.ReadStructure(0L, out result);

                return result;
            }

            set
            {
                this.mutex.WaitOne();
                try
                {
                    this.stream.WriteStructure(0L, ref value);
                }
                finally
                {
                    this.mutex.ReleaseMutex();
                }
            }
        }
    }
}
