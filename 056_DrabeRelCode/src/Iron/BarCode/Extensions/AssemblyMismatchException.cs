/*
 * Exception for a source and a destination assembly that differ. The two-name constructor builds
 * its message from both names, and the others pass their arguments on to ExtensionException.
 */
namespace Iron.BarCode.Extensions
{
	internal class AssemblyMismatchException : ExtensionException
	{
		public AssemblyMismatchException(string sourceAssembly, string destinationAssembly)
			: base("Assembly from Existing source " + sourceAssembly + " differs in the Assembly from the Destination " + destinationAssembly + ".")
		{
		}

		public AssemblyMismatchException(string message)
			: base(message)
		{
		}

		public AssemblyMismatchException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
