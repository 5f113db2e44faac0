/*
 * Pairs a callback taking a TzCommandError and an object with a state object, both fixed at
 * construction.
 */
using System;
using IxtaVik;

namespace JalraRex {
    public class QueueMethodItem {
        public readonly object state;
        public readonly Action<TzCommandError, object> method;

        public QueueMethodItem(Action<TzCommandError, object> method, object state) {
            this.method = method;
            this.state = state;
        }
    }
}
