/*
 * Holds the options that wcriil reads to build its payload: four option sections, a key string, an
 * extra value and a boolean. The constructor creates the four sections with their own defaults,
 * while the key and the extra value start as null and the boolean starts as false. The key enables
 * signing when it is non-empty, and the boolean is copied onto both the payload and the envelope.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcriin
    {
        private wcriim generalOptions;
        public wcriim xbvhld
        {
            get
            {
                return this.generalOptions;
            }

            set
            {
                this.generalOptions = value;
            }
        }

        private wcriib firstSection;
        public wcriib xbvhle
        {
            get
            {
                return this.firstSection;
            }

            set
            {
                this.firstSection = value;
            }
        }

        private wcriic secondSection;
        public wcriic xbvhlf
        {
            get
            {
                return this.secondSection;
            }

            set
            {
                this.secondSection = value;
            }
        }

        private wcriid thirdSection;
        public wcriid xbvhlg
        {
            get
            {
                return this.thirdSection;
            }

            set
            {
                this.thirdSection = value;
            }
        }

        /// <summary>
        /// A null or empty value means wcriil creates no signer; any other value is passed to
        /// wcriit and marks the envelope as keyed.
        /// </summary>
        private string signingKey;
        public string xbvhlh
        {
            get
            {
                return this.signingKey;
            }

            set
            {
                this.signingKey = value;
            }
        }

        /// <summary>
        /// Not created in the constructor, so it stays null until assigned.
        /// </summary>
        private wcrikx extra;
        public wcrikx xbvhli
        {
            get
            {
                return this.extra;
            }

            set
            {
                this.extra = value;
            }
        }

        /// <summary>
        /// Defaults to false; wcriil copies it into both the inner payload and the envelope, then
        /// clears it on the payload once a signature is applied.
        /// </summary>
        private bool flag;
        public bool xbvhlj
        {
            get
            {
                return this.flag;
            }

            set
            {
                this.flag = value;
            }
        }

        /// <summary>
        /// The four sections are created here so wcriil can pass them on without null checks; the
        /// setters can still replace them with null later.
        /// </summary>
        public wcriin()
        {
            this.generalOptions = new wcriim();
            this.secondSection = new wcriic();
            this.thirdSection = new wcriid();
            this.firstSection = new wcriib();
        }
    }
}
