/*
 * Holds the objects a model is built from and creates its instance lazily: the first read of
 * Instance calls CreateInstance and caches the result, so later reads reuse it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#pragma warning disable IDE0014 // Use array initializer
#pragma warning disable IDE0034 // Simplify 'default' expression

namespace DrabeRelCode.Extensions
{
    internal abstract partial class LazyModelBase
    {
        private wcrmjj instance;
        private wcrmje source;
        internal readonly wcrmam settings;
        internal wcrmji link;
        private wcrmjh extras = new wcrmjh();

        protected LazyModelBase(wcrmje source, wcrmji link, wcrmam settings)
        {
            this.link = link;
            this.source = source;
            this.settings = settings;
            // Stores this object on the link, so the link references the model that wraps it.
            link.gbfnef = this;
        }

        public bool IsCreated => instance != null;

        public wcrmjj Instance
        {
            get
            {
                // If CreateInstance returns null, IsCreated stays false and the next read calls it
                // again.
                if (!IsCreated)
                    instance = CreateInstance();
                return instance;
            }
            private set => instance = value;
        }

        public wcrmjh Extras
        {
            get => extras;
            private set => extras = value;
        }
    }
}
