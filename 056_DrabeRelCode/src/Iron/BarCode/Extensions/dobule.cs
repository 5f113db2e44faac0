/*
 * Turns native dobulg structures from the Pdfium interop into managed text, link or field
 * annotations. It also serves strings and numeric constants read from embedded manifest resources,
 * and hooks AppDomain assembly resolution to load assemblies stored inside another resource. Every
 * resource stream, and every assembly blob, passes through dobulx.cqlxdx before it is read. The
 * annotation code depends on ResourceConstants for its kind values, so the first kind lookup loads
 * the constant table once, through a nested singleton's static initializer.
 * EmbeddedAssemblyResolver serves nothing until Register is called; it then reads its index on the
 * first resolve and caches each loaded assembly, all under one lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
	internal class AnnotationFactory
	{
		/// <summary>
		/// Copies the dobulg struct at the pointer with Marshal.PtrToStructure and then dispatches
		/// exactly as FromNative does, so the pointer must reference a valid dobulg.
		/// </summary>
		public static Annotation FromPointer(IntPtr native)
		{
			return FromNative((dobulg)Marshal.PtrToStructure(native, typeof(dobulg)));
		}

		public static Annotation FromNative(dobulg native)
		{
			// The native kind is rebased by subtracting the first table integer, so the switch
			// sees 0, 1 or 2. For example, a kind equal to GetInt32(0) + 1 yields a
			// LinkAnnotation, and any other offset throws NotImplementedException.
			switch ((int)(dobuld)native.pbvwyx - ResourceConstants.GetInt32(0))
			{
			case 0:
				return new TextAnnotation(native);
			case 1:
				return new LinkAnnotation(native);
			case 2:
				return new FieldAnnotation(native);
			default:
				throw new NotImplementedException();
			}
		}
	}
	internal abstract class Annotation
	{
		public dobuld Kind { get; private set; }

		public double Left { get; private set; }

		public double Top { get; private set; }

		public double Right { get; private set; }

		public double Bottom { get; private set; }

		public string Contents { get; private set; }

		public string Title { get; private set; }

		/// <summary>
		/// Takes the coordinates straight from the native fields, and turns the string pointers
		/// into managed strings with StringMarshaler.PointerToString.
		/// </summary>
		internal Annotation(dobulg native)
		{
			Kind = (dobuld)native.pbvwyx;
			Left = native.pbvwyy;
			Top = native.pbvwyz;
			Right = native.pbvwza;
			Bottom = native.pbvwzb;
			Title = StringMarshaler.PointerToString(native.pbvwzd);
			Contents = StringMarshaler.PointerToString(native.pbvwzd);
		}

		/// <summary>
		/// Integer coordinates are widened to double. A null title or contents becomes an empty
		/// string, so objects built this way never expose null for either.
		/// </summary>
		internal Annotation(dobuld kind, int left, int top, int right, int bottom, string title, string contents)
		{
			Kind = kind;
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
			Title = title ?? string.Empty;
			Contents = contents ?? string.Empty;
		}
	}

	internal class TextAnnotation : Annotation
	{
		public string Text { get; private set; }

		internal TextAnnotation(dobulg native)
			: base(native)
		{
			Text = StringMarshaler.PointerToString(native.pbvwzg);
		}

		/// <summary>
		/// The kind comes from constant-table index 0, and a null text is stored as an empty
		/// string.
		/// </summary>
		public TextAnnotation(int left, int top, int right, int bottom, string title, string contents, string text)
			: base((dobuld)ResourceConstants.GetInt32(0), left, top, right, bottom, title, contents)
		{
			Text = text ?? string.Empty;
		}
	}

	internal class LinkAnnotation : Annotation
	{
		public string Target { get; private set; }

		internal LinkAnnotation(dobulg native)
			: base(native)
		{
			Target = StringMarshaler.PointerToString(native.pbvwze);
		}

		/// <summary>
		/// The kind comes from constant-table index 2, and a null target is stored as an empty
		/// string.
		/// </summary>
		public LinkAnnotation(int left, int top, int right, int bottom, string title, string contents, string target)
			: base((dobuld)ResourceConstants.GetInt32(2), left, top, right, bottom, title, contents)
		{
			Target = target ?? string.Empty;
		}
	}

	internal class FieldAnnotation : Annotation
	{
		public string FieldValue { get; private set; }

		internal FieldAnnotation(dobulg native)
			: base(native)
		{
			FieldValue = StringMarshaler.PointerToString(native.pbvwzf);
		}

		/// <summary>
		/// The kind comes from constant-table index 4, and a null field value is stored as an empty
		/// string.
		/// </summary>
		public FieldAnnotation(int left, int top, int right, int bottom, string title, string contents, string fieldValue)
			: base((dobuld)ResourceConstants.GetInt32(4), left, top, right, bottom, title, contents)
		{
			FieldValue = fieldValue ?? string.Empty;
		}
	}
	internal sealed class ResourceStrings
	{
		private delegate string NameDecoder(int key);

		private sealed class StringTable
		{
			/// <summary>
			/// This must stay above Instance. Static initializers run in textual order, and the
			/// Instance constructor calls nameDecoder, which would otherwise still be null.
			/// </summary>
			private static readonly NameDecoder nameDecoder = DecodeName;

			public static readonly StringTable Instance = new StringTable();

			private Dictionary<int, string> strings;

			private StringTable()
			{
				MemoryStream stream = dobulx.cqlxdx(typeof(StringTable).GetTypeInfo().Assembly.GetManifestResourceStream(nameDecoder(0)));
				long length = stream.Length;
				strings = new Dictionary<int, string>();
				BinaryReader binaryReader = new BinaryReader(stream);
				while (stream.Position < length)
				{
					// The key is the string's starting byte offset plus 8272, XORed with 34081,
					// because + binds tighter than ^. A string at offset 0 therefore gets key 8272
					// ^ 34081 = 42353. Distinct offsets always give distinct keys, so Add never
					// meets a duplicate.
					strings.Add((int)stream.Position + 8272 ^ 34081, binaryReader.ReadString());
				}
			}

			/// <summary>
			/// Throws KeyNotFoundException for any key that does not match a stored string offset.
			/// </summary>
			public string Lookup(int key)
			{
				return strings[key];
			}
		}

		public static string Get(int key)
		{
			return StringTable.Instance.Lookup(key);
		}

		/// <summary>
		/// XORs every character of a fixed string with 151 and with the key, so the same key always
		/// yields the same resource name.
		/// </summary>
		public static string DecodeName(int key)
		{
			char[] array = "äßäÄ".ToCharArray();
			int num = array.Length;
			while (--num >= 0)
			{
				array[num] = (char)(array[num] ^ 151 ^ key);
			}
			return new string(array);
		}
	}

	internal class ResourceConstants
	{
		private sealed class ConstantTable
		{
			/// <summary>
			/// Like nameDecoder in StringTable, this must be initialized before Instance, whose
			/// constructor calls it.
			/// </summary>
			private static readonly NameProvider nameProvider = DecodeName;

			public static readonly ConstantTable Instance = new ConstantTable();

			internal int[] Integers;

			internal long[] Longs;

			internal float[] Singles;

			internal double[] Doubles;

			private ConstantTable()
			{
				MemoryStream stream = dobulx.cqlxdx(typeof(ConstantTable).GetTypeInfo().Assembly.GetManifestResourceStream(nameProvider()));
				Load(stream);
			}

			private void Load(Stream stream)
			{
				BinaryReader binaryReader = new BinaryReader(stream);
				// The stream holds four sections in a fixed order: integers, longs, singles,
				// doubles. Each starts with a masked count. Arrays fill from the last index down,
				// so the first stored value lands at the highest index; with a count of 3 the
				// writes go to indices 2, 1, 0. A count of zero or less leaves that array null.
				int num = binaryReader.ReadInt32() ^ 1710759601;
				if (num > 0)
				{
					Integers = new int[num];
					while (--num >= 0)
					{
						Integers[num] = binaryReader.ReadInt32() ^ 1201371914;
					}
				}
				num = binaryReader.ReadInt32() ^ 1132337669;
				if (num > 0)
				{
					Longs = new long[num];
					while (--num >= 0)
					{
						Longs[num] = binaryReader.ReadInt64() ^ 1401075574L;
					}
				}
				num = binaryReader.ReadInt32() ^ 751221783;
				if (num > 0)
				{
					Singles = new float[num];
					while (--num >= 0)
					{
						// Unlike the integer and long values, singles and doubles are read without
						// an XOR mask.
						Singles[num] = binaryReader.ReadSingle();
					}
				}
				num = binaryReader.ReadInt32() ^ 1458794582;
				while (num > 0)
				{
					Doubles = new double[num];
					while (--num >= 0)
					{
						Doubles[num] = binaryReader.ReadDouble();
					}
				}
			}

			/// <summary>
			/// Reads a type-name string, a masked length and a type-code byte. Type.GetType throws
			/// if the name does not resolve, even for codes 0 and 2, which never use the type. Code
			/// 0 returns raw bytes, code 2 returns chars, and every other code goes to FillArray.
			/// </summary>
			internal static Array DeserializeArray(MemoryStream stream)
			{
				BinaryReader binaryReader = new BinaryReader(stream);
				string text = binaryReader.ReadString();
				int num = binaryReader.ReadInt32() ^ 1448385955;
				byte b = binaryReader.ReadByte();
				Type type = Type.GetType(text, throwOnError: true);
				if (b == 0)
				{
					byte[] array = new byte[num];
					binaryReader.Read(array, 0, num);
					return array;
				}
				if (b == 2)
				{
					return binaryReader.ReadChars(num);
				}
				Array array2 = Array.CreateInstance(type, num);
				FillArray(b, array2, num, binaryReader);
				return array2;
			}

			/// <summary>
			/// Each code from 3 to 13 picks one BinaryReader method, and the boxed value is stored
			/// with Array.SetValue, which needs it to match the element type. Codes 1 and 14 or
			/// higher throw InvalidOperationException.
			/// </summary>
			private static void FillArray(byte typeCode, Array target, int length, BinaryReader reader)
			{
				for (int i = 0; i < length; i++)
				{
					object value = null;
					switch (typeCode)
					{
					case 3:
						value = reader.ReadBoolean();
						break;
					case 4:
						value = reader.ReadDouble();
						break;
					case 5:
						value = reader.ReadInt16();
						break;
					case 6:
						value = reader.ReadInt32();
						break;
					case 7:
						value = reader.ReadInt64();
						break;
					case 8:
						value = reader.ReadSByte();
						break;
					case 9:
						value = reader.ReadSingle();
						break;
					case 10:
						value = reader.ReadUInt16();
						break;
					case 11:
						value = reader.ReadUInt32();
						break;
					case 12:
						value = reader.ReadUInt64();
						break;
					case 13:
						value = reader.ReadDecimal();
						break;
					default:
						throw new InvalidOperationException();
					}
					target.SetValue(value, i);
				}
			}
		}

		private delegate string NameProvider();

		/// <summary>
		/// The first call loads the whole constant table. An index out of range throws
		/// IndexOutOfRangeException, and an absent section throws NullReferenceException. The same
		/// holds for GetInt64, GetSingle and GetDouble.
		/// </summary>
		public static int GetInt32(int index)
		{
			return ConstantTable.Instance.Integers[index];
		}

		public static long GetInt64(int index)
		{
			return ConstantTable.Instance.Longs[index];
		}

		public static float GetSingle(int index)
		{
			return ConstantTable.Instance.Singles[index];
		}

		public static double GetDouble(int index)
		{
			return ConstantTable.Instance.Doubles[index];
		}

		/// <summary>
		/// Wraps the bytes in a stream, passes it through dobulx.cqlxdx, and disposes the result
		/// once the array is read.
		/// </summary>
		public static Array ReadArray(byte[] data)
		{
			using (MemoryStream stream = dobulx.cqlxdx(new MemoryStream(data)))
			{
				return ConstantTable.DeserializeArray(stream);
			}
		}

		public static string DecodeName()
		{
			char[] array = "".ToCharArray();
			int num = array.Length;
			while (--num >= 0)
			{
				array[num] = (char)(array[num] ^ 0x70);
			}
			return new string(array);
		}
	}

	internal class EmbeddedAssemblyResolver
	{
		private class AssemblyEntry
		{
			public long Offset;

			public object LoadedAssembly;

			public AssemblyEntry(long offset)
			{
				Offset = offset;
				LoadedAssembly = null;
			}
		}

		private delegate string NameDecoder(int key);

		/// <summary>
		/// syncRoot serializes both registration and every resolve. registered is 0 until the
		/// handler is attached and 1 afterwards. entries maps assembly names to blob offsets and
		/// stays null until the first resolve.
		/// </summary>
		private static object syncRoot;

		private static int registered;

		private static Hashtable entries;

		private static NameDecoder nameDecoder;

		static EmbeddedAssemblyResolver()
		{
			syncRoot = new object();
			registered = 0;
			nameDecoder = DecodeName;
		}

		public static void Register()
		{
			// The unlocked check skips the lock once registration is done, and the second check
			// under the lock makes sure concurrent callers attach the handler only once.
			if (registered == 0)
			{
				try
				{
					Monitor.Enter(syncRoot);
					if (registered == 0)
					{
						AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
						registered = 1;
					}
				}
				finally
				{
					Monitor.Exit(syncRoot);
				}
			}
		}

		public static string DecodeName(int key)
		{
			char[] array = "".ToCharArray();
			int num = array.Length;
			while (--num >= 0)
			{
				array[num] = (char)(array[num] ^ 0x5A ^ key);
			}
			return new string(array);
		}

		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			return Resolve(args.Name);
		}

		/// <summary>
		/// Returns null when the resource is missing or the name is unknown, and also on any
		/// exception, since the catch swallows everything. The runtime then carries on with its
		/// normal failure.
		/// </summary>
		private static Assembly Resolve(string name)
		{
			byte[] array = null;
			Monitor.Enter(syncRoot);
			try
			{
				Stream manifestResourceStream = typeof(EmbeddedAssemblyResolver).Assembly.GetManifestResourceStream(nameDecoder(130));
				if (manifestResourceStream != null)
				{
					if (entries == null)
					{
						ReadIndex(manifestResourceStream);
					}
					if (TryFindEntry(name, out var entry))
					{
						if (entry.LoadedAssembly == null)
						{
							manifestResourceStream.Seek(entry.Offset, SeekOrigin.Begin);
							BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
							// Each blob is an XOR-masked Int32 length followed by that many bytes.
							// The bytes pass through dobulx.cqlxdx before Assembly.Load, and the
							// result is cached so each entry loads only once.
							array = new byte[binaryReader.ReadInt32() ^ 1831100854];
							binaryReader.Read(array, 0, array.Length);
							array = dobulx.cqlxdx(new MemoryStream(array)).ToArray();
							entry.LoadedAssembly = Assembly.Load(array);
						}
						return (Assembly)entry.LoadedAssembly;
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
			return null;
		}

		/// <summary>
		/// An exact full-name match wins. Otherwise only the simple name, the text before the first
		/// comma, is compared, ignoring case, so a request for any version or culture matches. The
		/// first hit in Hashtable enumeration order is used, and that order is unspecified.
		/// </summary>
		private static bool TryFindEntry(string name, out AssemblyEntry entry)
		{
			bool flag = false;
			entry = null;
			if (entries.ContainsKey(name))
			{
				entry = (AssemblyEntry)entries[name];
				return true;
			}
			// AssemblyName throws on a malformed name, and Resolve catches the exception and
			// returns null.
			string[] array = new AssemblyName(name).FullName.Split(',');
			IEnumerator enumerator = entries.Keys.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string text = (string)enumerator.Current;
					if (string.Equals(text.Split(',')[0], array[0], StringComparison.OrdinalIgnoreCase))
					{
						flag = true;
						entry = (AssemblyEntry)entries[text];
						break;
					}
				}
			}
			finally
			{
				if (enumerator is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
			return flag;
		}

		/// <summary>
		/// The first Int64, XOR-masked, locates the index. The index holds an entry count, then for
		/// each entry a name whose characters are XORed with 0xFA6 and an Int64 blob offset. A
		/// repeated name overwrites the earlier entry.
		/// </summary>
		private static void ReadIndex(Stream stream)
		{
			BinaryReader binaryReader = new BinaryReader(stream);
			long indexOffset = binaryReader.ReadInt64() ^ 121581026L;
			stream.Seek(indexOffset, SeekOrigin.Begin);
			int num = binaryReader.ReadInt32();
			entries = new Hashtable();
			for (int i = 0; i < num; i++)
			{
				string text = binaryReader.ReadString();
				char[] array = new char[text.Length];
				for (int j = 0; j < array.Length; j++)
				{
					array[j] = (char)(text[j] ^ 0xFA6);
				}
				long offset = binaryReader.ReadInt64();
				entries[new string(array)] = new AssemblyEntry(offset);
			}
		}
	}
}
