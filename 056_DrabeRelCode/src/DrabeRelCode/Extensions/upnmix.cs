/*
 * Resolves a string into a validated result. First a context is built from the string, then a
 * format is chosen and checked against the parsed data. Candidates from the context are then tried
 * in order, and the first one that passes is returned. The nested ResolverContext sends its
 * lookups to the optional resolver in vocqai; if that finds nothing, it falls back to its base
 * behaviour or raises this class's two events so subscribers can supply entries and formats.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnmix : upnmek, upnmel
    {
        private upnmet _settings;

        public event EventHandler<upnmdq> vaixdp;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber leaving between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        private void OnEntryResolving(upnmdq args)
        {
            EventHandler<upnmdq> eventHandler = this.vaixdp;
            if (eventHandler == null)
            {
                return;
            }


            eventHandler(this, args);
        }
        /// <summary>
        /// Internal so the nested context can raise the event, which is otherwise only invocable
        /// from inside this class.
        /// </summary>
        internal void RaiseEntryResolving(upnmdq args)
        {
            OnEntryResolving(args);
        }

        public event EventHandler<upnmdr> vaixdq;

        private void OnFormatResolving(upnmdr args)
        {
            EventHandler<upnmdr> eventHandler = this.vaixdq;
            if (eventHandler == null)
            {
                return;
            }


            eventHandler(this, args);
        }
        internal void RaiseFormatResolving(upnmdr args)
        {
            OnFormatResolving(args);
        }

        public upnmfc vocqai { get; set; }
        public upnmfe vocqaj { get; set; }
        /// <summary>
        /// On first read this is filled from upnmfk.syjbbm.jscsro; assigning null makes the next
        /// read fetch that default again.
        /// </summary>
        public upnmet vocqak
        {
            get
            {
                if (_settings == null)
                {
                    _settings = upnmfk.syjbbm.jscsro;
                }


                return _settings;
            }


            set => _settings = value;
        }
        /// <summary>
        /// Any exception, including the ArgumentNullException for a null value, yields false
        /// instead of propagating.
        /// </summary>
        public bool haamav(string value, Type type = null, object options = null)
        {
            try
            {
                return haamaw(value, type, options) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Errors surface as exceptions: null input, no usable format, data rejected by the format,
        /// or every candidate failing.
        /// </summary>
        public upnmit haamaw(string value, Type type = null, object options = null)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }


            var context = new upnmiz(new ResolverContext(this, type, options));
            context.xlooly(value);


            // A format found here is stored in vocqaj, so later calls reuse it even when they pass
            // a different type.
            upnmfe format = vocqaj;
            if (format == null)
            {
                var located = upnmjl.oevytt(type);
                if (located == null)
                {
                    format = context.vxqbrb;
                }
                else
                {
                    format = located;
                    // When the context's own format is an upnmec, it keeps precedence but takes
                    // wukgpe from the located format.
                    if (context.vxqbrb is upnmec)
                    {
                        ((upnmec)context.vxqbrb).wukgpe = located.wukgpe;
                        format = context.vxqbrb;
                    }
                }


                if (format == null)
                {
                    throw upnmjn.vhiple.ndhqxs(null);
                }


                vocqaj = format;
            }


            upnmjl.oevyts(format);


            var data = new upnmjb().snrngn(value);


            if (!format.xpvwht(data, context.vxqbrc))
            {
                throw upnmjn.vhiplb.ndhqxs(null);
            }


            var readingOptions = vocqak;


            var failures = new List<upnmjm>();


            // Candidates are tried in order and the first passing one wins; later candidates are
            // not checked.
            foreach (var item in upnmiw.nesygc(context.vxqbre, type))
            {
                var candidate = (upnmit)item;
                var result = upnmjl.oevyto(candidate, readingOptions, type, options);


                if (result.ndhqxr())
                {
                    return candidate;
                }


                failures.Add(result);
            }


            // A single failure is rethrown as its own exception, several are combined by oevytr,
            // and no candidates at all gives a separate error.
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


        public upnmix()
        {
        }


        private sealed class ResolverContext : upnmhk, upnmiy, upnmfc, upnmfb, upnmfa
        {
            private upnmix _owner;
            private Type _type;
            private object _options;

            public ResolverContext(upnmix owner, Type type, object options)
            {
                if (owner == null)
                {
                    throw new ArgumentNullException(nameof(owner));
                }


                _owner = owner;
                _type = type;
                _options = options;
            }


            /// <summary>
            /// Lookup order is the owner's vocqai, then this context's own single-name lookup,
            /// then, only when a type was given, a fallback built from fallbackName; without a type
            /// the result may be null.
            /// </summary>
            public upnmhj uyhagp(string name, string fallbackName)
            {
                var resolver = _owner.vocqai;


                upnmhj result = resolver != null ? resolver.uyhagp(name) : null;


                if (result == null)
                {
                    result = uyhagp(name);
                }


                if (result == null && _type != null)
                {
                    return upnmei.cvlnyi(fallbackName, _owner.vocqak, _type, _options);
                }


                return result;
            }


            /// <summary>
            /// When a resolver is set its answer is final, even if null; the base lookup runs only
            /// when there is no resolver.
            /// </summary>
            public override upnmjo uyhagr(string name)
            {
                var resolver = _owner.vocqai;


                if (resolver != null)
                {
                    return resolver.uyhagr(name);
                }


                return base.uyhagr(name);
            }


            public override upnmjp uyhags(string name)
            {
                var resolver = _owner.vocqai;


                if (resolver != null)
                {
                    return resolver.uyhags(name);
                }


                return base.uyhags(name);
            }


            /// <summary>
            /// Returns whatever a handler left in vdcfjl; with no subscribers that is the value
            /// upnmdq was constructed with.
            /// </summary>
            public override upnmhj uyhagt(string name)
            {
                var args = new upnmdq(name);
                _owner.RaiseEntryResolving(args);
                return args.vdcfjl;
            }


            /// <summary>
            /// The resolver is asked first; the event is raised only if it is absent or returns
            /// null.
            /// </summary>
            public override upnmfe uyhagu(string name)
            {
                var resolver = _owner.vocqai;


                upnmfe result = null;
                if (resolver != null)
                {
                    result = resolver.uyhagq(name);
                }


                if (result != null)
                {
                    return result;
                }


                var args = new upnmdr(name);
                _owner.RaiseFormatResolving(args);
                return args.vnwwbr;
            }
        }
    }
}
