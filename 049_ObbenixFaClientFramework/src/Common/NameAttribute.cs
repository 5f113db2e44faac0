/*
 * Attribute carrying a name string, readable from an enum member through AttributeHelper.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Common;

public class NameAttribute : Attribute
{
    public NameAttribute(string Name) => this.Name = Name;

    public String Name { get; }
}
