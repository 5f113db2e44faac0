/*
 * Assembly-level attribute that can be applied many times and is not inherited; it keeps two
 * strings from construction and returns them unchanged through tatosu and tatosv.
 */
using System;

namespace DrabeRelCode.Extensions
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    internal sealed class wcrjag : global::System.Attribute
    {
        readonly string firstValue;
        readonly string secondValue;
        public wcrjag(string first, string second)
        {
            firstValue = first;
            secondValue = second;
        }

        public string tatosu { get { return firstValue; } }
        public string tatosv { get { return secondValue; } }
    }
}
