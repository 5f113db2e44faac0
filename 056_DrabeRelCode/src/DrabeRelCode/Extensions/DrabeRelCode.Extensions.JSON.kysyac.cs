/*
 * Holds one named value. ToString passes the node and the inherited Indented flag to
 * kysyaa.ewmwqm.
 */
using System;

namespace DrabeRelCode.Extensions
{
	[Serializable]
	internal sealed class JsonProperty : JsonNode
	{
		private string name;

		private object value;

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public override bool IsProperty
		{
			get
			{
				return kytdkl.bpqynq(2) != 0;
			}
		}

		public JsonProperty(string name)
		{
			// A name is required, but Value may stay null.
			if (name == null)
			{
				throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 58974), kytdkl.bpqynq(1134)));
			}
			this.Name = name;
		}

		public JsonProperty(string name, object value)
			: this(name)
		{
			this.Value = value;
		}

		/// <summary>
		/// If Value already holds a JsonArray, the item is appended to that array. Otherwise the
		/// item replaces any earlier Value, whatever its type.
		/// </summary>
		public override void Add(object item)
		{
			if (this.Value is JsonArray)
			{
				((JsonArray)this.Value).Add(item);
			}
			else
			{
				this.Value = item;
			}
		}

		public override string ToString()
		{
			kysyaa writer = new kysyaa
			{
				rumyuq = base.Indented
			};
			writer.ewmwqm(this);
			return writer.ToString();
		}
	}
}
