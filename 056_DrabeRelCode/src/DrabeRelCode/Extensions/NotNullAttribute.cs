/*
 * Marker attribute with no members for properties, fields and parameters; it is not inherited.
 */
using System;

namespace DrabeRelCode.Extensions
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
		Inherited = false)]
	sealed class NotNullAttribute : Attribute
	{

	}
}
