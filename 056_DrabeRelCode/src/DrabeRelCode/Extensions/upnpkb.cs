/*
 * Part of the upnpkb collection class that raises its notification events and forwards two public
 * entry points to ykqqlw. Per-item progress, action and message notifications go through the
 * lracma handler list and share the lraclf flag. Started and item-added notifications use lracmb
 * and share lraclg. Errors use lracmc under a lock and share lracle. A handler that sets ujkqvl on
 * its event args sets the matching flag, and some raise methods return that flag to their callers.
 */
namespace DrabeRelCode.Extensions {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;

    internal sealed partial class upnpkb : IEnumerable, IEnumerable<upnpkz>, IDisposable {
        /// <summary>
        /// The handler list is copied into a local before the null check, so a concurrent
        /// unsubscribe cannot leave a null delegate to invoke. The method returns lraclf even when
        /// no handler is attached, so the caller sees a value that an earlier handler may have set.
        /// </summary>
        internal bool RaiseItemProgress(upnpkz item, long current, long total) {
            EventHandler<upnpkn> modified = this.lracma;
            if (modified != null) {
                upnpkn args = upnpkn.okhlcb(this.rcdnvo, item, current, total);
                modified(this, args);
                // Any handler setting ujkqvl sets lraclf, and nothing here clears it again. So
                // once set it stays set for later item notifications from RaiseItemAction and
                // RaiseItemMessage as well.
                if (args.ujkqvl) {
                    this.lraclf = upnrho.qvqupb(2) != 0;
                }
            }
            return this.lraclf;
        }

        internal bool RaiseItemAction(upnpkz item, string text, bool useFirstKind) {
            EventHandler<upnpkn> modified = this.lracma;
            if (modified != null) {
                // useFirstKind picks which upnpkn factory builds the args. Both are given the same
                // rcdnvo, item and text.
                upnpkn args = useFirstKind ? upnpkn.okhlbw(this.rcdnvo, item, text) : upnpkn.okhlby(this.rcdnvo, item, text);
                modified(this, args);
                if (args.ujkqvl) {
                    this.lraclf = upnrho.qvqupb(2) != 0;
                }
            }
            return this.lraclf;
        }

        internal bool RaiseItemMessage(upnpkz item, string text) {
            EventHandler<upnpkn> modified = this.lracma;
            if (modified != null) {
                upnpkn args = upnpkn.okhlbx(this.rcdnvo, item, text);
                modified(this, args);
                if (args.ujkqvl) {
                    this.lraclf = upnrho.qvqupb(2) != 0;
                }
            }
            return this.lraclf;
        }

        /// <summary>
        /// Unlike the item notifications, this ignores ujkqvl and returns nothing, so its handlers
        /// cannot change lraclf. RaiseNotice below works the same way.
        /// </summary>
        private void RaiseMessage(string text) {
            EventHandler<upnpkn> modified = this.lracma;
            if (modified != null) {
                upnpkn args = upnpkn.okhlca(this.rcdnvo, text);
                modified(this, args);
            }
        }

        private void RaiseNotice(string text) {
            EventHandler<upnpkn> modified = this.lracma;
            if (modified != null) {
                upnpkn args = upnpkn.okhlbz(this.rcdnvo, text);
                modified(this, args);
            }
        }

        /// <summary>
        /// Subscriptions use a lock-free compare-and-swap loop. If another thread replaces lracmb
        /// between the read and CompareExchange, the exchange returns that newer list, the loop
        /// retries with it, and neither change is lost.
        /// </summary>
        public event EventHandler<upnpkl> srgsoo {
            add {
                EventHandler<upnpkl> comparand;
                EventHandler<upnpkl> lracmb = this.lracmb;
                do {
                    comparand = lracmb;
                    EventHandler<upnpkl> location = (EventHandler<upnpkl>) Delegate.Combine(comparand, value);
                    lracmb = Interlocked.CompareExchange<EventHandler<upnpkl>>(ref this.lracmb, location, comparand);
                } while (!ReferenceEquals(lracmb, comparand));
            }
            remove {
                EventHandler<upnpkl> comparand;
                EventHandler<upnpkl> lracmb = this.lracmb;
                do {
                    comparand = lracmb;
                    EventHandler<upnpkl> location = (EventHandler<upnpkl>) Delegate.Remove(comparand, value);
                    lracmb = Interlocked.CompareExchange<EventHandler<upnpkl>>(ref this.lracmb, location, comparand);
                } while (!ReferenceEquals(lracmb, comparand));
            }
        }

