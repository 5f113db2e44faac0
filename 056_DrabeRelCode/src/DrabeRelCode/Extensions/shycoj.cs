/*
 * Mutable record of six strings with plain get/set properties and no validation, so each may be
 * null or empty. A copy constructor duplicates another instance.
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
    /// Holds only strings, so copying the references is enough to make an independent copy: strings
    /// are immutable, and reassigning a property on one instance never affects the other.
    /// </summary>
    internal sealed class shycoj
    {
        private string firstText;
        private string name;
        private string secondText;
        private string thirdText;
        private string fourthText;
        private string fifthText;

        public string ryunrg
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

        public string ryunrh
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

        public string ryunri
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

        public string ryunrj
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

        public string ryunrk
        {
            get
            {
                return fifthText;
            }

            set
            {
                fifthText = value;
            }
        }

        public shycoj()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a null source and then copies all six values. The copy
        /// order differs from the field order, which has no effect because each assignment is
        /// independent.
        /// </summary>
        public shycoj(shycoj other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63167), shyhmb.dpdmfl(1421)));
            }
            firstText = other.ryunrg;
            name = other.Name;
            thirdText = other.ryunri;
            secondText = other.ryunrh;
            fourthText = other.ryunrj;
            fifthText = other.ryunrk;
        }
    }
}
