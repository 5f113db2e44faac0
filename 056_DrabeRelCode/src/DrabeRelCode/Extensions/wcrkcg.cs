/*
 * Stores one digest identifier and, on each call, builds a new wrapper initialized for the
 * requested direction and parameters.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrkcg : wcrkce
    {
        internal wcrkcg(wcrktv digestOid)
        {
            this.digestOid = digestOid;
        }
        object wcrkce.spqcke(bool forWrapping, wcrjpo parameters)
        {
            return new wcrkcf(forWrapping, parameters, digestOid);
        }
        private readonly wcrktv digestOid;
    }
}
