/*
 * Marks a property or field that ValueObject leaves out of equality and hashing.
 */
namespace Obbenix.Fa.BuildingBlocks.Application;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class IgnoreMemberAttribute : Attribute
{
}
