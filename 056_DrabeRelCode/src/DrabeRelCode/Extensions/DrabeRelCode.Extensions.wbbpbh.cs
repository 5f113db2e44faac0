/*
 * Produces a lazy sequence of wbbpaw tokens for the one name stored in wbbpbh. xtqwth packs the
 * current tokens and settings into a FieldIterator and returns it without enumerating anything.
 * GetEnumerator hands out that same object the first time it is called on the creating thread, and
 * a fresh copy otherwise. Dispose then releases the property enumerator before the token
 * enumerator.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal sealed class wbbpbh : wbbpbk
    {
        /// <summary>
        /// Holds the constructor's name as given, with no null check.
        /// </summary>
        internal string dieekq;

        public wbbpbh(string name)
        {
            dieekq = name;
        }

        /// <summary>
        /// The root argument is not passed on to the iterator, and no work happens until
        /// GetEnumerator is called. State -2 marks an enumerable that has not been started.
        /// </summary>
        public override IEnumerable<wbbpaw> xtqwth(wbbpaw root, IEnumerable<wbbpaw> current, wbbpav settings)
        {
            return new FieldIterator(-2) { owner = this, currentArg = current, settingsArg = settings };
        }

        private sealed class FieldIterator : IEnumerable<wbbpaw>, IEnumerable, IEnumerator<wbbpaw>, IDisposable, IEnumerator
        {
            /// <summary>
            /// Starts at -2 and becomes 0 once GetEnumerator hands the object out. It becomes -1
            /// after outer cleanup, and other values come from wbbqdx.ivdtqr.
            /// </summary>
            private int state;
            private wbbpaw currentItem;
            /// <summary>
            /// Decides whether the first GetEnumerator call may reuse this object instead of
            /// allocating a new one.
            /// </summary>
            private int initialThreadId;
            /// <summary>
            /// Per-enumerator copies of the public currentArg and settingsArg, filled in by
            /// GetEnumerator.
            /// </summary>
            private IEnumerable<wbbpaw> currentTokens;
            public IEnumerable<wbbpaw> currentArg;
            public wbbpbh owner;
            private wbbpav settings;
            public wbbpav settingsArg;
            private IEnumerator<wbbpaw> tokenEnumerator;
            private IEnumerator<KeyValuePair<string, wbbpaw>> propertyEnumerator;

            [System.Diagnostics.DebuggerHidden]
            public FieldIterator(int initialState)
            {
                state = initialState;
                initialThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            [System.Diagnostics.DebuggerHidden]
            void System.IDisposable.Dispose()
            {
                int previousState = state;
                // Each unsigned test checks a whole range in one comparison. A state below the
                // lower bound wraps to a huge value and fails, so Dispose returns early unless the
                // state lies in one of the two ranges.
                if ((uint)(previousState - wbbqdx.ivdtqr(96)) > (uint)wbbqdx.ivdtqr(2) && (uint)(previousState - wbbqdx.ivdtqr(2)) > (uint)wbbqdx.ivdtqr(2))
                {
                    return;
                }
                try
                {
                    // Only these two states hold an open property enumerator. The nested finally
                    // makes FinallyInner run first, and the outer finally still disposes the token
                    // enumerator even if the inner step throws.
                    if (previousState == wbbqdx.ivdtqr(96) || previousState == wbbqdx.ivdtqr(9))
                    {
                        try
                        {
                        }
                        finally
                        {
                            FinallyInner();
                        }
                    }
                }
                finally
                {
                    FinallyOuter();
                }
            }

            private void FinallyOuter()
            {
                // The state is set to -1 before tokenEnumerator is disposed.
                state = -1;
                if (tokenEnumerator != null)
                {
                    tokenEnumerator.Dispose();
                }
            }

            private void FinallyInner()
            {
                // Moves the state off the inner value before releasing the property enumerator.
                // The token enumerator is left for FinallyOuter.
                state = wbbqdx.ivdtqr(1);
                if (propertyEnumerator != null)
                {
                    propertyEnumerator.Dispose();
                }
            }

            wbbpaw IEnumerator<wbbpaw>.Current
            {
                [System.Diagnostics.DebuggerHidden]
                get
                {
                    // Returns whatever item was stored last, or null before any item is stored.
                    return currentItem;
                }
            }

            [System.Diagnostics.DebuggerHidden]
            void System.Collections.IEnumerator.Reset()
            {
                // To enumerate again, call GetEnumerator on the enumerable instead.
                throw new System.NotSupportedException();
            }

            object System.Collections.IEnumerator.Current
            {
                [System.Diagnostics.DebuggerHidden]
                get
                {
                    return currentItem;
                }
            }

            [System.Diagnostics.DebuggerHidden]
            IEnumerator<wbbpaw> IEnumerable<wbbpaw>.GetEnumerator()
            {
                wbbpbh.FieldIterator iterator = default(wbbpbh.FieldIterator);
                // Reuse happens only once: the check sets state to 0, so later calls, and calls
                // from other threads, get separate instances.
                if (state == -2 && initialThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    state = 0;
                    iterator = this;
                }
                else
                {
                    iterator = new wbbpbh.FieldIterator(0);
                    iterator.owner = owner;
                }
                iterator.currentTokens = currentArg;
                iterator.settings = settingsArg;
                return iterator;
            }

            [System.Diagnostics.DebuggerHidden]
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                // The non-generic interface delegates to the generic one, so both follow the same
                // reuse rule.
                return ((IEnumerable<wbbpaw>)this).GetEnumerator();
            }
        }
    }
}
