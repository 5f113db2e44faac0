/*
 * Holds six string attributes of one descriptor entry as plain get/set properties with no checks,
 * so any may be null. The parameterless constructor leaves every field null. The copy constructor
 * builds a separate entry by reading each property of an existing one, and sharing the string
 * references is harmless because strings are immutable.
 */
using System;
namespace DrabeRelCode.Extensions
{
	internal sealed class DescriptorEntry
	{
		private string key;

		private string name;

		private string value;

		private string category;

		private string format;

		private string description;

		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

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

		public string Value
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

		public string Category
		{
			get
			{
				return category;
			}
			set
			{
				category = value;
			}
		}

		public string Format
		{
			get
			{
				return format;
			}
			set
			{
				format = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public DescriptorEntry()
		{
		}

		public DescriptorEntry(DescriptorEntry source)
		{
			// A null source is rejected with ArgumentNullException before any field is read or
			// assigned.
			if (source == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58634), upnrho.qvqupb(1421)));
			}
			key = source.Key;
			name = source.Name;
			category = source.Category;
			value = source.Value;
			format = source.Format;
			description = source.Description;
		}
	}
}
