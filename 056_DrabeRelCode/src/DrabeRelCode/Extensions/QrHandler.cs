/*
 * On construction, passes shyhmb.dpdmfl(31), cast to shycys, to the owner's txybkv.
 */
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
    internal sealed class QrHandler : shyczx
    {
        public QrHandler(shycyq owner) : base()
        {
            owner.txybkv((shycys)shyhmb.dpdmfl(31));
        }
    }
}
