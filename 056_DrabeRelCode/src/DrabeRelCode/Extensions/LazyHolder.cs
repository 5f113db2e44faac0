/*
 * Caches a wcritr: subclasses supply CreateValue, and Value calls it on first read and reuses the
 * result.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class LazyHolder
    {
        private wcritr value;

        protected LazyHolder()
        {
        }

        protected abstract wcritr CreateValue();

        public wcritr Value
        {
            get
            {
                // A null from CreateValue leaves the field null, so the next read calls it again.
                if (this.value == null)
                {
                    this.value = this.CreateValue();
                }
                return this.value;
            }
        }
    }
}
