/*
 * Abstract base for the item event data classes, adding a settable Context to System.EventArgs.
 * Its protected constructor lets only derived classes create instances.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal abstract class ItemEventArgs : System.EventArgs
    {
        private kytcxp context;
        public kytcxp Context
        {
            get
            {
                return context;
            }

            set
            {
                context = value;
            }
        }
        protected ItemEventArgs()
        {
        }
    }
}
