/*
 * Marker attribute with no members for properties, fields, parameters and return values; it is not
 * inherited.
 */
using System;

namespace DrabeRelCode.Extensions
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field |
					AttributeTargets.Parameter | AttributeTargets.ReturnValue,
		Inherited = false)]
	sealed class ReturnTypeCanBeIgnoredAttribute : Attribute
	{

	}
}
