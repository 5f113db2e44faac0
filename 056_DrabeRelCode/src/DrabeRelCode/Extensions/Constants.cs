/*
 * Holds one shared read-only value, created once when the class's static fields initialize.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class Constants
    {
        /// <summary>
        /// Protected, so only derived classes' constructors can call it.
        /// </summary>
        protected Constants()
        {
        }

        public static readonly upnmqv Value = new upnmqv(
          upnmti.vjwmtr(upnrhr.qvqupl("ᒼᒣᒾᒣᒼᒹᒣᒾᒣᒿᒣᒿᒻ", 62320), upnrho.qvqupb(2114))
        );
    }
}
