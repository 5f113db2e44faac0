/*
 * Section options with three flags that all default to true and a list that starts empty; the
 * setter allows the list to be replaced, including by null.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class shycli {
        private bool firstFlag;

        private bool secondFlag;

        private bool thirdFlag;

        private System.Collections.Generic.List<string> items;
        public bool iwehqz { get { return firstFlag; } set { firstFlag = value; } }
        public bool iwehra { get { return secondFlag; } set { secondFlag = value; } }
        public bool iwehrb { get { return thirdFlag; } set { thirdFlag = value; } }
        public System.Collections.Generic.List<string> iwehrc { get { return items; } set { items = value; } }
        public shycli() {
            iwehqz = true;
            iwehra = true;
            iwehrb = true;
            iwehrc = new System.Collections.Generic.List<string>();
            }
        }
    }
