/*
 * Marks a property or field for ValueObject to leave out of equality and hashing.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Common;

[AttributeUsageAttribute(AttributeTargets.Property | AttributeTargets.Field)]
public class IgnoreMemberAttribute : Attribute { }
