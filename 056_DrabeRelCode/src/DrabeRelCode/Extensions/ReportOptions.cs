/*
 * Holds the settings a UsageReport reads when it builds its output: section option objects, an
 * optional encryption key, a Settings value and a Formatted flag. The constructor fills all four
 * section slots with fresh objects, so callers can adjust them without null checks. EncryptionKey
 * and Settings start null and Formatted starts false. UsageReport passes the first three section
 * objects to its section writers, copies Formatted onto its content and builds an encryptor only
 * from a non-empty EncryptionKey.
 */
namespace DrabeRelCode.Extensions
{
  internal sealed class ReportOptions
    {
        private SectionOptions firstSectionOptions;

        private upnmgo secondSectionOptions;

        private upnmgp thirdSectionOptions;

        private upnmgq fourthSectionOptions;

        /// <summary>
        /// A null or empty key means UsageReport creates no encryptor and writes false into its
        /// envelope's key entry.
        /// </summary>
        private string encryptionKey;

        private upnmjk settings;

        /// <summary>
        /// UsageReport copies this onto the jqalab flag of both its content object and its
        /// envelope.
        /// </summary>
        private bool formatted;

        public SectionOptions FirstSectionOptions
        {
            get
            {
                return firstSectionOptions;
            }
            set
            {
                firstSectionOptions = value;
            }
        }

        public upnmgo SecondSectionOptions
        {
            get
            {
                return secondSectionOptions;
            }
            set
            {
                secondSectionOptions = value;
            }
        }

        public upnmgp ThirdSectionOptions
        {
            get
            {
                return thirdSectionOptions;
            }
            set
            {
                thirdSectionOptions = value;
            }
        }

        public upnmgq FourthSectionOptions
        {
            get
            {
                return fourthSectionOptions;
            }
            set
            {
                fourthSectionOptions = value;
            }
        }

        public string EncryptionKey
        {
            get
            {
                return encryptionKey;
            }
            set
            {
                encryptionKey = value;
            }
        }

        public upnmjk Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
            }
        }

        public bool Formatted
        {
            get
            {
                return formatted;
            }
            set
            {
                formatted = value;
            }
        }

        public ReportOptions()
        {
            FirstSectionOptions = new SectionOptions();
            FourthSectionOptions = new upnmgq();
            ThirdSectionOptions = new upnmgp();
            SecondSectionOptions = new upnmgo();
        }
    }
}
