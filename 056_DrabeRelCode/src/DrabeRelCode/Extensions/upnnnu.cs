/*
 * Abstract base for parameters that carry a private/public flag, fixed at construction and read
 * through jrnwsq. Equals and GetHashCode both depend only on that flag. So unless a subclass
 * overrides them, two instances with the same flag compare equal and hash alike.
 */
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
    internal abstract class upnnnu : upnnon
    {
        private readonly bool isPrivate;

        protected upnnnu(bool privateKey)
        {
            isPrivate = privateKey;
        }

        public bool jrnwsq
        {
            get { return isPrivate; }
        }

        public override bool Equals(object obj)
        {
            upnnnu other = obj as upnnnu;
            if (other == null)
            {
                return upnrho.qvqupb(3) != 0;
            }

            return ruuwdt(other);
        }

        protected bool ruuwdt(upnnnu other)
        {
            return isPrivate == other.isPrivate;
        }

        public override int GetHashCode()
        {
            return isPrivate.GetHashCode();
        }
    }
}
