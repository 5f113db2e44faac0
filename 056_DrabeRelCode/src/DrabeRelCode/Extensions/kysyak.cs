/*
 * Serializes license restriction objects to and from XML and builds regular expressions from
 * wildcard patterns. Each serializer takes its restriction in the constructor, passes it to the
 * kysyas base, and keeps its own reference so that Read can fill the restriction's properties and
 * Write can emit them. Read expects an XmlReader and Write an XmlWriter; any other object, or
 * null, makes the call return without doing anything.
 */
using System.Text.RegularExpressions;
using System.Xml;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
	internal sealed class WildcardRegex : Regex
	{
		/// <summary>
		/// Builds the expression as a fixed prefix, then the escaped pattern with two substitutions
		/// applied in order, then a fixed suffix. Escaping first means every other metacharacter in
		/// the input stays literal.
		/// </summary>
		public static string WildcardToRegex(string pattern)
		{
			return kysykl.gknwmm(kytdko.bpqyoa("‹", 58394), kytdkl.bpqynq(1209))
			+ Regex.Escape(pattern).Replace(kysykl.gknwmm(kytdko.bpqyoa("", 63144), kytdkl.bpqynq(1212)), kysykl.gknwmm(kytdko.bpqyoa("Ѐ", 62216), kytdkl.bpqynq(1213)))
				.Replace(kysykl.gknwmm(kytdko.bpqyoa("", 57660), kytdkl.bpqynq(807)), kysykl.gknwmm(kytdko.bpqyoa("Ѐ", 58095), kytdkl.bpqynq(1214)))
			+ kysykl.gknwmm(kytdko.bpqyoa("", 57846), kytdkl.bpqynq(487));
		}

		public static bool HasWildcards(string value)
		{
			// Yields 1 when none of the characters in the decoded set occur in the value and 0
			// otherwise, then compares that against kytdkl.bpqynq(3). A null value throws from
			// IndexOfAny.
			return (value.IndexOfAny(kysykl.gknwmm(kytdko.bpqyoa("‘", 60439), kytdkl.bpqynq(1215)).ToCharArray()) == -1 ? 1 : 0) == kytdkl.bpqynq(3);
		}

		public WildcardRegex(string pattern) : base(WildcardToRegex(pattern))
		{
		}

		public WildcardRegex(string pattern, RegexOptions options) : base(WildcardToRegex(pattern), options)
		{
		}
	}

	internal sealed class BetaRestrictionSerializer : kysyas, ILicenseSerializable
	{
		private readonly BetaRestriction restriction;

		public BetaRestrictionSerializer(BetaRestriction restriction) : base(restriction)
		{
			this.restriction = restriction;
		}

		public void Read(object source)
		{
			XmlReader xmlReader = source as XmlReader;
			if (xmlReader == null)
			{
				return;
			}
			// Scans the remaining document forward, so it also reads elements after the
			// restriction's own content.
			while (xmlReader.Read())
			{
				if (xmlReader.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				if (xmlReader.Name == kysykl.gknwmm(kytdko.bpqyoa("ĳ", 57776), kytdkl.bpqynq(1216)))
				{
					// Walks the attributes by index and skips any that pgugbs accepts.
					// MoveToAttribute leaves the reader on an attribute, which the next Read moves
					// past.
					for (int j = 0; j < xmlReader.AttributeCount; j++)
					{
						xmlReader.MoveToAttribute(j);
						if (!this.pgugbs(xmlReader) && xmlReader.Name == kysykl.gknwmm(kytdko.bpqyoa("˽", 59386), kytdkl.bpqynq(978)))
						{
							this.restriction.BuildType = xmlReader.Value;
						}
					}
				}
				else if (xmlReader.Name == kysykl.gknwmm(kytdko.bpqyoa("˙", 58203), kytdkl.bpqynq(1217)))
				{
					// pgugbt reads the element's content, and its result replaces any earlier
					// RecentChanges value.
					this.restriction.RecentChanges = this.pgugbt(xmlReader);
				}
			}
		}

		public void Write(object target)
		{
			XmlWriter xmlWriter = target as XmlWriter;
			if (xmlWriter == null)
			{
				return;
			}
			// Each value is written only when kysyaj.ovssqu returns false for it. The attribute
			// must come before the element, because XmlWriter rejects attributes once child
			// content has started.
			if (!kysyaj.ovssqu(this.restriction.BuildType))
			{
				xmlWriter.WriteAttributeString(kysykl.gknwmm(kytdko.bpqyoa("Ѐ", 60186), kytdkl.bpqynq(1218)), this.restriction.BuildType);
			}
			if (!kysyaj.ovssqu(this.restriction.RecentChanges))
			{
				xmlWriter.WriteElementString(kysykl.gknwmm(kytdko.bpqyoa("Ӏ", 58825), kytdkl.bpqynq(1219)), this.restriction.RecentChanges);
			}
		}

		internal static int SelectValue(int value)
		{
			int num = value;
			// Shifts the input by an offset computed from kytdkl.bpqynq, then maps the shifted
			// values 0, 1, 2, 4, 8 and 10 to their own results. Every other input falls to the
			// default.
			switch (num - (-kytdkl.bpqynq(1220) - kytdkl.bpqynq(1221) + kytdkl.bpqynq(1222) + kytdkl.bpqynq(1223)))
			{
			case 0:
				return ~kytdkl.bpqynq(1229) + kytdkl.bpqynq(1230) - kytdkl.bpqynq(1231);
			case 1:
				return kytdkl.bpqynq(1224) + kytdkl.bpqynq(1225);
			case 2:
				return kytdkl.bpqynq(1226) - kytdkl.bpqynq(1227) ^ kytdkl.bpqynq(1228);
			case 4:
				return ~(kytdkl.bpqynq(1235) >> kytdkl.bpqynq(9)) - kytdkl.bpqynq(1236);
			case 8:
				return ~(kytdkl.bpqynq(1232) + kytdkl.bpqynq(1233) - kytdkl.bpqynq(1234));
			case 10:
				return kytdkl.bpqynq(1237) - kytdkl.bpqynq(1238);
			default:
				return (kytdkl.bpqynq(1239) + kytdkl.bpqynq(1240) ^ kytdkl.bpqynq(1241)) + kytdkl.bpqynq(1242);
			}
		}
	}

	internal sealed class DomainRestrictionSerializer : kysyas, ILicenseSerializable
	{
		private readonly DomainRestriction restriction;

		public DomainRestrictionSerializer(DomainRestriction restriction) : base(restriction)
		{
			this.restriction = restriction;
		}

		public void Read(object source)
		{
			XmlReader xmlReader = source as XmlReader;
			if (xmlReader == null)
			{
				return;
			}
			while (xmlReader.Read())
			{
				if (xmlReader.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				// Only attributes of one element name are read; all other elements are skipped.
				if (xmlReader.Name != kysykl.gknwmm(kytdko.bpqyoa("Ǉ", 63559), kytdkl.bpqynq(1243)))
				{
					continue;
				}
				for (int j = 0; j < xmlReader.AttributeCount; j++)
				{
					xmlReader.MoveToAttribute(j);
					if (this.pgugbs(xmlReader))
					{
						continue;
					}
					string name = xmlReader.Name;
					if (name == kysykl.gknwmm(kytdko.bpqyoa("ǥ", 60351), kytdkl.bpqynq(427)))
					{
						this.restriction.Domain = xmlReader.Value;
					}
					else if (name == kysykl.gknwmm(kytdko.bpqyoa("Ǥ", 61842), kytdkl.bpqynq(1244)))
					{
						this.restriction.Role = xmlReader.Value;
					}
					else if (name == kysykl.gknwmm(kytdko.bpqyoa("", 59768), kytdkl.bpqynq(1245)))
					{
						this.restriction.Role = xmlReader.Value;
					}
				}
			}
		}

		public void Write(object target)
		{
			XmlWriter xmlWriter = target as XmlWriter;
			if (xmlWriter == null)
			{
				return;
			}
			// Both values become attributes on the element that is currently open, so the caller
			// must have started that element before calling Write.
			if (!kysyaj.ovssqu(this.restriction.Domain))
			{
				xmlWriter.WriteAttributeString(kysykl.gknwmm(kytdko.bpqyoa("Ť", 62700), kytdkl.bpqynq(1246)), this.restriction.Domain);
			}
			if (!kysyaj.ovssqu(this.restriction.Role))
			{
				xmlWriter.WriteAttributeString(kysykl.gknwmm(kytdko.bpqyoa("Ǯ", 57980), kytdkl.bpqynq(1247)), this.restriction.Role);
			}
		}
	}
}
