/*
 * Mutable pssbop that holds a key given at construction and string values preset from
 * psscez.kwbmiq. The key and values F, H, I, J and L can be replaced through setters, while G, K
 * and M are readonly. wdffcc and wdffcd are computed on every read, so wdffcd changes between
 * reads. pssbyz captures both once to freeze them.
 */
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal class pssbza : pssbop
    {
        private string key;

        public Assembly wdffcc
        {
            get
            {
                // typeof gives the assembly that defines pssbza, whichever assembly calls the
                // property.
                return typeof(pssbza).Assembly;
            }
        }

        public System.DateTime wdffcd
        {
            get
            {
                // Nothing is stored here: each read returns the current UTC time.
                return System.DateTime.UtcNow;
            }
        }

        public string wdffce
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public string wdffcf
        {
            get
            {
                return valueF;
            }
            set
            {
                valueF = value;
            }
        }

        public string wdffch
        {
            get
            {
                return valueH;
            }
            set
            {
                valueH = value;
            }
        }

        public string wdffci
        {
            get
            {
                return valueI;
            }
            set
            {
                valueI = value;
            }
        }

        public string wdffcj
        {
            get
            {
                return valueJ;
            }
            set
            {
                valueJ = value;
            }
        }

        public string wdffcg
        {
            get
            {
                return valueG;
            }
        }

        public string wdffck
        {
            get
            {
                return valueK;
            }
        }

        public string wdffcm
        {
            get
            {
                return valueM;
            }
        }

        public string wdffcl
        {
            get
            {
                return valueL;
            }
            set
            {
                valueL = value;
            }
        }

        /// <summary>
        /// Field initialisers run before the constructor body, so these values are set even though
        /// the constructor assigns only the key.
        /// </summary>
        private string valueF = psscez.kwbmiq(7193);
        private string valueH = psscez.kwbmiq(7180);
        private string valueI = psscez.kwbmiq(7223);
        private string valueJ = psscez.kwbmiq(7200);
        private readonly string valueG = psscez.kwbmiq(7637);
        private readonly string valueK = psscez.kwbmiq(7619);
        private readonly string valueM = psscez.kwbmiq(7653);
        private string valueL = psscez.kwbmiq(7572);

        public pssbza(string initialKey)
        {
            // Assigns through the property setter, which stores the value as-is, so null or empty
            // keys are accepted.
            wdffce = initialKey;
        }
    }
}
