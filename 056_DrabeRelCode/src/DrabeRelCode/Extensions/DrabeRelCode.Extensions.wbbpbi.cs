/*
 * Produces a lazy sequence of wbbpaw tokens for a list of names held by wbbpbi. It works like the
 * single-name iterator: xtqwth captures the current tokens and settings in a
 * MultipleFieldIterator. GetEnumerator reuses that object once on its creating thread. Disposal
 * releases the list's name enumerator and then the token enumerator. A nested helper wraps a name
 * in double quotes.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal sealed class wbbpbi : wbbpbk
    {
        /// <summary>
        /// The caller's list is stored by reference, not copied, so later changes to that list are
        /// visible here.
        /// </summary>
        internal List<string> dieekr;

        public wbbpbi(List<string> names)
        {
            dieekr = names;
        }

        public override IEnumerable<wbbpaw> xtqwth(wbbpaw root, IEnumerable<wbbpaw> current, wbbpav settings)
        {
            return new MultipleFieldIterator(-2) { owner = this, currentArg = current, settingsArg = settings };
        }

        [System.Serializable]
        private sealed class QuoteLambdas
        {
            /// <summary>
            /// A static slot whose type matches the signature of Quote.
            /// </summary>
            public static Func<string, string> QuoteDelegate;

            public static readonly QuoteLambdas Instance = new QuoteLambdas();

            public QuoteLambdas()
            {
            }

            /// <summary>
            /// Example: id becomes "id" with the quotes included. A null name yields just the two
            /// quotes, because string concatenation treats null as empty.
            /// </summary>
            internal string Quote(string name)
            {
                return "\"" + name + "\"";
            }
        }

        private sealed class MultipleFieldIterator : IEnumerable<wbbpaw>, IEnumerable, IEnumerator<wbbpaw>, IDisposable, IEnumerator
        {
            /// <summary>
            /// Same state scheme as the single-name iterator: -2 unstarted, 0 handed out, -1 after
            /// outer cleanup.
            /// </summary>
            private int state;
            private wbbpaw currentItem;
            private int initialThreadId;
            private IEnumerable<wbbpaw> currentTokens;
            public IEnumerable<wbbpaw> currentArg;
            public wbbpbi owner;
            private wbbpav settings;
            public wbbpav settingsArg;
            private IEnumerator<wbbpaw> tokenEnumerator;
            private wbbpao currentObject;
            /// <summary>
            /// A struct enumerator kept in a field, so its position survives between steps. Copying
            /// it into a local would advance only the copy.
            /// </summary>
            private List<string>.Enumerator nameEnumerator;
            /// <summary>
            /// The name currently being processed.
            /// </summary>
            private string currentName;

            [System.Diagnostics.DebuggerHidden]
            public MultipleFieldIterator(int initialState)
            {
                state = initialState;
                initialThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            private void FinallyOuter()
            {
                state = -1;
                if (tokenEnumerator != null)
                {
                    tokenEnumerator.Dispose();
                }
            }

            private void FinallyInner()
            {
                state = wbbqdx.ivdtqr(1);
                // No null check is needed, because the field is a struct, and disposing a default
                // List enumerator is allowed.
                nameEnumerator.Dispose();
            }

            wbbpaw IEnumerator<wbbpaw>.Current
            {
                [System.Diagnostics.DebuggerHidden]
                get
                {
                    // Returns the last stored item, or null before any item is stored.
                    return currentItem;
                }
            }

            [System.Diagnostics.DebuggerHidden]
            void System.Collections.IEnumerator.Reset()
            {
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
                wbbpbi.MultipleFieldIterator iterator = default(wbbpbi.MultipleFieldIterator);
                // Only the first call on the creating thread takes over this object. Any other
                // call gets a fresh iterator that shares owner and inputs.
                if (state == -2 && initialThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    state = 0;
                    iterator = this;
                }
                else
                {
                    iterator = new wbbpbi.MultipleFieldIterator(0);
                    iterator.owner = owner;
                }
                iterator.currentTokens = currentArg;
                iterator.settings = settingsArg;
                return iterator;
            }

            [System.Diagnostics.DebuggerHidden]
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<wbbpaw>)this).GetEnumerator();
            }
        }
    }
}
