/*
 * A tree node that exposes five integers, a dobukz kind, two dobulb descriptors, two child links
 * and a parent link as read-only properties, while Name, Text, Count and Tag can be changed at any
 * time. The attributes keep the type out of editor completion lists, property grids and data
 * binding.
 */
using System.ComponentModel;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// EditorBrowsable hides the type from IntelliSense, Browsable hides it from property grids,
	/// and Bindable excludes it from data binding.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	[Bindable(false)]
	internal class ReaderNode : dobula
	{
		private readonly int firstValue;

		private readonly int secondValue;

		private readonly int thirdValue;

		private readonly int fourthValue;

		private readonly int fifthValue;

		private readonly dobulb primaryDescriptor;

		private readonly dobukz kind;

		private readonly dobula firstChild;

		private readonly dobula secondChild;

		private string name;

		private string text;

		private int count;

		private readonly dobula parent;

		private readonly dobulb secondaryDescriptor;

		private string tag;

		public int FirstValue => firstValue;

		public int SecondValue => secondValue;

		public int ThirdValue => thirdValue;

		public int FourthValue => fourthValue;

		public int FifthValue => fifthValue;

		public dobulb PrimaryDescriptor => primaryDescriptor;

		public dobukz Kind => kind;

		public dobula FirstChild => firstChild;

		public dobula SecondChild => secondChild;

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

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public int Count
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}

		/// <summary>
		/// Parent is typed as the dobula base rather than as ReaderNode, so the parent can be any
		/// dobula.
		/// </summary>
		public dobula Parent => parent;

		public dobulb SecondaryDescriptor => secondaryDescriptor;

		public string Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}
	}
}
