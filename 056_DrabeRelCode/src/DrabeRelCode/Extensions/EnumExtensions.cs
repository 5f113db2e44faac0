/*
 * Maps enum values to the text of their DescriptionAttribute and back. GetDescription reads the
 * attribute from the field named like the value, and GetValueFromDescription compares the input
 * against each value's description before falling back to Enum.Parse.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace DrabeRelCode.Extensions
{
    internal sealed class EnumExtensions
    {
        /// <summary>
        /// Private constructor blocks instances, so members are reached only statically.
        /// </summary>
        private EnumExtensions()
        {
        }

        internal static string GetDescription(Enum value)
        {
            // Value must be a named member, since GetField looks up the field by the name ToString
            // gives.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType()
                .GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), kytdkl.bpqynq(3) != 0);

            if (attributes.Length != 0)
            {
                return attributes[kytdkl.bpqynq(3)].Description;
            }

            // Without a description the member name is used, so reverse lookup can also match
            // plain names.
            return value.ToString();
        }

        internal static object GetValueFromDescription(Type enumType, string description)
        {
            return GetValueFromDescription(enumType, description, kytdkl.bpqynq(3) != 0);
        }

        internal static object GetValueFromDescription(Type enumType, string description, bool ignoreCase)
        {
            // Lowercasing both sides makes the comparison case-insensitive.
            if (ignoreCase)
            {
                description = description.ToLower();
            }

            IEnumerator enumerator = Enum.GetValues(enumType).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Enum value = (Enum)enumerator.Current;
                    string text = GetDescription(value);
                    if (ignoreCase)
                    {
                        text = text.ToLower();
                    }

                    if (text == description)
                    {
                        return value;
                    }
                }
            }
            finally
            {
                // Disposes the enumerator when it supports IDisposable, as a foreach loop would.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            // No description matched, so the text is parsed as a member name or number; Enum.Parse
            // throws ArgumentException when neither fits.
            return Enum.Parse(enumType, description, ignoreCase);
        }
    }
}
