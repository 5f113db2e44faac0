/*
 * Immutable pair of two non-null strings used as a dictionary key, compared field by field with
 * ordinal string equality.
 */
namespace DrabeRelCode.Extensions {
    internal struct shyclf : System.IEquatable<shyclf> {
        public readonly string nljobp;
        public readonly string nljobq;
        public shyclf(string first, string second) {
            nljobp = first ?? throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 60088), shyhmb.dpdmfl(959)));
            nljobq = second ?? throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61623), shyhmb.dpdmfl(960)));
            }

        public bool Equals(shyclf other) {
            return string.Equals(nljobp, other.nljobp) && string.Equals(nljobq, other.nljobq);
            }

        /// <summary>
        /// XOR merges the two hashes, so a pair and its swapped pair hash alike while still
        /// comparing unequal, and two identical strings give a hash of 0.
        /// </summary>
        public override int GetHashCode() {
            return shycmx.kmynpv(nljobp) ^ shycmx.kmynpv(nljobq);
            }
        }
    }
