/*
 * Base for elements applied to a upnqnf target; both Clone entry points route through CreateClone,
 * which makes a shallow memberwise copy by default.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class CloneableElement : System.ICloneable
    {
        internal abstract void Apply(upnqnf target);

        protected CloneableElement()
        { }

        object System.ICloneable.Clone()
        {
            return CreateClone();
        }

        /// <summary>
        /// Overrides must copy any reference fields that clones shouldn't share.
        /// </summary>
        protected virtual CloneableElement CreateClone()
        {
            return (CloneableElement)this.MemberwiseClone();
        }

        public CloneableElement Clone()
        {
            return CreateClone();
        }
    }
}
