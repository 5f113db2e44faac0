/*
 * Holds ten settings values, seven bools and three string lists, each a plain get/set property
 * over its own field with no checks. The constructor gives every flag a starting value from
 * shyhmb.dpdmfl and every list a new empty List. A fresh instance therefore has no null list until
 * a setter assigns one.
 */
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
    internal sealed class shyckx
    {
        /// <summary>
        /// Backing fields, one per property, in the same order as the properties.
        /// </summary>
        private bool flag1;
        private bool flag2;
        private bool flag3;
        private List<string> list1;
        private bool flag4;
        private bool flag5;
        private bool flag6;
        private List<string> list2;
        private bool flag7;
        private List<string> list3;
        public bool cfqcsw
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
        public bool cfqcsx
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
        public bool cfqcsy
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
        public List<string> cfqcsz
        {
            get
            {
                return this.list1;
            }
            set
            {
                this.list1 = value;
            }
        }
        public bool cfqcta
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
        public bool cfqctb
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
        public bool cfqctc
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
        public List<string> cfqctd
        {
            get
            {
                return this.list2;
            }
            set
            {
                this.list2 = value;
            }
        }
        public bool cfqcte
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
        public List<string> cfqctf
        {
            get
            {
                return this.list3;
            }
            set
            {
                this.list3 = value;
            }
        }
        public shyckx()
        {
            // cfqcsw, cfqcsx and cfqcta start from dpdmfl(2), while cfqcsy, cfqctb, cfqctc and
            // cfqcte start from dpdmfl(3). Each group shares one starting value.
            this.cfqcsw = (shyhmb.dpdmfl(2) != 0);
            this.cfqcsx = (shyhmb.dpdmfl(2) != 0);
            this.cfqcsy = (shyhmb.dpdmfl(3) != 0);
            // Each list is its own instance, so adding to one does not change the others. A setter
            // swaps in the given reference outright.
            this.cfqcsz = new List<string>();
            this.cfqcta = (shyhmb.dpdmfl(2) != 0);
            this.cfqctb = (shyhmb.dpdmfl(3) != 0);
            this.cfqctc = (shyhmb.dpdmfl(3) != 0);
            this.cfqctd = new List<string>();
            this.cfqcte = (shyhmb.dpdmfl(3) != 0);
            this.cfqctf = new List<string>();
        }
    }
}
