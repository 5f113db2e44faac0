/*
 * Carries the options for the first report section: three boolean switches, all on by default, and
 * a list of names. UsageReport hands an instance, together with the report content, to upnmgh.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
  internal sealed class SectionOptions
    {
        private bool firstFlag;

        private bool secondFlag;

        private bool thirdFlag;

        private List<string> names;

        public bool FirstFlag
        {
            get
            {
                return firstFlag;
            }
            set
            {
                firstFlag = value;
            }
        }

        public bool SecondFlag
        {
            get
            {
                return secondFlag;
            }
            set
            {
                secondFlag = value;
            }
        }

        public bool ThirdFlag
        {
            get
            {
                return thirdFlag;
            }
            set
            {
                thirdFlag = value;
            }
        }

        public List<string> Names
        {
            get
            {
                return names;
            }
            set
            {
                names = value;
            }
        }

        public SectionOptions()
        {
            // A new instance has every flag set, so a caller switches parts off rather than on.
            FirstFlag = true;
            SecondFlag = true;
            ThirdFlag = true;
            // Starts as an empty list, not null, so names can be added right after construction.
            Names = new List<string>();
        }
    }
}
