/*
 * Abstract step applied to a upnqmk target, with one overridable cloning hook.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class EncodingStep : System.ICloneable
    {
        internal abstract void Apply(upnqmk target);
        object System.ICloneable.Clone() {
	    return CloneCore();
	}
        /// <summary>
        /// Both Clone methods route here, so overriding it changes both; the default copy is
        /// shallow.
        /// </summary>
        protected virtual object CloneCore() {
	    return this.MemberwiseClone();
	}
        public EncodingStep Clone() {
	    return (EncodingStep)CloneCore();
	}
        protected EncodingStep() {
	}
    }
}
