/*
 * An empty marker attribute that can only be placed on properties.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Framework.StateManagement;

[AttributeUsage(AttributeTargets.Property)]
public class StatePropertyAttribute : Attribute
{
}
