/*
 * Parses a text and returns the first candidate it yields that passes validation, or throws an
 * exception that explains why none did. The parser is given a nested FallbackResolver, which
 * answers name and scope lookups from the resolver held in vstqiq and raises the xxapio or xxapip
 * event when that resolver is absent or returns null. Subscribers answer by filling in the request
 * object they receive. The search scope is the one set in vstqir if there is one, otherwise the
 * parser's own. Subscribing and unsubscribing are lock-free.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrijk : wcrifx, wcrify
    {

        /// <summary>
        /// Consulted first by FallbackResolver for both kinds of lookup. When it is null, every
        /// lookup falls through to the events.
        /// </summary>
        private wcrigp resolver;
        /// <summary>
        /// Used as the search scope in scshko when set. scshko replaces it with the parser's scope
        /// on every call that gets past the null-scope check, so a later call searches that scope
        /// unless a caller assigns it again.
        /// </summary>
        private wcrigr scope;
        private wcrigg options;
        private System.EventHandler<wcrifd> lookupRequested;
        private System.EventHandler<wcrife> scopeRequested;
        public event System.EventHandler<wcrifd> xxapio
        {
            add
            {
                // Retries the compare-exchange until the field did not change between the read and
                // the write, so concurrent subscribers never overwrite each other's additions.
                System.EventHandler<wcrifd> current = this.lookupRequested;
                System.EventHandler<wcrifd> previous;
                do
                {
                    previous = current;
                    System.EventHandler<wcrifd> combined = (System.EventHandler<wcrifd>)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<System.EventHandler<wcrifd>>(ref this.lookupRequested, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                // The same retry loop as the add accessor, so a concurrent subscribe is not lost
                // while a handler is removed.
                System.EventHandler<wcrifd> current = this.lookupRequested;
                System.EventHandler<wcrifd> previous;
                do
                {
                    previous = current;
                    System.EventHandler<wcrifd> reduced = (System.EventHandler<wcrifd>)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<System.EventHandler<wcrifd>>(ref this.lookupRequested, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        protected void OnLookupRequested(wcrifd e)
        {
            // Reading the field once into a local means an unsubscribe on another thread, between
            // the null check and the call, cannot turn the call into a null invocation.
            System.EventHandler<wcrifd> handler = this.lookupRequested;
            if (handler != null)
                handler((object)this, e);
        }
        /// <summary>
        /// Internal entry point that lets the nested FallbackResolver raise the event, which only
        /// the declaring class can do.
        /// </summary>
        internal void scshkl(wcrifd e)
        {
            this.OnLookupRequested(e);
        }
        public event System.EventHandler<wcrife> xxapip
        {
            add
            {
                System.EventHandler<wcrife> current = this.scopeRequested;
                System.EventHandler<wcrife> previous;
                do
                {
                    previous = current;
                    System.EventHandler<wcrife> combined = (System.EventHandler<wcrife>)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<System.EventHandler<wcrife>>(ref this.scopeRequested, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                System.EventHandler<wcrife> current = this.scopeRequested;
                System.EventHandler<wcrife> previous;
                do
                {
                    previous = current;
                    System.EventHandler<wcrife> reduced = (System.EventHandler<wcrife>)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<System.EventHandler<wcrife>>(ref this.scopeRequested, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        protected void OnScopeRequested(wcrife e)
        {
            System.EventHandler<wcrife> handler = this.scopeRequested;
            if (handler != null)
                handler((object)this, e);
        }
        internal void scshkm(wcrife e)
        {
            this.OnScopeRequested(e);
        }
        public wcrigp vstqiq
        {
            get
            {
                return this.resolver;
            }
            set
            {
                this.resolver = value;
            }
        }
        public wcrigr vstqir
        {
            get
            {
                return this.scope;
            }
            set
            {
                this.scope = value;
            }
        }
        public wcrigg vstqis
        {
            get
            {
                // Filled lazily with a default on first read. Assigning null brings the default
                // back on the next read.
                if (this.options == null)
                {
                    this.options = wcrigx.cosdmd.jggpos;
                }
                return this.options;
            }
            set
            {
                this.options = value;
            }
        }
        /// <summary>
        /// Returns false instead of throwing on any exception, including null text and every
        /// validation failure.
        /// </summary>
        public bool scshkn(string text, System.Type type = null, object target = null)
        {
            try
            {
                return this.scshko(text, type, target) != null;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        public wcrijh scshko(string text, System.Type type = null, object target = null)
        {
            if (text == null)
            {
                throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm(
"", 62420), wcrmye.sqfrgc(913)));
            }
            wcrigr searchScope = null;
            // The resolver captures type and target, so lookups made during parsing go through
            // this instance's resolver and then its events.
            wcrijl parser = new wcrijl((wcrigp)new wcrijk.FallbackResolver(this, type, target));
            parser.wjmkzv(text);
            // A scope set by the caller takes precedence over the one the parser produced.
            if ((object)this.vstqir != null)
            {
                searchScope = this.vstqir;
            }
            else
            {
                searchScope = parser.aygtey;
            }
            if ((object)searchScope == null)
            {
                throw wcrila.qommfp.nsrnio(null);
            }
            this.scope = parser.aygtey;
            wcriky.tvvtis(searchScope, type);
            // The scope must accept what was parsed before any candidate is tried.
            if (!searchScope.yybohv(parser.aygtfa, parser.aygtez))
            {
                throw wcrila.qommfm.nsrnio(null);
            }
            wcrigg currentOptions = this.vstqis;
            System.Collections.Generic.List<wcrikz> failures = new System.Collections.Generic.List<wcrikz>();
            wcrikz result = null;
            // Candidates are checked in enumeration order, and the first one that passes is
            // returned without checking the rest. For example, if the second of three passes, it
            // is returned and the single recorded failure is discarded.
            System.Collections.Generic.IEnumerator<wcrilh> enumerator = wcrikj.xuynhr(parser.aygtfe,
 type).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    wcrijh candidate = (wcrijh)(object)enumerator.Current;
                    result = wcriky.tvvtio(candidate, currentOptions, type, target);
                    if (result.nsrnin())
                    {
                        return candidate;
                    }
                    failures.Add(result);
                }
            }
            finally
            {
                // The finally block disposes the enumerator on the early return and when
                // validation throws.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            // With exactly one failure, that failure's own exception is thrown. Several failures
            // are merged by tvvtir. No failures means no candidates were produced.
            if (failures.Count == 1)
            {
                throw failures[0].nsrnio(null);
            }
            if (failures.Count > 1)
            {
                throw wcriky.tvvtir(failures);
            }
            throw wcrila.qommfi.nsrnio(null);
        }
        /// <summary>
        /// Bridges parser lookups to the owner. It reads owner.vstqiq at every call, so a resolver
        /// assigned after construction is still used.
        /// </summary>
        private sealed class FallbackResolver : wcriix
        {
            private wcrijk owner;
            private System.Type targetType;
            private object target;
            public FallbackResolver(wcrijk owner, System.Type targetType, object target)
            {
                if (owner == null)
                {
                    throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm(
"", 57355), wcrmye.sqfrgc(914)));
                }
                this.owner = owner;
                this.targetType = targetType;
                this.target = target;
            }
            public override wcriiw wtgpsi(string name)
            {
                if ((object)this.owner.vstqiq != null)
                {
                    // A null answer from the resolver is treated like having no resolver, and the
                    // request goes on to the event.
                    wcriiw resolved = this.owner.vstqiq.wtgpsi(name);
                    if ((object)resolved != null)
                    {
                        return resolved;
                    }
                }
                wcrifd request = new wcrifd(name);
                this.owner.scshkl(request);
                // Returns whatever the request holds after the handlers run. With no subscribers,
                // the request comes back as it was constructed.
                return request.coaydo;
            }
            public override wcrigr wtgpsm(string name)
            {
                if ((object)this.owner.vstqiq != null)
                {
                    // Scope lookups use the resolver's rxcwjh, not a method with the same name as
                    // this one.
                    wcrigr resolved = this.owner.vstqiq.rxcwjh(name);
                    if ((object)resolved != null)
                    {
                        return resolved;
                    }
                }
                wcrife request = new wcrife(name);
                this.owner.scshkm(request);
                // Like wtgpsi, it returns the value of odhplv after the xxapip handlers have run.
                return request.odhplv;
            }
        }
    }
}
