/*
 * Writes numbers in positional notation using an alphabet's characters as digits and parses them
 * back, with the alphabet's length as the radix. Parsing reports failure through its bool result
 * instead of throwing on unknown characters or overflow.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal static class shycns
    {
        /// <summary>
        /// A negative int becomes a very large ulong through the cast, so it is written as that
        /// large value.
        /// </summary>
        public static string qhmcyl(int number, string alphabet) => qhmcym((ulong) number, alphabet);

        public static string qhmcym(ulong number, string alphabet)
        {
            // An empty alphabet makes the radix zero, and the modulo below then throws
            // DivideByZeroException.
            ulong radix = (ulong) alphabet.Length;
            var builder = new StringBuilder();
            // The do-while form emits at least one digit, so an input that is already at the loop
            // limit still gives a one-character string.
            do
            {
                ulong digit = number % radix;
                // Digits come out least significant first, so each one is inserted at the front.
                builder.Insert(shyhmb.dpdmfl(3), alphabet[(int) digit].ToString());
                number = (number - digit) / radix;
            }
            while (number > (ulong) (long) shyhmb.dpdmfl(3));

            return builder.ToString();
        }

        public static bool qhmcyn(string text, string alphabet, out int number)
        {
            number = shyhmb.dpdmfl(3);
            ulong value;
            if (!qhmcyo(text, alphabet, out value))
            {
                return false;
            }

            // The ulong result is narrowed to int, so values outside the int range do not come
            // through unchanged.
            number = (int) value;
            return true;
        }

        public static bool qhmcyo(string text, string alphabet, out ulong number)
        {
            ulong radix = (ulong) alphabet.Length;
            number = (ulong) shyhmb.dpdmfl(3);
            for (int index = shyhmb.dpdmfl(3); index < text.Length; index += shyhmb.dpdmfl(2))
            {
                // IndexOf turns the character into its digit value; characters below the check's
                // threshold make the whole parse fail.
                int digit = alphabet.IndexOf(text[index]);
                if (digit < shyhmb.dpdmfl(3))
                {
                    return false;
                }

                try
                {
                    // Checked arithmetic turns an overflow past the ulong range into a false
                    // return instead of a wrapped number.
                    number = checked(number * radix);
                    number = checked(number + (uint) digit);
                }
                catch (OverflowException)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