        private void RaiseStarted() {
            EventHandler<upnpkl> modified = this.lracmb;
            if (modified != null) {
                upnpkl args = upnpkl.yqbrgr(this.rcdnvo);
                modified(this, args);
                if (args.ujkqvl) {
                    // Started and item-added handlers share lraclg, separate from the lraclf flag
                    // of the per-item notifications.
                    this.lraclg = upnrho.qvqupb(2) != 0;
                }
            }
        }

        /// <summary>
        /// The finished notification ignores ujkqvl, so it cannot change lraclg.
        /// </summary>
        private void RaiseFinished() {
            EventHandler<upnpkl> modified = this.lracmb;
            if (modified != null) {
                upnpkl args = upnpkl.yqbrgs(this.rcdnvo);
                modified(this, args);
            }
        }

        internal void RaiseItemAdded(upnpkz item) {
            EventHandler<upnpkl> modified = this.lracmb;
            if (modified != null) {
                // The count of lrackm at the moment of raising is passed to the args. It depends
                // on whether the caller raises this before or after lrackm changes.
                upnpkl args = upnpkl.yqbrgq(this.rcdnvo, item, this.lrackm.Count);
                modified(this, args);
                if (args.ujkqvl) {
                    this.lraclg = upnrho.qvqupb(2) != 0;
                }
            }
        }

        public event EventHandler<upnpko> srgsop {
            add {
                EventHandler<upnpko> comparand;
                EventHandler<upnpko> lracmc = this.lracmc;
                do {
                    comparand = lracmc;
                    EventHandler<upnpko> location = (EventHandler<upnpko>) Delegate.Combine(comparand, value);
                    lracmc = Interlocked.CompareExchange<EventHandler<upnpko>>(ref this.lracmc, location, comparand);
                } while (!ReferenceEquals(lracmc, comparand));
            }
            remove {
                EventHandler<upnpko> comparand;
                EventHandler<upnpko> lracmc = this.lracmc;
                do {
                    comparand = lracmc;
                    EventHandler<upnpko> location = (EventHandler<upnpko>) Delegate.Remove(comparand, value);
                    lracmc = Interlocked.CompareExchange<EventHandler<upnpko>>(ref this.lracmc, location, comparand);
                } while (!ReferenceEquals(lracmc, comparand));
            }
        }

        /// <summary>
        /// Error handlers run while holding the lock on lracld, so error notifications from several
        /// threads reach handlers one at a time. The args carry this.Name rather than rcdnvo. The
        /// lockTaken pattern releases the monitor only if Enter actually took it.
        /// </summary>
        internal bool RaiseError(upnpkz item, Exception exception) {
            EventHandler<upnpko> modified = this.lracmc;
            if (modified != null) {
                object lracld = this.lracld;
                bool lockTaken = false;
                try {
                    Monitor.Enter(lracld, ref lockTaken);
                    upnpko args = upnpko.layeev(this.Name, item, exception);
                    this.lracmc(this, args);
                    if (args.ujkqvl) {
                        this.lracle = upnrho.qvqupb(2) != 0;
                    }
                } finally {
                    if (lockTaken) {
                        Monitor.Exit(lracld);
                    }
                }
            }
            // lracle is returned even when no error handler is attached.
            return this.lracle;
        }

        public void ykqqlu(string achz) {
            this.ykqqlw(achz, upnrho.qvqupb(2) != 0);
        }

        /// <summary>
        /// acib is stored into rcdnux before ykqqlw runs, so ykqqlw can read it during this call.
        /// Otherwise it does the same as ykqqlu.
        /// </summary>
        public void ykqqlv(string acia, upnpkp acib) {
            this.rcdnux = acib;
            this.ykqqlw(acia, upnrho.qvqupb(2) != 0);
        }
    }
}
