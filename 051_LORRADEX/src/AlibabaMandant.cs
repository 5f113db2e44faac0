using System;
using System.Runtime.Serialization;

namespace LORRADEX
{
	/// <summary>
	/// A client file (Mandant) of the accounting engine FibuNT, the root object through which the
	/// engine's other objects are reached.
	/// </summary>
	[DataContract]
	public class AlibabaMandant : AlibabaObject
	{
		/// <summary>
		/// Used only for deserialization.
		/// </summary>
		protected AlibabaMandant()
		{
		}

		/// <summary>
		/// With checkFibuNT, first makes sure the engine is there (see CheckFibuNT).
		/// </summary>
		public AlibabaMandant(bool checkFibuNT) : base(CreateMandant(checkFibuNT))
		{
		}

		public override string ObjectName
		{
			get
			{
				return "Mandant";
			}
		}

		/// <summary>
		/// Throws an AlibabaErrorException when the engine's objects can't be created, e.g. when
		/// FibuNT is not installed.
		/// </summary>
		public static void CheckFibuNT()
		{
			try
			{
				new FibuNT.Mandant();
			}
			catch (Exception ex)
			{
				throw new AlibabaErrorException("FibuNT is not available: " + ex.Message, ex);
			}
		}

		private static object CreateMandant(bool checkFibuNT)
		{
			if (checkFibuNT)
				CheckFibuNT();

			return new FibuNT.Mandant();
		}
	}
}
