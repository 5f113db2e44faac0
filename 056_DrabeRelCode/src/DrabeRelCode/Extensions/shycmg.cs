/*
 * Resolves a string into a shycmd by feeding it to a shycmh locator, picking and caching a
 * handler, then returning the first candidate that passes evaluation. The locator's lookups go
 * through the nested ForwardingSource, which asks the pkpsvn parent first and only then raises
 * ynastk or utskcw so subscribers can supply the answer. The chosen handler is stored in pkpsvo,
 * so later afetcn calls skip handler selection.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;

    internal sealed class shycmg : shycit, shyciu
    {
        private shycjl parentSource;
        private shycjn handler;
        private shycjc settings;

        public event EventHandler<shychz> ynastk;

        protected void OnComponentRequested(shychz args)
        {
            // Copying the delegate to a local before the null check means a listener removed on
            // another thread between the check and the call cannot cause a null invocation.
            EventHandler<shychz> listeners = this.ynastk;
            if (listeners != null)
            {
                listeners(this, args);
            }
        }

        /// <summary>
        /// Called by ForwardingSource.wtcote when the parent source gives no answer.
        /// </summary>
        internal void afetck(shychz agn)
        {
            this.OnComponentRequested(agn);
        }

        public event EventHandler<shycia> utskcw;

        protected void OnHandlerRequested(shycia args)
        {
            EventHandler<shycia> listeners = this.utskcw;
            if (listeners != null)
            {
                listeners(this, args);
            }
        }

        internal void afetcl(shycia ago)
        {
            this.OnHandlerRequested(ago);
        }

        public shycjl pkpsvn
        {
            get
            {
                return this.parentSource;
            }
            set
            {
                this.parentSource = value;
            }
        }

        public shycjn pkpsvo
        {
            get
            {
                return this.handler;
            }
            set
            {
                this.handler = value;
            }
        }

        public shycjc pkpsvp
        {
            get
            {
                // A null field, including after null was assigned, is replaced on the next read by
                // the shared default from shycjt.bakvqr.
                if (this.settings == null)
                {
                    this.settings = shycjt.bakvqr.lgbwih;
                }
                return this.settings;
            }
            set
            {
                this.settings = value;
            }
        }

        /// <summary>
        /// Any exception from afetcn, such as a null string or no passing candidate, becomes false.
        /// </summary>
        public bool afetcm(string agp, Type agq = null, object agr = null)
        {
            try
            {
                return (this.afetcn(agp, agq, agr) != null);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public shycmd afetcn(string ags, Type agt = null, object agu = null)
        {
            if (ags == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("\x0003\x0004", 58420), shyhmb.dpdmfl(994)));
            }
            // The locator reads through ForwardingSource, so its lookups can reach the parent
            // source and both events.
            shycmh locator = new shycmh(new ForwardingSource(this, agt, agu));
            locator.nmcued(ags);

            shycjn activeHandler = this.pkpsvo;
            if (activeHandler == null)
            {
                // With no cached handler, one is derived from the requested type; if that yields
                // none, the locator's own ufpydi is used.
                shycim candidateHandler = shycnu.sgjaia(agt);
                if (candidateHandler == null)
                {
                    activeHandler = locator.ufpydi;
                }
                else
                {
                    activeHandler = candidateHandler;
                    // A shycil handler from the locator is kept, but it first takes qwfdrw from
                    // the type-derived handler.
                    if (locator.ufpydi is shycil)
                    {
                        ((shycil) locator.ufpydi).qwfdrw = candidateHandler.qwfdrw;
                        activeHandler = locator.ufpydi;
                    }
                }
                if (activeHandler == null)
                {
                    throw shycnw.nxtqsu.ptrbyg(null);
                }
                // Once cached, this handler is reused even by later calls that pass a different
                // agt.
                this.pkpsvo = activeHandler;
            }

            shycnu.sgjahz(activeHandler);
            if (!activeHandler.vkilgv(locator.ufpydk, locator.ufpydj))
            {
                throw shycnw.nxtqsr.ptrbyg(null);
            }

            shycjc currentSettings = this.pkpsvp;
            List<shycnv> failures = new List<shycnv>();
            // Candidates are tried in the order wnfidc yields them, and the first successful one
            // is returned without evaluating the rest.
            foreach (shycmd candidate in shycnf.wnfidc(locator.ufpydo, agt))
            {
                shycnv result = shycnu.sgjahv(candidate, currentSettings, agt, agu);
                if (result.ptrbyf())
                {
                    return candidate;
                }
                failures.Add(result);
            }

            // A single failure is thrown as its own exception, and several are combined by sgjahy.
            // An empty candidate list throws the nxtqsn error.
            if (failures.Count == 1)
            {
                throw failures[0].ptrbyg(null);
            }
            if (failures.Count > 1)
            {
                throw shycnu.sgjahy(failures);
            }
            throw shycnw.nxtqsn.ptrbyg(null);
        }

        private sealed class ForwardingSource : shyclt
        {
            private shycmg owner;
            private Type requestedType;
            private object argument;

            public ForwardingSource(shycmg owner, Type requestedType, object argument)
            {
                if (owner == null)
                {
                    throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("\x0003\x0004", 59467), shyhmb.dpdmfl(1080)));
                }
                this.owner = owner;
                this.argument = argument;
                this.requestedType = requestedType;
            }

            /// <summary>
            /// The parent lookup wins, and ynastk is raised only when there is no parent or it
            /// returns null. The result is whatever a listener stored in geyioj.
            /// </summary>
            public override shycls wtcote(string name)
            {
                shycls result = null;
                shycjl parent = this.owner.pkpsvn;
                if (parent != null)
                {
                    result = parent.wtcote(name);
                }
                if (result != null)
                {
                    return result;
                }
                shychz eventArgs = new shychz(name);
                this.owner.afetck(eventArgs);
                return eventArgs.geyioj;
            }

            /// <summary>
            /// Same fallback order as wtcote, but it queries the parent through ruucxd, raises
            /// utskcw and returns ksjpsz.
            /// </summary>
            public override shycjn tbdaza(string name)
            {
                shycjn result = null;
                shycjl parent = this.owner.pkpsvn;
                if (parent != null)
                {
                    result = parent.ruucxd(name);
                }
                if (result != null)
                {
                    return result;
                }
                shycia eventArgs = new shycia(name);
                this.owner.afetcl(eventArgs);
                return eventArgs.ksjpsz;
            }
        }
    }
}
