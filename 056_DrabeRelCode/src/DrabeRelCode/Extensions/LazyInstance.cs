/*
 * Creates an upnouy lazily through the subclass's CreateInstance and returns that same object on
 * later reads.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class LazyInstance
    {
        private upnouy instance;

        protected abstract upnouy CreateInstance();

        public upnouy Instance
        {
            get
            {
                lock (this)
                {
                    // Checked under the lock, so concurrent first reads create only one; a null
                    // result is retried next read.
                    if (instance == null)
                    {
                        instance = CreateInstance();
                    }
                    return instance;
                }
            }
        }
    }
}
