/*
 * Holds six values, each behind a plain get/set property with no checks: three parts of types
 * upnmgo, upnmgp and upnmgq, a string, an upnmjk value and a flag. Nothing here links the values;
 * callers read and replace them directly.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnmgr
    {
        private upnmgo primaryPart;
        private upnmgp secondaryPart;
        private upnmgq tertiaryPart;
        private string textValue;
        private upnmjk extraValue;
        private bool flagValue;
        public upnmgo utxrqk
        {
            get
            {
                return primaryPart;
            }

            set
            {
                primaryPart = value;
            }
        }

        public upnmgp utxrql
        {
            get
            {
                return secondaryPart;
            }

            set
            {
                secondaryPart = value;
            }
        }

        public upnmgq utxrqm
        {
            get
            {
                return tertiaryPart;
            }

            set
            {
                tertiaryPart = value;
            }
        }

        public string utxrqn
        {
            get
            {
                return textValue;
            }

            set
            {
                textValue = value;
            }
        }

        public upnmjk utxrqo
        {
            get
            {
                return extraValue;
            }

            set
            {
                extraValue = value;
            }
        }

        public bool utxrqp
        {
            get
            {
                return flagValue;
            }

            set
            {
                flagValue = value;
            }
        }

        /// <summary>
        /// The three part properties start as fresh instances, so they are non-null right after
        /// construction, while utxrqn and utxrqo start as null and utxrqp as false. The setters
        /// accept null, so later code cannot assume the parts stay non-null.
        /// </summary>
        public upnmgr()
        {
            utxrqk = new upnmgo();
            utxrql = new upnmgp();
            utxrqm = new upnmgq();
        }
    }
}
