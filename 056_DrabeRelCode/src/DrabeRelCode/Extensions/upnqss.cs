/*
 * Abstract base, constructible only within this assembly, that stores one upnqsq value anyone can
 * read but only this assembly can set.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class upnqss
    {
        private upnqsq current;

        internal upnqss()
        {
        }

        /// <summary>
        /// Holds null until something assigns it, since the constructor sets nothing.
        /// </summary>
        public upnqsq iyybvm
        {
            get
            {
                return current;
            }

            internal set
            {
                current = value;
            }
        }
    }
}
