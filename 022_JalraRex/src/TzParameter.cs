/*
 * Describes one expected input column for CheckInputValues: its name, exact DataType and a maximum
 * string length, where 0 means no length limit.
 */
using System;

namespace JalraRex
{
   class TzParameter
   {
      internal readonly string name;
      internal readonly System.Type type;
      internal readonly int length;

      internal TzParameter(string name, Type type)
      {
         this.name = name;
         this.type = type;
         this.length = 0;
      }

      internal TzParameter(string name, Type type, int length)
      {
         this.name = name;
         this.type = type;
         this.length = length;
      }
   }
}
