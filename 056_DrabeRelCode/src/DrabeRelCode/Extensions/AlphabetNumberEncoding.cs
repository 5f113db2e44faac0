/*
 * Converts non-negative integers to and from positional strings whose digits are characters of a
 * caller-supplied alphabet, using the alphabet length as the base. Encoding builds the most
 * significant digit first, and decoding accumulates digit by digit, failing on unknown characters
 * or overflow.
 */
namespace DrabeRelCode.Extensions
{
   using System;
   using System.Text;

   internal static class AlphabetNumberEncoding
   {
      public static string Encode(Int32 value, String alphabet)
      {
         return Encode((UInt64)value, alphabet);
      }

      public static String Encode(UInt64 value, String alphabet)
      {
         UInt64 n = (UInt64)alphabet.Length;
         StringBuilder b = new StringBuilder();
         // The do-while emits at least one digit, so zero encodes as the alphabet's first
         // character.
         do
         {
            UInt64 r = value % n;
            // Prepending reverses remainder order: 5 with alphabet "01" gives remainders 1, 0, 1,
            // yielding "101".
            b.Insert(0, alphabet[(Int32)r].ToString());
            value = (value - r) / n;
         }
         while(value > 0);
         return b.ToString();
      }

      public static Boolean TryDecode(String text, String alphabet, out Int32 value)
      {
         value = 0;
         UInt64 decoded;
         if(TryDecode(text, alphabet, out decoded))
         {
            value = (Int32)decoded;
            return true;
         }
         return false;
      }

      public static Boolean TryDecode(String text, String alphabet, out UInt64 value)
      {
         UInt64 n = (UInt64)alphabet.Length;
         value = 0;
         for(Int32 position = 0; position < text.Length; position++)
         {
            Int32 digit = alphabet.IndexOf(text[position]);
            if(digit < 0)
            {
               return false;
            }
            try
            {
               // Checked arithmetic makes an overlong text return false instead of a wrapped
               // value.
               value = checked(value * n);
               value = checked(value + (UInt32)digit);
            }
            catch(OverflowException)
            {
               return false;
            }
         }
         return true;
      }
   }
}
