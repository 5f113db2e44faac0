/*
 * Stores four integers and lets subscribers register for a change notification that fires only
 * when RaiseChanged is called, since the property setters notify nobody. Subscribing and
 * unsubscribing update the shared handler field without locks, and raising the event invokes a
 * snapshot of that field.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ZXing.PDF417;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Holds four integer values and raises a change notification on request.
    /// </summary>
    internal sealed class NotifyingValues
    {
        public event EventHandler Changed
        {
            add
            {
                EventHandler current = this.changedHandler;
                EventHandler original;
                do
                {
                    // Retry loop: CompareExchange installs the combined list only if the field
                    // still holds the list read; otherwise it returns the newer list, and the loop
                    // recombines from that list so concurrent subscriptions are not lost.
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref this.changedHandler, combined, original);
                }
                while (current != original);
            }
            remove
            {
                EventHandler current = this.changedHandler;
                EventHandler original;
                do
                {
                    original = current;
                    // Removing the last handler yields null, so RaiseChanged then does nothing.
                    EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref this.changedHandler, reduced, original);
                }
                while (current != original);
            }
        }
        
        private int first;
        private int second;
        private int third;
        private int fourth;
        private EventHandler changedHandler;
        
        public int First
        {
            get { return this.first; }
            set { this.first = value; }
        }

        public int Second
        {
            get { return this.second; }
            set { this.second = value; }
        }

        public int Third
        {
            get { return this.third; }
            set { this.third = value; }
        }

        public int Fourth
        {
            get { return this.fourth; }
            set { this.fourth = value; }
        }

        public void RaiseChanged()
        {
            // The local copy keeps a concurrent unsubscribe from nulling the field between the
            // check and the call.
            EventHandler eventHandler = this.changedHandler;
            if (eventHandler != null)
            {
                eventHandler(this, new EventArgs());
            }
        }
    }
}
