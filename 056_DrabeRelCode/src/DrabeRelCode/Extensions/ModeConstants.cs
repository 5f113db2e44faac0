/*
 * Defines three named integer constants, zero to two, on an abstract class.
 */
using System.Resources;
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
   internal abstract class ModeConstants
   {
      public const int ModeZero = 0;
      public const int ModeOne = 1;
      public const int ModeTwo = 2;
   }
}
