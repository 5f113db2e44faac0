/*
 * Abstract elements applied to a wcrmdv target, copied by shallow member-wise cloning.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal abstract class CloneableElement : ICloneable
	{
		internal abstract void Apply(wcrmdv target);

		object ICloneable.Clone()
		{
			return this.CreateClone();
		}

		/// <summary>
		/// Both Clone entry points route here, so overriding it changes every copy.
		/// </summary>
		protected virtual CloneableElement CreateClone()
		{
			return (CloneableElement)base.MemberwiseClone();
		}

		public CloneableElement Clone()
		{
			return this.CreateClone();
		}
	}
}
