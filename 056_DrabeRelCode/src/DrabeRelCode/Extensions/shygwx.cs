/*
 * Holds four separate multicast handler lists and raises each one on request. Subscribers attach
 * through the four events, whose add and remove accessors update the backing field with a
 * compare-and-swap retry loop rather than a lock, so concurrent subscribers do not overwrite each
 * other's changes. Each raise method is paired with one event: ebludz fires mfjccl, ebluea fires
 * mfjccm, eblueb fires mfjccn and ebluec fires mfjcco, passing the sender and argument object
 * through unchanged. When a list has no handlers attached, its raise method does nothing.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class shygwx
    {
        /// <summary>
        /// Backing list for mfjccl, invoked by ebludz; null means nothing is subscribed.
        /// </summary>
        private DrabeRelCode.Extensions.shygwq firstHandler;
        /// <summary>
        /// Backing list for mfjccm, invoked by ebluea.
        /// </summary>
        private DrabeRelCode.Extensions.shygwr secondHandler;
        /// <summary>
        /// Backing list for mfjccn, invoked by eblueb; it has the same delegate type as
        /// secondHandler but is kept separately.
        /// </summary>
        private DrabeRelCode.Extensions.shygwr thirdHandler;
        /// <summary>
        /// Backing list for mfjcco, invoked by ebluec.
        /// </summary>
        private DrabeRelCode.Extensions.shygwq fourthHandler;
        public event DrabeRelCode.Extensions.shygwq mfjccl
        {
            add
            {
                // Takes a snapshot of the current list; the loop below builds a new list from this
                // snapshot and publishes it only if the field still holds the snapshot.
                DrabeRelCode.Extensions.shygwq combined = default(DrabeRelCode.Extensions.shygwq), current = this.firstHandler;
                DrabeRelCode.Extensions.shygwq original;
                do
                {
                    original = current;
                    // Combining with a null snapshot yields value itself; adding the same handler
                    // twice puts it in the list twice, so it then runs twice per raise.
                    combined = (DrabeRelCode.Extensions.shygwq)System.Delegate.Combine(original, value);
                    // CompareExchange stores combined only if firstHandler still equals original,
                    // and it returns whatever the field held. If another thread swapped in a new
                    // list in the meantime, the returned value differs from original, so the loop
                    // runs again with that newer list instead of discarding the other thread's
                    // change.
                    current = System.Threading.Interlocked.CompareExchange<DrabeRelCode.Extensions.shygwq>(ref this.firstHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove
            {
                DrabeRelCode.Extensions.shygwq combined = default(DrabeRelCode.Extensions.shygwq), current = this.firstHandler;
                DrabeRelCode.Extensions.shygwq original;
                do
                {
                    original = current;
                    // Delegate.Remove drops the last occurrence of value; removing the only
                    // handler yields null, which empties the list. Removing a handler that is not
                    // present leaves the list unchanged, and the exchange still succeeds.
                    combined = (DrabeRelCode.Extensions.shygwq)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<DrabeRelCode.Extensions.shygwq>(ref this.firstHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
        }
        /// <summary>
        /// Uses the same lock-free add and remove pattern as mfjccl, applied to secondHandler.
        /// </summary>
        public event DrabeRelCode.Extensions.shygwr mfjccm
        {
            add
            {
                DrabeRelCode.Extensions.shygwr combined = default(DrabeRelCode.Extensions.shygwr), current = this.secondHandler;
                DrabeRelCode.Extensions.shygwr original;
                do
                {
                    original = current;
                    combined = (DrabeRelCode.Extensions.shygwr)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<DrabeRelCode.Extensions.shygwr>(ref this.secondHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove
            {
                DrabeRelCode.Extensions.shygwr combined = default(DrabeRelCode.Extensions.shygwr), current = this.secondHandler;
                DrabeRelCode.Extensions.shygwr original;
                do
                {
                    original = current;
                    combined = (DrabeRelCode.Extensions.shygwr)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<DrabeRelCode.Extensions.shygwr>(ref this.secondHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
        }
        /// <summary>
        /// Uses the same lock-free pattern, applied to thirdHandler.
        /// </summary>
        public event DrabeRelCode.Extensions.shygwr mfjccn
        {
            add
            {
                DrabeRelCode.Extensions.shygwr combined = default(DrabeRelCode.Extensions.shygwr), current = this.thirdHandler;
                DrabeRelCode.Extensions.shygwr original;
                do
                {
                    original = current;
                    combined = (DrabeRelCode.Extensions.shygwr)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<DrabeRelCode.Extensions.shygwr>(ref this.thirdHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove
            {
                DrabeRelCode.Extensions.shygwr combined = default(DrabeRelCode.Extensions.shygwr), current = this.thirdHandler;
                DrabeRelCode.Extensions.shygwr original;
                do
                {
                    original = current;
                    combined = (DrabeRelCode.Extensions.shygwr)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<DrabeRelCode.Extensions.shygwr>(ref this.thirdHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
        }
        /// <summary>
        /// Uses the same lock-free pattern, applied to fourthHandler.
        /// </summary>
        public event DrabeRelCode.Extensions.shygwq mfjcco
        {
            add
            {
                DrabeRelCode.Extensions.shygwq combined = default(DrabeRelCode.Extensions.shygwq), current = this.fourthHandler;
                DrabeRelCode.Extensions.shygwq original;
                do
                {
                    original = current;
                    combined = (DrabeRelCode.Extensions.shygwq)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<DrabeRelCode.Extensions.shygwq>(ref this.fourthHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove
            {
                DrabeRelCode.Extensions.shygwq combined = default(DrabeRelCode.Extensions.shygwq), current = this.fourthHandler;
                DrabeRelCode.Extensions.shygwq original;
                do
                {
                    original = current;
                    combined = (DrabeRelCode.Extensions.shygwq)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<DrabeRelCode.Extensions.shygwq>(ref this.fourthHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
        }
        /// <summary>
        /// Raises mfjccl; state is 0 when at least one handler is attached and 1 otherwise, and
        /// only state 0 leads to the call.
        /// </summary>
        public void ebludz(object sender, DrabeRelCode.Extensions.shygwu args)
        {
            int state;
            if (this.firstHandler != null)
            {
                state = 0;
            }
            else
            {
                state = 1;
            }
            if (state == 0)
            {
                this.firstHandler(sender, args);
            }
        }
        /// <summary>
        /// Raises mfjccm with the same null check, taking the shygww argument type.
        /// </summary>
        public void ebluea(object sender, DrabeRelCode.Extensions.shygww args)
        {
            int state;
            if (this.secondHandler != null)
            {
                state = 0;
            }
            else
            {
                state = 1;
            }
            if (state == 0)
            {
                this.secondHandler(sender, args);
            }
        }
        /// <summary>
        /// Raises mfjccn; it takes the same argument type as ebluea but reaches a separate
        /// subscriber list.
        /// </summary>
        public void eblueb(object sender, DrabeRelCode.Extensions.shygww args)
        {
            int state;
            if (this.thirdHandler != null)
            {
                state = 0;
            }
            else
            {
                state = 1;
            }
            if (state == 0)
            {
                this.thirdHandler(sender, args);
            }
        }
        /// <summary>
        /// Raises mfjcco, taking the same shygwu argument type as ebludz.
        /// </summary>
        public void ebluec(object sender, DrabeRelCode.Extensions.shygwu args)
        {
            int state;
            if (this.fourthHandler != null)
            {
                state = 0;
            }
            else
            {
                state = 1;
            }
            if (state == 0)
            {
                this.fourthHandler(sender, args);
            }
        }
    }
}
