/*
 * Holds a font record for a document: its font bytes, size, name, object number, page and document
 * identity, a long set of numeric, text and flag values, and two nested lists, one of further
 * records of this same class and one of orrbfv items. Newtonsoft.Json writes only the members
 * marked with JsonProperty. The raw byte array and both lists travel through substitute
 * properties: a base64 string and concrete-typed list copies. Three constructors each start from
 * the same defaults: one is used by deserialization, one deep-copies an orrbfz tree, and one fills
 * a core subset from an IDocumentFontObject. GetHashCode folds selected numbers, strings and the
 * hashes of every nested element into one int.
 */
using System.Collections.Generic;
using System.Linq;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// With OptIn, any member lacking JsonProperty is skipped: yvenux, PageIndex, DocumentId,
	/// ssufzc, ssufzi and ssufzj are never written directly, so they come back unset after a round
	/// trip unless covered by ssufyj, ssufyk or ssufyl.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	internal class orrbfw : orrbfz, orrbfc, IPdfDocumentObject, IDocumentObject, IDocumentFontObject, IFont, IJsonSerializable
	{
		/// <summary>
		/// Not serialized; the copy constructor passes the same reference on to the copy.
		/// </summary>
		private orrbhd owner;

		private byte[] fontData;

		private bool isEmbedded;

		private string name;

		private uint objNum;

		private uint pageIndex;

		private IDocumentId documentId;

		private bool firstFlag;

		private int type;

		private bool secondFlag;

		private float firstMetric;

		private float secondMetric;

		private float thirdMetric;

		private int firstNumber;

		private float fourthMetric;

		private float fifthMetric;

		private float sixthMetric;

		private float seventhMetric;

		private float eighthMetric;

		private float ninthMetric;

		private float tenthMetric;

		private string firstText;

		private string secondText;

		/// <summary>
		/// Reaches JSON only as the base64 text of ssufyj.
		/// </summary>
		private byte[] rawData;

		private string thirdText;

		private string fourthText;

		private string fifthText;

		private string sixthText;

		private string seventhText;

		private int secondNumber;

		private int thirdNumber;

		private int[] numbers;

		private int fourthNumber;

		private bool thirdFlag;

		private uint unsignedValue;

		private string eighthText;

		private string ninthText;

		private string tenthText;

		private string eleventhText;

		private string twelfthText;

		private string thirteenthText;

		private int fifthNumber;

		private int sixthNumber;

		public orrbhd yvenux
		{
			get
			{
				return owner;
			}
			set
			{
				owner = value;
			}
		}

		[JsonProperty]
		public byte[] FontData
		{
			get
			{
				return fontData;
			}
			set
			{
				fontData = value;
			}
		}

		/// <summary>
		/// The backing field fontSize is declared further down; each constructor first sets it to
		/// 18 before any source value overrides it.
		/// </summary>
		[JsonProperty]
		public float FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
			}
		}

		[JsonProperty]
		public bool IsEmbedded
		{
			get
			{
				return isEmbedded;
			}
			protected set
			{
				isEmbedded = value;
			}
		}

		[JsonProperty]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[JsonProperty]
		public uint ObjNum
		{
			get
			{
				return objNum;
			}
			set
			{
				objNum = value;
			}
		}

		public uint PageIndex
		{
			get
			{
				return pageIndex;
			}
			set
			{
				pageIndex = value;
			}
		}

		public IDocumentId DocumentId
		{
			get
			{
				return documentId;
			}
			set
			{
				documentId = value;
			}
		}

		[JsonProperty]
		public bool ssufyn
		{
			get
			{
				return firstFlag;
			}
			protected set
			{
				firstFlag = value;
			}
		}

		[JsonProperty]
		public int Type
		{
			get
			{
				return type;
			}
			protected set
			{
				type = value;
			}
		}

		[JsonProperty]
		public bool ssufyo
		{
			get
			{
				return secondFlag;
			}
			protected set
			{
				secondFlag = value;
			}
		}

		[JsonProperty]
		public float ssufyp
		{
			get
			{
				return firstMetric;
			}
			protected set
			{
				firstMetric = value;
			}
		}

		[JsonProperty]
		public float ssufyq
		{
			get
			{
				return secondMetric;
			}
			protected set
			{
				secondMetric = value;
			}
		}

		[JsonProperty]
		public float ssufyr
		{
			get
			{
				return thirdMetric;
			}
			protected set
			{
				thirdMetric = value;
			}
		}

		[JsonProperty]
		public int ssufys
		{
			get
			{
				return firstNumber;
			}
			protected set
			{
				firstNumber = value;
			}
		}

		[JsonProperty]
		public float ssufyt
		{
			get
			{
				return fourthMetric;
			}
			protected set
			{
				fourthMetric = value;
			}
		}

		[JsonProperty]
		public float ssufyu
		{
			get
			{
				return fifthMetric;
			}
			protected set
			{
				fifthMetric = value;
			}
		}

		[JsonProperty]
		public float ssufyv
		{
			get
			{
				return sixthMetric;
			}
			protected set
			{
				sixthMetric = value;
			}
		}

		[JsonProperty]
		public float ssufyw
		{
			get
			{
				return seventhMetric;
			}
			protected set
			{
				seventhMetric = value;
			}
		}

		[JsonProperty]
		public float ssufyx
		{
			get
			{
				return eighthMetric;
			}
			protected set
			{
				eighthMetric = value;
			}
		}

		[JsonProperty]
		public float ssufyy
		{
			get
			{
				return ninthMetric;
			}
			protected set
			{
				ninthMetric = value;
			}
		}

		[JsonProperty]
		public float ssufyz
		{
			get
			{
				return tenthMetric;
			}
			protected set
			{
				tenthMetric = value;
			}
		}

		[JsonProperty]
		public string ssufza
		{
			get
			{
				return firstText;
			}
			protected set
			{
				firstText = value;
			}
		}

		[JsonProperty]
		public string ssufzb
		{
			get
			{
				return secondText;
			}
			protected set
			{
				secondText = value;
			}
		}

		public byte[] ssufzc
		{
			get
			{
				return rawData;
			}
			protected set
			{
				rawData = value;
			}
		}

		/// <summary>
		/// Base64 view of ssufzc, the only route by which those bytes are serialized, e.g. bytes
		/// {1, 2, 3} give "AQID". Unlike most members here its setter is public. Null maps to null
		/// both ways, and text that is not valid base64 makes Convert.FromBase64String throw
		/// FormatException during deserialization.
		/// </summary>
		[JsonProperty]
		public string ssufyj
		{
			get
			{
				if (ssufzc == null)
				{
					return null;
				}
				var array = System.Convert.ToBase64String(ssufzc);
				return array;
			}
			set
			{
				if (value == null)
				{
					ssufzc = null;
					return;
				}
				ssufzc = System.Convert.FromBase64String(value);
			}
		}

		[JsonProperty]
		public string ssufzd
		{
			get
			{
				return thirdText;
			}
			protected set
			{
				thirdText = value;
			}
		}

		[JsonProperty]
		public string ssufze
		{
			get
			{
				return fourthText;
			}
			protected set
			{
				fourthText = value;
			}
		}

		[JsonProperty]
		public string ssufzf
		{
			get
			{
				return fifthText;
			}
			protected set
			{
				fifthText = value;
			}
		}

		[JsonProperty]
		public string ssufzg
		{
			get
			{
				return sixthText;
			}
			protected set
			{
				sixthText = value;
			}
		}

		[JsonProperty]
		public string ssufzh
		{
			get
			{
				return seventhText;
			}
			protected set
			{
				seventhText = value;
			}
		}

		/// <summary>
		/// Read-only view of the nested records; it is written and read through ssufyk, not
		/// directly.
		/// </summary>
		public IReadOnlyList<orrbfz> ssufzi
		{
			get
			{
				return children;
			}
			protected set
			{
				children = value;
			}
		}

		/// <summary>
		/// The getter builds a new List on every call by casting each child to orrbfw, so an
		/// element of another orrbfz type throws InvalidCastException here. Replace makes the
		/// deserializer assign a fresh list through the setter instead of adding to the list the
		/// getter returns, which would be a throwaway copy and lose every element.
		/// </summary>
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<orrbfw> ssufyk
		{
			get
			{
				if (ssufzi == null)
				{
					return null;
				}
				var list = ssufzi.Cast<orrbfw>().ToList();
				return list;
			}
			protected set
			{
				ssufzi = value;
			}
		}

		public IReadOnlyList<orrbfx> ssufzj
		{
			get
			{
				return items;
			}
			protected set
			{
				items = value;
			}
		}

		/// <summary>
		/// Same pattern as ssufyk for the item list: a fresh orrbfv-cast copy per read, and Replace
		/// so deserialized items reach ssufzj through the setter.
		/// </summary>
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<orrbfv> ssufyl
		{
			get
			{
				if (ssufzj == null)
				{
					return null;
				}
				var list = ssufzj.Cast<orrbfv>().ToList();
				return list;
			}
			protected set
			{
				ssufzj = value;
			}
		}

		[JsonProperty]
		public int ssufzk
		{
			get
			{
				return secondNumber;
			}
			protected set
			{
				secondNumber = value;
			}
		}

		[JsonProperty]
		public int ssufzl
		{
			get
			{
				return thirdNumber;
			}
			protected set
			{
				thirdNumber = value;
			}
		}

		[JsonProperty]
		public int[] ssufzm
		{
			get
			{
				return numbers;
			}
			protected set
			{
				numbers = value;
			}
		}

		[JsonProperty]
		public int ssufzn
		{
			get
			{
				return fourthNumber;
			}
			protected set
			{
				fourthNumber = value;
			}
		}

		[JsonProperty]
		public bool ssufzo
		{
			get
			{
				return thirdFlag;
			}
			protected set
			{
				thirdFlag = value;
			}
		}

		[JsonProperty]
		public uint ssufzp
		{
			get
			{
				return unsignedValue;
			}
			protected set
			{
				unsignedValue = value;
			}
		}

		[JsonProperty]
		public string ssufzq
		{
			get
			{
				return eighthText;
			}
			protected set
			{
				eighthText = value;
			}
		}

		[JsonProperty]
		public string ssufzr
		{
			get
			{
				return ninthText;
			}
			protected set
			{
				ninthText = value;
			}
		}

		[JsonProperty]
		public string ssufzs
		{
			get
			{
				return tenthText;
			}
			protected set
			{
				tenthText = value;
			}
		}

		[JsonProperty]
		public string ssufzt
		{
			get
			{
				return eleventhText;
			}
			protected set
			{
				eleventhText = value;
			}
		}

		[JsonProperty]
		public string ssufzu
		{
			get
			{
				return twelfthText;
			}
			protected set
			{
				twelfthText = value;
			}
		}

		[JsonProperty]
		public string ssufzv
		{
			get
			{
				return thirteenthText;
			}
			protected set
			{
				thirteenthText = value;
			}
		}

		[JsonProperty]
		public int ssufzw
		{
			get
			{
				return fifthNumber;
			}
			protected set
			{
				fifthNumber = value;
			}
		}

		[JsonProperty]
		public int ssufzx
		{
			get
			{
				return sixthNumber;
			}
			protected set
			{
				sixthNumber = value;
			}
		}

		/// <summary>
		/// Starts both lists empty so ssufzi and ssufzj are non-null even when the JSON omits
		/// ssufyk or ssufyl.
		/// </summary>
		[JsonConstructor]
		internal orrbfw()
		{
			FontSize = 18f;
			ssufzi = new List<orrbfz>();
			ssufzj = new List<orrbfx>();
		}

		private float fontSize;

		/// <summary>
		/// Declared as orrbfz, but ssufyk assumes every element is an orrbfw.
		/// </summary>
		private IReadOnlyList<orrbfz> children;

		private IReadOnlyList<orrbfx> items;

		/// <summary>
		/// Copies every property from any orrbfz. The source's ssufzi and ssufzj must be non-null,
		/// since ToArray on a null sequence throws ArgumentNullException. Arrays such as FontData,
		/// ssufzc and ssufzm are assigned by reference, so the copy shares them with the source.
		/// </summary>
		internal orrbfw(orrbfz source)
		{
			FontSize = 18f;
			ssufzi = new List<orrbfz>();
			ssufzj = new List<orrbfx>();
			ObjNum = source.ObjNum;
			yvenux = source.yvenux;
			DocumentId = source.DocumentId;
			FontData = source.FontData;
			FontSize = source.FontSize;
			IsEmbedded = source.IsEmbedded;
			Name = source.Name;
			PageIndex = source.PageIndex;
			ssufyn = source.ssufyn;
			Type = source.Type;
			ssufyo = source.ssufyo;
			ssufyp = source.ssufyp;
			ssufyq = source.ssufyq;
			ssufyr = source.ssufyr;
			ssufys = source.ssufys;
			ssufyt = source.ssufyt;
			ssufyu = source.ssufyu;
			ssufyv = source.ssufyv;
			ssufyw = source.ssufyw;
			ssufyx = source.ssufyx;
			ssufyy = source.ssufyy;
			ssufyz = source.ssufyz;
			ssufza = source.ssufza;
			ssufzb = source.ssufzb;
			ssufzc = source.ssufzc;
			ssufzd = source.ssufzd;
			ssufze = source.ssufze;
			ssufzf = source.ssufzf;
			ssufzg = source.ssufzg;
			ssufzh = source.ssufzh;
			// Each child is rebuilt by calling this constructor recursively, producing a separate
			// tree of orrbfw objects. Recursion depth equals the nesting depth of the source.
			var list = new List<orrbfw>();
			orrbfz[] array = source.ssufzi.ToArray();
			foreach (orrbfz child in array)
			{
				list.Add(new orrbfw(child));
			}
			ssufzi = list;
			// Items get the same treatment through the orrbfv constructor, so the copy's item list
			// holds only orrbfv instances, as ssufyl expects.
			var list2 = new List<orrbfv>();
			orrbfx[] array2 = source.ssufzj.ToArray();
			foreach (orrbfx item in array2)
			{
				list2.Add(new orrbfv(item));
			}
			ssufzj = list2;
			ssufzk = source.ssufzk;
			ssufzl = source.ssufzl;
			ssufzm = source.ssufzm;
			ssufzn = source.ssufzn;
			ssufzo = source.ssufzo;
			ssufzp = source.ssufzp;
			ssufzq = source.ssufzq;
			ssufzr = source.ssufzr;
			ssufzs = source.ssufzs;
			ssufzt = source.ssufzt;
			ssufzu = source.ssufzu;
			ssufzv = source.ssufzv;
			ssufzw = source.ssufzw;
			ssufzx = source.ssufzx;
		}

		/// <summary>
		/// Fills only a core subset from a plain document font. The same bytes go into both
		/// FontData and ssufzc, and Name is also copied into ssufzq. ssufzo and ssufyn are set true
		/// and Type is 0. Every other field stays at its default of 0, null or false, yvenux is not
		/// set, and both lists stay empty.
		/// </summary>
		internal orrbfw(IDocumentFontObject font)
		{
			FontSize = 18f;
			ssufzi = new List<orrbfz>();
			ssufzj = new List<orrbfx>();
			ssufzo = true;
			ObjNum = font.ObjNum;
			DocumentId = font.DocumentId;
			FontData = font.FontData;
			ssufzc = font.FontData;
			Type = 0;
			ssufyn = true;
			FontSize = font.FontSize;
			IsEmbedded = font.IsEmbedded;
			Name = font.Name;
			ssufzq = font.Name;
			PageIndex = font.PageIndex;
		}

		/// <summary>
		/// TypeNameHandling.All writes a $type entry for objects and collections, so reading the
		/// text back needs the same setting to restore the concrete classes.
		/// </summary>
		public string ToJson()
		{
			var value = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.All,
				Formatting = Formatting.Indented
			};
			var result = JsonConvert.SerializeObject(this, value);
			return result;
		}

		/// <summary>
		/// Only the members used below affect the hash, so records differing only in, say, FontSize
		/// or FontData hash alike. The value changes when any of these members change, so an
		/// instance must not be altered while it is a dictionary or set key.
		/// </summary>
		public override int GetHashCode()
		{
			// Integer part: uint casts wrap, and each float is truncated toward zero. Example:
			// ObjNum 5, ssufyp 2.9, ssufyv 10.5, ssufyu 1, ssufyt and ssufyw 0, ssufzl 3, ssufys
			// 1, and the rest 0 give 5 + 2 + 11 + 3 - 1 = 20.
			var num = (int)ObjNum;
			num += (int)ssufyp;
			num += (int)(ssufyv + ssufyu - ssufyt - ssufyw);
			num += ssufzl;
			num -= ssufys;
			num -= ssufzk;
			num += ssufzw;
			num -= ssufzn;
			int num2 = num;
			// Each string's orrbik.vpslks hash is XORed in, and a null string contributes 0.
			var fontName = Name;
			int num3 = ((fontName != null) ? orrbik.vpslks(fontName) : 0);
			num = num2 ^ num3;
			int num4 = num;
			var baseName = this.ssufzq;
			int num5 = ((baseName != null) ? orrbik.vpslks(baseName) : 0);
			num = num4 ^ num5;
			int num6 = num;
			var seventh = this.ssufzh;
			int num7 = ((seventh != null) ? orrbik.vpslks(seventh) : 0);
			num = num6 ^ num7;
			int num8 = num;
			var thirteenth = this.ssufzv;
			int num9 = ((thirteenth != null) ? orrbik.vpslks(thirteenth) : 0);
			num = num8 ^ num9;
			int num10 = num;
			var twelfth = this.ssufzu;
			int num11 = ((twelfth != null) ? orrbik.vpslks(twelfth) : 0);
			num = num10 ^ num11;
			int num12 = num;
			var sixth = this.ssufzg;
			int num13 = ((sixth != null) ? orrbik.vpslks(sixth) : 0);
			num = num12 ^ num13;
			int num14 = num;
			var fourth = this.ssufze;
			int num15 = ((fourth != null) ? orrbik.vpslks(fourth) : 0);
			num = num14 ^ num15;
			int num16 = num;
			var first = this.ssufza;
			var num17 = ((first != null) ? orrbik.vpslks(first) : 0);
			num = num16 ^ num17;
			// Element hashes are combined with XOR, so list order does not matter, and two
			// elements with equal hashes cancel each other out.
			if (ssufzj != null)
			{
				var array = ssufzj.Select((item) => item.GetHashCode()).ToArray();
				for (var i = 0; i < array.Length; i++)
				{
					var num18 = array[i];
					num ^= num18;
				}
			}

			// Each child's GetHashCode repeats this whole method, so the result covers the full
			// nested tree.
			if (ssufzi != null)
			{
				IEnumerable<int> enumerable = ssufzi?.Select((child) => child.GetHashCode()).ToArray();
				var array2 = enumerable.ToArray();
				for (var j = 0; j < array2.Length; j++)
				{
					var num19 = array2[j];
					num ^= num19;
				}
			}

			return num;
		}
	}
}
