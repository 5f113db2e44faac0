/*
 * Holds three boolean switches and a list of strings used as general options. The constructor
 * turns all three switches on and starts the list empty, so a freshly built instance is fully
 * enabled with no entries.
 */
namespace DrabeRelCode.Extensions
{
    using System.Collections.Generic;
    internal sealed class wcriim
    {
        private bool firstFlag;
        public bool rinrgr
        {
            get
            {
                return this.firstFlag;
            }

            set
            {
                this.firstFlag = value;
            }
        }

        private bool secondFlag;
        public bool rinrgs
        {
            get
            {
                return this.secondFlag;
            }

            set
            {
                this.secondFlag = value;
            }
        }

        private bool thirdFlag;
        public bool rinrgt
        {
            get
            {
                return this.thirdFlag;
            }

            set
            {
                this.thirdFlag = value;
            }
        }

        /// <summary>
        /// Starts as an empty list; the setter accepts any value, including null, so readers cannot
        /// rely on it being non-null after someone assigns it.
        /// </summary>
        private System.Collections.Generic.List<string> entries;
        public System.Collections.Generic.List<string> rinrgu
        {
            get
            {
                return this.entries;
            }

            set
            {
                this.entries = value;
            }
        }

        /// <summary>
        /// All three flags default to true, so leaving them untouched keeps every switch enabled.
        /// </summary>
        public wcriim()
        {
            this.firstFlag = true;
            this.entries = new System.Collections.Generic.List<string>();
            this.thirdFlag = true;
            this.secondFlag = true;
        }
    }
}
