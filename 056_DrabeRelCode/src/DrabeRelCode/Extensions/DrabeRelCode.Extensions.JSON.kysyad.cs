/*
 * Holds an ordered list of untyped items. Add appends with no checks, so nulls and duplicates are
 * kept. ToString writes the list through kysyaa.ewmwql, using the Indented flag.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	[Serializable]
	internal sealed class JsonArray : JsonNode
	{
		private List<object> items;

		public JsonArray()
		{
			this.Items = new List<object>();
		}

		public List<object> Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		public override bool IsArray
		{
			get
			{
				return kytdkl.bpqynq(2) != 0;
			}
		}

		public override void Add(object item)
		{
			this.Items.Add(item);
		}

		public override string ToString()
		{
			kysyaa writer = new kysyaa
			{
				rumyuq = base.Indented
			};
			writer.ewmwql(this);
			return writer.ToString();
		}
	}
}
