/*
 * Checks a delimited list of addresses against known entries from the context's upnmew service. It
 * returns valid outright when none of the listed addresses is known, and otherwise defers to the
 * base rule's cutoff check. Both string properties notify every registered property rule through
 * uycyaf on each read. vbgysu reads the address field directly, so validating triggers no such
 * notification.
 */
namespace DrabeRelCode.Extensions
{

    internal sealed class EmailRule : ValidationRule
    {
        public override string Name
        {
            get { return upnmti.vjwmtr(upnrhr.qvqupl("Email", 62643), upnrho.qvqupb(1000)); }
        }




        public string kwwyhn
        {
            get
            {
                // Each read first passes the rule name and this property's label to the registered
                // property rules, then returns the stored addresses.
                uycyaf(Name, upnmti.vjwmtr(upnrhr.qvqupl("ContainerNameExpression", 59800),
                    upnrho.qvqupb(1001)));
                return emailAddresses;
            }
            set
            {
                emailAddresses = value;
            }
        }



        public string kwwyho
        {
            get
            {
                uycyaf(Name, upnmti.vjwmtr(upnrhr.qvqupl("ContainerName", 58993), upnrho.qvqupb(1002)));

                return containerName;
            }
            set
            {
                containerName = value;
            }
        }


        private string emailAddresses;
        private string containerName;

        public EmailRule()
        {
        }


        /// <summary>
        /// context must be non-null and must supply an upnmew through oodgbr; either failure throws
        /// before any address is examined.
        /// </summary>
        public override upnmhi vbgysu(upnmet context, System.Type type, object value)
        {
            if (context == null)
            {
                throw new System.ArgumentNullException(upnmti.vjwmtr(
                    upnrhr.qvqupl("context", 60381)
                    , upnrho.qvqupb(1003)));
            }



            var od = context.oodgbr(typeof(upnmew)) as upnmew;
            if (od == null)
                throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("An Email Validation must be processed along with a URNGraph context."
                    , 58556), upnrho.qvqupb(770)));

            System.Collections.Generic.IEnumerable<string> known = od.jkxale;
            string addresses = emailAddresses;

            // With no addresses or no known entries there is nothing to compare, so only the base
            // cutoff check decides the result.
            if (string.IsNullOrEmpty(addresses) || known == null)
            {
                return base.vbgysu(context, type, value);
            }

            // Example: with three parts where the second matches a known entry, the loop stops at
            // index 1; 1 differs from 3, so base.vbgysu decides. If no part matches, index ends
            // equal to parts.Length.
            string[] parts = addresses.Split((char)upnrho.qvqupb(94), (char)upnrho.qvqupb(162));

            int index;
            for (index = 0; index < parts.Length; index++)
            {
                var part = parts[index];
                if (part == null)
                {
                    continue;
                }

                // Trimming lets parts with spaces around the separators still match a known entry.
                part = part.Trim();

                bool found = false;
                foreach (var entry in known)
                {
                    if (string.Equals(entry, part, (System.StringComparison)upnrho.qvqupb(29)))
                    {
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    break;
                }
            }

            if (index == parts.Length)
            {
                return upnmhi.valid;
            }

            return base.vbgysu(context, type, value);
        }
    }
}
