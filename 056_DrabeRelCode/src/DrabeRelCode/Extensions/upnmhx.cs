/*
 * Resolves a name string to a candidate object. The name is parsed by a parser whose name and
 * scope lookups go first to the assignable resolver and then to the two events. A scope is then
 * chosen and checked, and the parsed candidates are tested one by one against the options until
 * one passes. The scope chosen on a call where none was set is stored, so later calls reuse it.
 * hsklxe runs the same lookup but turns any exception into false.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnmhx : upnmek, upnmel
    {
        /// <summary>
        /// Consulted first by LookupResolver; the events are raised only when this is null or its
        /// lookup returns null.
        /// </summary>
        private upnmfc resolver;

        /// <summary>
        /// Filled by hsklxf the first time it runs while this is null, and reused by later calls.
        /// </summary>
        private upnmfe scope;

        private upnmet options;

        /// <summary>
        /// Raised when a name lookup finds nothing in the resolver; a handler supplies the result
        /// by setting vdcfjl on the args, and with no handler the lookup yields null.
        /// </summary>
        public event System.EventHandler<upnmdq> vaixdp;

        protected void OnNameResolving(upnmdq args)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null reference.
            System.EventHandler<upnmdq> handler = vaixdp;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        internal void hsklxc(upnmdq args)
        {
            OnNameResolving(args);
        }

        /// <summary>
        /// Raised when a scope lookup finds nothing in the resolver; a handler supplies the result
        /// through vnwwbr on the args.
        /// </summary>
        public event System.EventHandler<upnmdr> vaixdq;

        protected void OnScopeResolving(upnmdr args)
        {
            System.EventHandler<upnmdr> handler = vaixdq;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        internal void hsklxd(upnmdr args)
        {
            OnScopeResolving(args);
        }

        public upnmfc mshjky
        {
            get
            {
                return resolver;
            }
            set
            {
                resolver = value;
            }
        }

        public upnmfe mshjkz
        {
            get
            {
                return scope;
            }
            set
            {
                scope = value;
            }
        }

        public upnmet mshjla
        {
            get
            {
                // Lazy default: assigning null makes the next read load upnmfk.syjbbm.jscsro
                // again.
                if (options == null)
                {
                    options = upnmfk.syjbbm.jscsro;
                }
                return options;
            }
            set
            {
                options = value;
            }
        }

        /// <summary>
        /// Returns true only when hsklxf returns non-null without throwing; any exception,
        /// including the one for a null name, gives false.
        /// </summary>
        public bool hsklxe(string name, System.Type type = null, object state = null)
        {
            try
            {
                return hsklxf(name, type, state) != null;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public upnmhu hsklxf(string name, System.Type type = null, object state = null)
        {
            if (name == null)
            {
                throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63022), upnrho.qvqupb(994)));
            }
            // The parser gets a LookupResolver carrying this call's type and state, so lookups
            // made while parsing reach the resolver and the events.
            upnmhy parser = new upnmhy(new LookupResolver(this, type, state));
            parser.xlooly(name);
            // A stored scope wins. Otherwise a scope derived from type is used, unless the parsed
            // scope is an upnmec, which takes the type scope's wukgpe and is used instead. With no
            // type scope, the parser's scope is used.
            upnmfe currentScope = mshjkz;
            if (currentScope == null)
            {
                upnmed typeScope = upnmjl.oevytt(type);
                if (typeScope == null)
                {
                    currentScope = parser.mxyfyd;
                }
                else
                {
                    currentScope = typeScope;
                    upnmec parsedScope = parser.mxyfyd as upnmec;
                    if (parsedScope != null)
                    {
                        parsedScope.wukgpe = typeScope.wukgpe;
                        currentScope = parser.mxyfyd;
                    }
                }
                if (currentScope == null)
                {
                    throw upnmjn.vhiple.ndhqxs(null);
                }
                // Cached here, so on later calls the type argument no longer influences which
                // scope is used.
                mshjkz = currentScope;
            }
            upnmjl.oevyts(currentScope);
            // The scope must accept the parser's mxyfyf and mxyfye values before any candidate is
            // tried.
            if (!currentScope.xpvwht(parser.mxyfyf, parser.mxyfye))
            {
                throw upnmjn.vhiplb.ndhqxs(null);
            }
            upnmet currentOptions = mshjla;
            System.Collections.Generic.List<upnmjm> failures = new System.Collections.Generic.List<upnmjm>();
            // The first candidate whose check passes is returned at once; each failed check is
            // kept for the error below.
            foreach (upnmhu candidate in upnmiw.nesygc(parser.mxyfyj, type))
            {
                upnmjm check = upnmjl.oevyto(candidate, currentOptions, type, state);
                if (check.ndhqxr())
                {
                    return candidate;
                }
                failures.Add(check);
            }
            // One failure rethrows its own error, several are combined by upnmjl.oevytr, and no
            // candidates at all throws vhipkx.
            if (failures.Count == 1)
            {
                throw failures[0].ndhqxs(null);
            }
            if (failures.Count > 1)
            {
                throw upnmjl.oevytr(failures);
            }
            throw upnmjn.vhipkx.ndhqxs(null);
        }

        /// <summary>
        /// Maps an integer through one equality test and a switch on an offset of value. Every
        /// operand comes from upnrho.qvqupb, and any value not matched falls to the default branch.
        /// </summary>
        internal static int hsklxg(int value)
        {
            if (value == ~(upnrho.qvqupb(1055) + upnrho.qvqupb(1056) >> upnrho.qvqupb(10)))
            {
                return -((~upnrho.qvqupb(1074) ^ upnrho.qvqupb(1075)) - upnrho.qvqupb(1076) + upnrho.qvqupb(1077));
            }
            switch (value - (-upnrho.qvqupb(1053) - upnrho.qvqupb(1054)))
            {
                case 5:
                    return -upnrho.qvqupb(1057) + upnrho.qvqupb(1058) ^ upnrho.qvqupb(1059);
                case 8:
                    return ~upnrho.qvqupb(1060) - upnrho.qvqupb(1061) + upnrho.qvqupb(1062);
                case 4:
                    return ~(upnrho.qvqupb(1063) ^ upnrho.qvqupb(1064));
                case 6:
                    return ~-(upnrho.qvqupb(1065) - upnrho.qvqupb(1066)) + upnrho.qvqupb(1067);
                case 9:
                    return ~upnrho.qvqupb(1068) >> upnrho.qvqupb(10);
                case 0:
                    return -~upnrho.qvqupb(1069) - upnrho.qvqupb(1070);
                case 12:
                    return ~-(upnrho.qvqupb(1071) - upnrho.qvqupb(1072)) + upnrho.qvqupb(1073);
                default:
                    return upnrho.qvqupb(1078) ^ upnrho.qvqupb(1079);
            }
        }

        /// <summary>
        /// Per-call adapter that the parser calls back into. It routes lookups to the owner's
        /// current resolver and then to the owner's events.
        /// </summary>
        private sealed class LookupResolver : upnmhk
        {
            private upnmhx owner;

            private System.Type targetType;

            private object state;

            public LookupResolver(upnmhx owner, System.Type targetType, object state)
            {
                if (owner == null)
                {
                    throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 57757), upnrho.qvqupb(1080)));
                }
                this.owner = owner;
                this.targetType = targetType;
                this.state = state;
            }

            /// <summary>
            /// Name lookup: the owner's resolver is asked first, and only a null answer raises the
            /// owner's name event, whose args carry the result back.
            /// </summary>
            public override upnmhj uyhagp(string name)
            {
                upnmhj result = null;
                upnmfc inner = owner.mshjky;
                if (inner != null)
                {
                    result = inner.uyhagp(name);
                }
                if (result == null)
                {
                    upnmdq args = new upnmdq(name);
                    owner.hsklxc(args);
                    result = args.vdcfjl;
                }
                return result;
            }

            /// <summary>
            /// Scope lookup with the same order: the resolver's uyhagq first, then the owner's
            /// scope event if that gave null.
            /// </summary>
            public override upnmfe uyhagu(string name)
            {
                upnmfe result = null;
                upnmfc inner = owner.mshjky;
                if (inner != null)
                {
                    result = inner.uyhagq(name);
                }
                if (result == null)
                {
                    upnmdr args = new upnmdr(name);
                    owner.hsklxd(args);
                    result = args.vnwwbr;
                }
                return result;
            }
        }
    }
}
