/*
 * Holds an ordered list of named properties and exposes it both as an IList and by name. Lookup by
 * name scans the list and takes the first match. None of the Add methods checks for an existing
 * name, so a name can appear more than once. ToString writes the object through kysyaa.ewmwqk.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	[Serializable]
	internal sealed class JsonObject : JsonNode, IList<JsonProperty>, ICollection<JsonProperty>, IEnumerable<JsonProperty>, IEnumerable
	{
		private List<JsonProperty> properties;

		public JsonObject()
		{
			this.properties = new List<JsonProperty>();
		}

		public object this[string property]
		{
			get
			{
				// Returns null both when the name is missing and when the property's value is
				// null, so callers cannot tell these two cases apart.
				JsonProperty found = this.FindProperty(property);
				if (found != null)
				{
					return found.Value;
				}
				return null;
			}
			set
			{
				// The first property with this name is updated. If no property has the name, a new
				// one is appended at the end.
				JsonProperty found = this.FindProperty(property);
				if (found != null)
				{
					found.Value = value;
				}
				else
				{
					this.AddProperty(property, value);
				}
			}
		}

		/// <summary>
		/// This returns the live list, so changes made through it bypass the null checks in Add and
		/// Insert.
		/// </summary>
		public List<JsonProperty> Properties
		{
			get
			{
				return this.properties;
			}
		}

		public JsonProperty this[int index]
		{
			get
			{
				return this.properties[index];
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 58780), kytdkl.bpqynq(1015)));
				}
				this.properties[index] = value;
			}
		}

		public override bool IsObject
		{
			get
			{
				return kytdkl.bpqynq(2) != 0;
			}
		}

		public int Count
		{
			get
			{
				return this.properties.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}

		public void Clear()
		{
			this.properties.Clear();
		}

		public override void Add(object item)
		{
			// A null item is ignored here, while the typed Add throws on null.
			if (item == null)
			{
				return;
			}
			JsonProperty property = item as JsonProperty;
			if (property != null)
			{
				this.Add(property);
				return;
			}
			// Each string-keyed dictionary entry becomes its own property.
			if (item is IDictionary)
			{
				this.AddRange((IDictionary)item);
				return;
			}
			// Any other type is rejected, and the exception message is formatted with the item's
			// runtime type.
			string text = kysykl.gknwmm(kytdko.bpqyoa("", 62219), kytdkl.bpqynq(1135));
			Type type = item.GetType();
			throw new NotSupportedException(string.Format(text, type));
		}

		public void Add(JsonProperty item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 59129), kytdkl.bpqynq(1136)));
			}
			this.properties.Add(item);
		}

		public void AddIfNotNull(string name, object value)
		{
			if (value == null)
			{
				return;
			}
			this.properties.Add(new JsonProperty(name, value));
		}

		public void AddIfNotEmpty(string name, object value)
		{
			if (value == null)
			{
				return;
			}
			string text = value as string;
			// Skips null values, empty strings and empty lists. For example, a zero-length array
			// is an IList with Count 0, so it is not added, while an empty JsonObject is not an
			// IList and is added.
			if (text != null && string.IsNullOrEmpty(text))
			{
				return;
			}
			if (value is IList && ((IList)value).Count == 0)
			{
				return;
			}
			this.properties.Add(new JsonProperty(name, value));
		}

		public void AddProperty(string name, object value)
		{
			this.properties.Add(new JsonProperty(name, value));
		}

		public void AddRange(IDictionary dictionary)
		{
			if (dictionary == null)
			{
				return;
			}
			IDictionaryEnumerator enumerator = dictionary.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
					// Entries with keys that are not strings are skipped without any error.
					if (entry.Key is string)
					{
						this.properties.Add(new JsonProperty((string)entry.Key, entry.Value));
					}
				}
			}
			finally
			{
				// The enumerator is disposed only if it implements IDisposable. The finally block
				// makes sure this happens even when adding a property throws.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		public void AddIfNotNullOrEmpty(string name, string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			this.properties.Add(new JsonProperty(name, value));
		}

		public override string ToString()
		{
			kysyaa writer = new kysyaa
			{
				rumyuq = base.Indented
			};
			writer.ewmwqk(this);
			return writer.ToString();
		}

		public IEnumerator<JsonProperty> GetEnumerator()
		{
			return this.properties.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		public int IndexOf(JsonProperty item)
		{
			return this.properties.IndexOf(item);
		}

		public void Insert(int index, JsonProperty item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 59358), kytdkl.bpqynq(1137)));
			}
			this.properties.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			this.properties.RemoveAt(index);
		}

		public bool Remove(JsonProperty item)
		{
			return this.properties.Remove(item);
		}

		public bool Contains(JsonProperty item)
		{
			return this.properties.Contains(item);
		}

		public void CopyTo(JsonProperty[] array, int arrayIndex)
		{
			this.properties.CopyTo(array, arrayIndex);
		}

		private JsonProperty FindProperty(string name)
		{
			int index = this.IndexOfProperty(name);
			if (index == -1)
			{
				return null;
			}
			return this.properties[index];
		}

		private int IndexOfProperty(string name)
		{
			// This is a linear search on ordinal string equality. Null entries are skipped, and a
			// null name matches a property whose Name is null.
			for (int i = 0; i < this.properties.Count; i++)
			{
				JsonProperty property = this.properties[i];
				if (property != null && property.Name == name)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
