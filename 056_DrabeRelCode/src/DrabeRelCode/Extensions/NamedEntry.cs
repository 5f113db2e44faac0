/*
 * Holds one named record, read field by field from a reader or built from just a name.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class NamedEntry
	{
		public NamedEntry()
		{
		}

		public static NamedEntry Read(wcrmhy reader)
		{
			// Initializers run top to bottom, so this is the order in which the reader's values
			// are consumed.
			return new NamedEntry
			{
				Name = reader.lifrlv(),
				Value = reader.lifrlm(),
				Length = reader.lifrll(),
				Index = (int)reader.lifrlm()
			};
		}

		public NamedEntry(string name)
		{
			this.Name = name;
		}

		public int AdjustedIndex
		{
			get
			{
				// Addition binds before the mask, so this computes (Index + offset) & mask.
				return this.Index + wcrmye.sqfrgc(20) & wcrmye.sqfrgc(182);
			}
		}

		public uint Value;

		public wcrmia Reference;

		public int Index;

		public int Length;

		public string Name;
	}
}
