/*
 * Two independent bool settings, each a plain get/set over its own field.
 */
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions
{
    internal sealed class shyckz
    {
        private bool flag1;
        private bool flag2;
        public bool mskdfx
        {
            get
            {
                return this.flag1;
            }
            set
            {
                this.flag1 = value;
            }
        }
        public bool mskdfy
        {
            get
            {
                return this.flag2;
            }
            set
            {
                this.flag2 = value;
            }
        }
        public shyckz()
        {
            // Both start from dpdmfl(2), so a new instance has them equal until one is set.
            this.mskdfx = (shyhmb.dpdmfl(2) != 0);
            this.mskdfy = (shyhmb.dpdmfl(2) != 0);
        }
    }
}
