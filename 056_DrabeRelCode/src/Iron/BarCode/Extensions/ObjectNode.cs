/*
 * Implements aieuvv as a node whose name, local name, numeric node type and value can be set. It
 * also has read-only accessors for its document, attributes, first and last child, parent and
 * owner document.
 */
using System.ComponentModel;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// These attributes hide the class from designers, data binding and code completion.
	/// </summary>
	[Browsable(false)]
	[Bindable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class ObjectNode : aieuvv
	{
		private readonly aieuvw document;

		private readonly aieuvu attributes;

		private readonly aieuvv firstChild;

		private readonly aieuvv lastChild;

		private string localName;

		private string name;

		private int nodeType;

		private readonly aieuvv parent;

		private readonly aieuvw ownerDocument;

		private string value;

		public aieuvw Document => document;

		public aieuvu Attributes => attributes;

		public aieuvv FirstChild => firstChild;

		public aieuvv LastChild => lastChild;

		public string LocalName
		{
			get
			{
				return localName;
			}
			set
			{
				localName = value;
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

		public int NodeType
		{
			get
			{
				return nodeType;
			}
			set
			{
				nodeType = value;
			}
		}

		public aieuvv Parent => parent;

		public aieuvw OwnerDocument => ownerDocument;

		public string Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public aieuvv FindChild(string path, int index)
		{
			throw new System.NotImplementedException();
		}

		public aieuvv FindDescendant(string path, int index)
		{
			throw new System.NotImplementedException();
		}
	}
}
