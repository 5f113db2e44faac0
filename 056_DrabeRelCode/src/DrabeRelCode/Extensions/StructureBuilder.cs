/*
 * Chainable setters pass non-null arguments into one shared collector and skip nulls, and Build
 * then wraps the collector's result.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class StructureBuilder
	{
		private readonly wbboao fieldCollector = new wbboao();

		public StructureBuilder SetEntry(wbbntg entry)
		{
			if (entry != null)
			{
				this.fieldCollector.mbhagk(entry);
			}
			return this;
		}

		public StructureBuilder SetFirstName(wbbnua name)
		{
			if (name != null)
			{
				this.fieldCollector.mbhagh(name);
			}
			return this;
		}

		public StructureBuilder SetSerialNumber(Org.BouncyCastle.Math.BigInteger serialNumber)
		{
			if (serialNumber != null)
			{
				// The BouncyCastle BigInteger is wrapped in a wbbnpp before it is stored.
				this.fieldCollector.mbhagf(new wbbnpp(serialNumber));
			}
			return this;
		}

		public StructureBuilder SetSecondName(wbbnua name)
		{
			if (name != null)
			{
				this.fieldCollector.mbhagj(name);
			}
			return this;
		}

		public wbbnjp Build()
		{
			// Build can be called even if no setter was used, and the collector is read in
			// whatever state it is in.
			return new wbbnjp(new wbboej(this.fieldCollector.mbhago()));
		}
	}
}
