/*
 * Builds an instance lazily through the subclass's CreateInstance and returns that same object on
 * later reads.
 */
namespace DrabeRelCode.Extensions {
    internal abstract class LazyInstanceHolder {
        private wcrkvh instance;

        public wcrkvh Instance {
            get {
                // The lock makes concurrent first reads create only once; a null result is retried
                // on the next read.
                lock (this) if (instance == null) instance = CreateInstance();
                return instance;
            }
        }

        protected abstract wcrkvh CreateInstance();
    }
}
