/*
 * Class-level attribute that refers to a type either directly or by name. It resolves the name
 * when ResolvedType is read and compares instances by the type they resolve to.
 */
using System;

namespace DrabeRelCode.Extensions
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class TypeReferenceAttribute : Attribute
	{
		private Type targetType;
		private string targetTypeName;
		public Type ResolvedType
		{
			get
			{
				// The name is resolved again on every read and never cached. Type.GetType returns
				// null for a name it cannot find, and a Type given directly wins.
				if (this.targetType == null && this.targetTypeName != null)
				{
					return Type.GetType(this.targetTypeName);
				}
				return this.targetType;
			}
		}
		public Type TargetType
		{
			get
			{
				return this.targetType;
			}
		}
		public string TargetTypeName
		{
			get
			{
				return this.targetTypeName;
			}
		}
		public TypeReferenceAttribute()
		{
		}
		public TypeReferenceAttribute(Type type)
		{
			this.targetType = type;
		}
		public TypeReferenceAttribute(string typeName)
		{
			this.targetTypeName = typeName;
		}
		public override bool Equals(object obj)
		{
			TypeReferenceAttribute other = obj as TypeReferenceAttribute;
			if (other == null)
			{
				return false;
			}
			// Two attributes that both resolve to null, including two made with no arguments,
			// compare equal. One null and one non-null compare unequal.
			Type type = other.ResolvedType;
			if (type == this.ResolvedType)
			{
				return true;
			}
			if (type == null)
			{
				return false;
			}
			return type.Equals(this.ResolvedType);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
