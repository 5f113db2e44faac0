/*
 * Holds a resource's id, kind, location, name and description strings plus its raw byte content,
 * all settable without checks. The copy constructor shares the immutable strings but copies the
 * byte array, so the new entry is separate from the original.
 */
using System;
namespace DrabeRelCode.Extensions
{
	internal sealed class ResourceEntry
	{
		private string id;

		private string kind;

		private string location;

		private string name;

		private string description;

		private byte[] content;

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string Kind
		{
			get
			{
				return kind;
			}
			set
			{
				kind = value;
			}
		}

		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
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

		public byte[] Content
		{
			get
			{
				return content;
			}
			set
			{
				content = value;
			}
		}

		public ResourceEntry()
		{
		}

		public ResourceEntry(ResourceEntry source)
		{
			// A null source throws ArgumentNullException before anything is copied.
			if (source == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61381), upnrho.qvqupb(1420)));
			}
			id = source.Id;
			description = source.Description;
			location = source.Location;
			name = source.Name;
			kind = source.Kind;
			// Clone gives the copy its own buffer, so changing bytes in one entry's Content does
			// not affect the other. A null Content leaves content null.
			if (source.Content != null)
			{
				content = (byte[])source.Content.Clone();
			}
		}
	}
}
