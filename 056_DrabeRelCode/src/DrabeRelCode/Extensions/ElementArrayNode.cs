/*
 * A node that only stores an array of Element values.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class ElementArrayNode : NodeBase
	{
		public Element[] Elements
		{
			get
			{
				return this.elements;
			}
			set
			{
				this.elements = value;
			}
		}

		public ElementArrayNode()
		{
		}

		/// <summary>
		/// The setter stores the array reference as given, with no copy or null check.
		/// </summary>
		protected Element[] elements;
	}
}
