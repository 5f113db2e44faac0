/*
 * Abstract event-argument base that carries one wcrmbd node in a settable Node property; its
 * protected constructor lets only derived types create it.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal abstract class NodeEventArgs : EventArgs
    {
        private wcrmbd node;

        public wcrmbd Node
        {
            get { return node; }
            set { node = value; }
        }

        protected NodeEventArgs()
        {
        }
    }
}
