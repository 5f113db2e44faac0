/*
 * Attribute for classes and interfaces, at most once on each, carrying a RequireUsageAttribute
 * flag set by a constructor or as a named argument. The string constructor passes its comment to
 * AnnotationAttribute and leaves the flag false.
 */
using System;

namespace DrabeRelCode.Extensions
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
	sealed class MustDisposeAttribute : AnnotationAttribute
	{
		private bool _requireUsageAttribute;

		public bool RequireUsageAttribute
		{
			get { return _requireUsageAttribute; }
			set { _requireUsageAttribute = value; }
		}

		public MustDisposeAttribute()
		{ }

		public MustDisposeAttribute(bool requireUsageAttribute)
		{
			_requireUsageAttribute = requireUsageAttribute;
		}

		public MustDisposeAttribute(string comment) : base(comment)
		{
		}
	}
}
