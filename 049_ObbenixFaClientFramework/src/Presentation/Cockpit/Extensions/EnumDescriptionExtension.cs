/*
 * Turns an enum type into a list of integer value and member name pairs, as KeyValuePair entries
 * or KeyName structs, in the order Enum.GetValues returns.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Extensions;

using System;
using System.Collections.Generic;
using System.Linq;

public static class EnumDescriptionExtension
{
    public static List<KeyValuePair<int, string>> GetLocalizedEnum(this Type givenEnum)
    {
        var enumList = new List<KeyValuePair<int, string>>();

        foreach (var value in Enum.GetValues(givenEnum))
        {
            // Unboxing to int works only for enums whose underlying type is int; a member Closed
            // with value 2 becomes (2, "Closed").
            enumList.Add(new KeyValuePair<int, string>((int)value, value.ToString()));
        }

        return enumList.ToList();
    }

    public static List<KeyName> GetLocalizedPair(this Type givenEnum)
    {
        var enumList = new List<KeyName>();

        foreach (var value in Enum.GetValues(givenEnum))
        {
            enumList.Add(new KeyName((int)value, value.ToString()));
        }

        return enumList.ToList();
    }
}

public readonly struct KeyName(int key, string name)
{
    public int Key { get; } = key;
    public string Name { get; } = name;
}
