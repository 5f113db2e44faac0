using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
#if !NETSTANDARD1_3 && !NETSTANDARD1_6
#endif // !NETSTANDARD1_3 && !NETSTANDARD1_6

namespace DrabeRelCode.Extensions
{
    internal abstract class wcrieg : wcrigg, wcrigw
    {
        private Dictionary<Type, string> cachedValues;
        private Dictionary<Type, DateTime> cacheTimes;
        private wcrigf settings;
        private object syncRoot;
        private wcrigg parent;
        public abstract string nrarah { get; }

        public wcrigg nraraf { get { return parent; } set { parent = value; } }
        public wcrigf nrarag { get { return this.settings; } set { this.settings = value; } }

        public wcrieg()
        {
            this.syncRoot = new object();
            this.cachedValues = new Dictionary<Type, string>();
            this.cacheTimes = new Dictionary<Type, DateTime>();
            this.settings = new wcrigf();
        }

        public virtual string wsycxt(Type type)
        {
            if (type != null)
            {
                lock (this.syncRoot)
                {
                    if (this.wsycxw(type))
                    {
                        string value;
                        if (this.cachedValues.TryGetValue(type, out value))
                        {
                            return value;
                        }
                    }

                    return null;
                }
            }
            else
            {
                throw new ArgumentNullException(nameof(type));
            }
        }

        public virtual void wsycxu(Type type, string value)
        {
            if (type != null)
            {
                lock (this.syncRoot)
                {
                    if (this.wsycxw(type))
                    {
                        return;
                    }

                    this.cachedValues[type] = value;
                    this.cacheTimes[type] = DateTime.UtcNow;
                }
            }
            else
            {
                throw new ArgumentNullException(nameof(type));
            }
        }

        public virtual object wsycxv(Type serviceType)
        {
            var result = wcrigx.cosdmd.wsycxv(serviceType);
            while (result == null)
            {
                var parentProvider = this.nraraf;
                if (parentProvider != null)
                {
                    return parentProvider.wsycxv(serviceType);
                }

                break;
            }

            return result;
        }

        protected virtual bool wsycxw(Type type)
        {
            var currentSettings = this.nrarag;
            if (currentSettings != null &&
                currentSettings.siqmeg != null)
            {
                DateTime storedAt;
                if (this.cacheTimes.TryGetValue(type, out storedAt))
                {
                    return storedAt.Add(currentSettings.siqmeg.Value) > DateTime.UtcNow;
                }
            }

            return false;
        }
    }
}
