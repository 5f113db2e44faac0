/*
 * Three independent helpers. The first parses text of the form name_value into a name and a shycom
 * value. The second wraps a block cipher for strings and byte arrays, using UTF-8 for text and
 * either Base64 or a caller-supplied shycnt codec for ciphertext. The third deep-copies an object
 * graph by reflection.
 */
using System;
using System.Reflection;
using System.Text;
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
    internal sealed class NamedValue
	{
		private string name;

		private shycom value;

		private string cachedText;

		public string Name
		{
			set
			{
				name = value;
				cachedText = null;
			}
		}

		public shycom Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
				cachedText = null;
			}
		}

		public static NamedValue Parse(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62515), shyhmb.dpdmfl(1091)));
			}
			if (text.Length == 0)
			{
				throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 57725), shyhmb.dpdmfl(1092)));
			}
			NamedValue namedValue = new NamedValue();
			// Only the first underscore splits the text, so "a_b_c" gives the name "a" and passes
			// "b_c" to shycom.gloitv.
			int num = text.IndexOf('_');
			if (num == -1)
			{
				throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 59236), shyhmb.dpdmfl(1093)));
			}
			// Setting Name and Value through their properties clears cachedText.
			namedValue.Name = text.Substring(0, num).Trim();
			namedValue.Value = shycom.gloitv(text.Substring(num + 1));
			return namedValue;
		}
	}
    internal sealed class SymmetricCipher
	{
		private readonly Encoding encoding;

		private readonly shycrm engine;

		private shycsv cipher;

		private shycsu padding;

		public SymmetricCipher()
		{
			engine = new shycsz();
			padding = new shycsw();
			encoding = Encoding.UTF8;
		}

		public string EncryptToBase64(string text, byte[] key)
		{
			return Convert.ToBase64String(Process(true, encoding.GetBytes(text), key));
		}

		public string EncryptString(string text, byte[] key, shycnt encoder)
		{
			byte[] bytes = encoding.GetBytes(text);
			byte[] array = Process(true, bytes, key);
			return encoder.wrjikx(array);
		}

		public byte[] EncryptBytes(byte[] data, byte[] key)
		{
			return Process(true, data, key);
		}

		public string DecryptFromBase64(string text, byte[] key)
		{
			byte[] array = Process(false, Convert.FromBase64String(text), key);
			return encoding.GetString(array, 0, array.Length);
		}

		public string DecryptString(string text, byte[] key, shycnt decoder)
		{
			byte[] array = decoder.wrjikw(text);
			array = Process(false, array, key);
			return encoding.GetString(array, 0, array.Length);
		}

		public byte[] DecryptBytes(byte[] data, byte[] key)
		{
			return Process(false, data, key);
		}

		private byte[] Process(bool forEncryption, byte[] input, byte[] key)
		{
			try
			{
				// A new shycsv is built on every call and keyed with a new shycsk, so the
				// direction and key of one call do not carry into the next.
				cipher = padding == null ? new shycsv(engine) : new shycsv(engine, padding);
				cipher.ttqfam(forEncryption, new shycsk(key));
				return cipher.ttqfbb(input);
			}
			catch (shycrj ex)
			{
				// Only the message of the cipher exception is kept, so callers see an
				// InvalidOperationException.
				throw new InvalidOperationException(ex.Message);
			}
		}
	}
    internal static class ObjectCloner
	{
		public static T DeepClone<T>(T source)
		{
			if (source == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62517), shyhmb.dpdmfl(1094)));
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
			// Primitives, enums and strings are returned as the same instance rather than copied.
			if (type.IsPrimitive || type.IsEnum || type == typeof(string))
			{
				return source;
			}
			if (type.IsArray)
			{
				Type elementType = type.GetElementType();
				Array sourceArray = source as Array;
				int[] lengths = new int[sourceArray.Rank];
				int[] index = new int[sourceArray.Rank];
				for (int d = 0; d < lengths.Length; d++)
				{
					lengths[d] = sourceArray.GetLength(d);
				}
				Array copyArray = Array.CreateInstance(elementType, lengths);
				for (int i = 0; i < sourceArray.Length; i++)
				{
					// Turns flat position i into per-dimension indices, with the last dimension
					// varying fastest. For lengths [2,3] and i = 4, index[1] = 4 % 3 = 1, rest
					// becomes 1, and index[0] = 1 % 2 = 1, giving [1,1].
					for (int d = lengths.Length - 1, rest = i; d >= 0; rest /= lengths[d], d--)
					{
						index[d] = rest % lengths[d];
					}
					copyArray.SetValue(CloneObject(sourceArray.GetValue(index)), index);
				}
				return copyArray;
			}
			if (!type.IsClass && !type.IsValueType)
			{
				return source;
			}
			// Activator.CreateInstance needs a parameterless constructor on the runtime type.
			object copy = Activator.CreateInstance(source.GetType());
			FieldInfo[] fields = type.GetFields((BindingFlags)shyhmb.dpdmfl(139));
			for (int j = 0; j < fields.Length; j++)
			{
				FieldInfo field = fields[j];
				object fieldValue = field.GetValue(source);
				// Null fields are skipped, so the copy keeps whatever value its constructor gave
				// that field.
				if (fieldValue != null)
				{
					field.SetValue(copy, CloneObject(fieldValue));
				}
			}
			return copy;
		}
	}
}
