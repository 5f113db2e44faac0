/*
 * Holds the seven on/off choices that shyckv reads. ectuyw gates the five detail entries in
 * AddDetails. Each of the other six decides whether one sub-collector joins the run list: ectuza
 * for shyckr, ectuyx for shyckt, ectuyy for shycku, ectuyz for shyckm, ectuzb for shyckn and
 * ectuzc for shycks. Every property is a plain get/set over its own field.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class shycky
    {
        private bool flag1;
        private bool flag2;
        private bool flag3;
        private bool flag4;
        private bool flag5;
        private bool flag6;
        private bool flag7;
        public bool ectuyw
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
        public bool ectuyx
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
        public bool ectuyy
        {
            get
            {
                return this.flag3;
            }
            set
            {
                this.flag3 = value;
            }
        }
        public bool ectuyz
        {
            get
            {
                return this.flag4;
            }
            set
            {
                this.flag4 = value;
            }
        }
        public bool ectuza
        {
            get
            {
                return this.flag5;
            }
            set
            {
                this.flag5 = value;
            }
        }
        public bool ectuzb
        {
            get
            {
                return this.flag6;
            }
            set
            {
                this.flag6 = value;
            }
        }
        public bool ectuzc
        {
            get
            {
                return this.flag7;
            }
            set
            {
                this.flag7 = value;
            }
        }
        public shycky()
        {
            // All seven start from the same dpdmfl(2) result, so a fresh instance has every choice
            // set alike. Changing one has to go through its setter.
            this.ectuyw = (shyhmb.dpdmfl(2) != 0);
            this.ectuyx = (shyhmb.dpdmfl(2) != 0);
            this.ectuyy = (shyhmb.dpdmfl(2) != 0);
            this.ectuyz = (shyhmb.dpdmfl(2) != 0);
            this.ectuza = (shyhmb.dpdmfl(2) != 0);
            this.ectuzb = (shyhmb.dpdmfl(2) != 0);
            this.ectuzc = (shyhmb.dpdmfl(2) != 0);
        }
    }
}
