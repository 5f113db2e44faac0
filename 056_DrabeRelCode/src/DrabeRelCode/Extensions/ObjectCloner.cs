/*
 * Deep-copies an object graph by reflection. Strings, primitives and enums are returned as they
 * are, arrays are rebuilt with the same dimensions, and other objects are created with Activator
 * and have their fields copied recursively. An object reached twice is copied twice.
 */
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions;

internal static class ObjectCloner
{
	public static T DeepClone<T>(T source)
	{
		// The cast to object lets the null check compile for an unconstrained T.
		if ((object)source == null)
		{
			throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 60451), kytdkl.bpqynq(1101)));
		}
		return (T)CloneObject(source);
	}

	private static object CloneObject(object source)
	{
		if (source == null)
		{
			return null;
		}
		Type type = source.GetType();
		if (type.IsPrimitive || type.IsEnum || type == typeof(string))
		{
			return source;
		}
		if (type.IsArray)
		{
			Type elementType = type.GetElementType();
			Array array = source as Array;
			int[] lengths = new int[array.Rank];
			// The index buffer is reused for every element, so it is overwritten on each pass.
			int[] index = new int[array.Rank];
			for (int d = 0; d < lengths.Length; d++)
			{
				lengths[d] = array.GetLength(d);
			}
			Array array2 = Array.CreateInstance(elementType, lengths);
			for (int i = kytdkl.bpqynq(3); i < array.Length; i += kytdkl.bpqynq(2))
			{
				// Turns flat position i into per-dimension indices, with the last dimension
				// varying fastest. For lengths {2,3} and i=4: index[1]=4%3=1, rest=1,
				// index[0]=1%2=1, giving [1,1].
				for (int d = lengths.Length - 1, rest = i; d >= 0; rest /= lengths[d], d--)
				{
					index[d] = rest % lengths[d];
				}
				array2.SetValue(CloneObject(array.GetValue(index)), index);
			}
			return array2;
		}
		if (!type.IsClass && !type.IsValueType)
		{
			return source;
		}
		// Activator.CreateInstance needs a public parameterless constructor for classes and throws
		// without one.
		object obj = Activator.CreateInstance(source.GetType());
		FieldInfo[] fields = type.GetFields((BindingFlags)kytdkl.bpqynq(161));
		for (int i = kytdkl.bpqynq(3); i < fields.Length; i += kytdkl.bpqynq(2))
		{
			FieldInfo fieldInfo = fields[i];
			object value = fieldInfo.GetValue(source);
			// Null fields are skipped, so the copy keeps whatever its constructor assigned.
			if (value != null)
			{
				fieldInfo.SetValue(obj, CloneObject(value));
			}
		}
		return obj;
	}
}
