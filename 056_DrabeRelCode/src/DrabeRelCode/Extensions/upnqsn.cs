/*
 * Keeps four separate handler lists: two hold delegates of type upnqsg and two hold delegates of
 * type upnqsh. Each list is exposed as an event whose add and remove accessors swap the backing
 * field without a lock. Each raise method reads one field once and invokes the whole list with the
 * sender and arguments it is given. The pairs are omaypi with msjdvd, omaypj with msjdve, omaypk
 * with msjdvf, and omaypl with msjdvg.
 */
using System;
using System.Threading;

#pragma warning disable CS1591

namespace DrabeRelCode.Extensions
{
    internal sealed class upnqsn
    {
        /// <summary>
        /// Backing list for omaypi, invoked by msjdvd; it stays null until a handler is attached
        /// and becomes null again once the last one is removed.
        /// </summary>
        private upnqsg firstHandler;

        /// <summary>
        /// Backing list for omaypj, invoked by msjdve.
        /// </summary>
        private upnqsh secondHandler;

        /// <summary>
        /// Backing list for omaypk, invoked by msjdvf; it has the same delegate type as
        /// secondHandler but is a separate list.
        /// </summary>
        private upnqsh thirdHandler;

        /// <summary>
        /// Backing list for omaypl, invoked by msjdvg.
        /// </summary>
        private upnqsg fourthHandler;

        public event upnqsg omaypi
        {
            add
            {
                // Take a snapshot of the field and build a new combined delegate from it;
                // delegates are immutable, so the snapshot itself never changes while the new one
                // is built.
                upnqsg current = firstHandler;
                upnqsg previous;
                do
                {
                    previous = current;
                    upnqsg combined = (upnqsg)Delegate.Combine(previous, value);
                    // CompareExchange stores combined only if the field still holds previous, and
                    // it returns whatever it found there. If another thread changed the field in
                    // between, that value differs from previous and the loop retries on it, so no
                    // concurrent subscription is lost.
                    current = Interlocked.CompareExchange<upnqsg>(ref firstHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                upnqsg current = firstHandler;
                upnqsg previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of value. Removing a handler that
                    // is not attached leaves the list unchanged, and removing the only handler
                    // yields null.
                    upnqsg reduced = (upnqsg)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<upnqsg>(ref firstHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap retry pattern as omaypi, applied to secondHandler.
        /// </summary>
        public event upnqsh omaypj
        {
            add
            {
                upnqsh current = secondHandler;
                upnqsh previous;
                do
                {
                    previous = current;
                    upnqsh combined = (upnqsh)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<upnqsh>(ref secondHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                upnqsh current = secondHandler;
                upnqsh previous;
                do
                {
                    previous = current;
                    upnqsh reduced = (upnqsh)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<upnqsh>(ref secondHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern, applied to thirdHandler.
        /// </summary>
        public event upnqsh omaypk
        {
            add
            {
                upnqsh current = thirdHandler;
                upnqsh previous;
                do
                {
                    previous = current;
                    upnqsh combined = (upnqsh)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<upnqsh>(ref thirdHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                upnqsh current = thirdHandler;
                upnqsh previous;
                do
                {
                    previous = current;
                    upnqsh reduced = (upnqsh)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<upnqsh>(ref thirdHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern, applied to fourthHandler.
        /// </summary>
        public event upnqsg omaypl
        {
            add
            {
                upnqsg current = fourthHandler;
                upnqsg previous;
                do
                {
                    previous = current;
                    upnqsg combined = (upnqsg)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<upnqsg>(ref fourthHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                upnqsg current = fourthHandler;
                upnqsg previous;
                do
                {
                    previous = current;
                    upnqsg reduced = (upnqsg)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<upnqsg>(ref fourthHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public void msjdvd(object sender, upnqsk args)
        {
            // Reading the field once into a local means an unsubscribe on another thread cannot
            // turn the call below into a null invocation. A handler removed just after this read
            // may still be called once.
            upnqsg handler = Volatile.Read(ref firstHandler);
            // The flag only mirrors the null test: it drops to 0 when a handler exists, and the
            // call runs just in that case.
            int a = 1;
            if (handler != null)
            {
                a = 0;
            }

            if (a == 0)
            {
                // Every attached handler runs in subscription order; an exception from one skips
                // the remaining handlers and propagates to the caller.
                handler(sender, args);
            }
        }

        /// <summary>
        /// Raises the secondHandler list with the same single-read, null-checked invocation.
        /// </summary>
        public void msjdve(object sender, upnqsm args)
        {
            upnqsh handler = Volatile.Read(ref secondHandler);
            int a = 1;
            if (handler != null)
            {
                a = 0;
            }

            if (a == 0)
            {
                handler(sender, args);
            }
        }

        /// <summary>
        /// Raises thirdHandler in the same way; it takes the same argument type as msjdve but
        /// reaches a different list.
        /// </summary>
        public void msjdvf(object sender, upnqsm args)
        {
            upnqsh handler = Volatile.Read(ref thirdHandler);
            int a = 1;
            if (handler != null)
            {
                a = 0;
            }

            if (a == 0)
            {
                handler(sender, args);
            }
        }

        /// <summary>
        /// Raises fourthHandler in the same way.
        /// </summary>
        public void msjdvg(object sender, upnqsk args)
        {
            upnqsg handler = Volatile.Read(ref fourthHandler);
            int a = 1;
            if (handler != null)
            {
                a = 0;
            }

            if (a == 0)
            {
                handler(sender, args);
            }
        }
    }
}
