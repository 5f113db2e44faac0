/*
 * Mutable record of five strings and one byte array, each exposed through a get/set property with
 * no validation, so any of them may be null. The copy constructor gives an independent snapshot of
 * another instance.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Resources;

using Microsoft.Win32;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Properties simply store and return the caller's values. Assigning ufpidp keeps a reference
    /// to the caller's array, so later changes to that array show through.
    /// </summary>
    internal sealed class shycof
    {
        private string firstText;
        private string secondText;
        private string thirdText;
        private string name;
        private string fourthText;
        private byte[] data;

        public string ufpidl
        {
            get
            {
                return firstText;
            }

            set
            {
                firstText = value;
            }
        }

        public string ufpidm
        {
            get
            {
                return secondText;
            }

            set
            {
                secondText = value;
            }
        }

        public string ufpidn
        {
            get
            {
                return thirdText;
            }

            set
            {
                thirdText = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string ufpido
        {
            get
            {
                return fourthText;
            }

            set
            {
                fourthText = value;
            }
        }

        public byte[] ufpidp
        {
            get
            {
                return data;
            }

            set
            {
                data = value;
            }
        }

        public shycof()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a null source. Strings are copied by reference, which
        /// is enough because strings are immutable.
        /// </summary>
        public shycof(shycof other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62606), shyhmb.dpdmfl(1420)));
            }
            this.firstText = other.ufpidl;
            this.secondText = other.ufpidm;
            this.thirdText = other.ufpidn;
            this.name = other.Name;
            this.fourthText = other.ufpido;
            // The array is cloned so that changing the copy's bytes leaves the source unaffected.
            // A null array stays null instead of being cloned.
            if (other.ufpidp != null)
            {
                this.data = (byte[])other.ufpidp.Clone();
            }
        }
    }
}
