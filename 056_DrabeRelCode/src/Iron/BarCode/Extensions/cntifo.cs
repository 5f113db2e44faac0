/*
 * A mutable holder of five strings and one integer, each exposed through a get/set property with
 * no checks or side effects.
 */
namespace Iron.BarCode.Extensions
{
    internal class cntifo
    {
        /// <summary>
        /// The strings start as null and the integer as 0 until they are set. In declaration order,
        /// fkkpac through fkkpah wrap firstValue, secondValue, numberValue, thirdValue, fourthValue
        /// and fifthValue.
        /// </summary>
        private string firstValue;
        private string secondValue;
        private int numberValue;
        private string thirdValue;
        private string fourthValue;
        private string fifthValue;

        public string fkkpac
        {
            get
            {
                return firstValue;
            }
            set
            {
                firstValue = value;
            }
        }

        public string fkkpad
        {
            get
            {
                return secondValue;
            }
            set
            {
                secondValue = value;
            }
        }

        public int fkkpae
        {
            get
            {
                return numberValue;
            }
            set
            {
                numberValue = value;
            }
        }

        public string fkkpaf
        {
            get
            {
                return thirdValue;
            }
            set
            {
                thirdValue = value;
            }
        }

        public string fkkpag
        {
            get
            {
                return fourthValue;
            }
            set
            {
                fourthValue = value;
            }
        }

        public string fkkpah
        {
            get
            {
                return fifthValue;
            }
            set
            {
                fifthValue = value;
            }
        }
    }
}
