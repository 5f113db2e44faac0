namespace Obbenix.Fa.Cockpits.Domain.Common;

using System;
/// <summary>
/// Used in ValueObjects to exclude members from equality etc.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class IgnoreMemberAttribute : Attribute
{
}
