/*
 * Declares a holder of twenty-one shared wcrktv values that other code reads through the type
 * name. Because they are static readonly, each can be assigned only while the type is initialized
 * and stays fixed afterwards.
 */
using System.Runtime.CompilerServices;
using EngineCryptIceFlowBar;
namespace DrabeRelCode.Extensions
{
	internal abstract class ExtraObjectIdentifiers
	{
		public static readonly wcrktv Identifier1;
		public static readonly wcrktv Identifier2;
		public static readonly wcrktv Identifier3;
		public static readonly wcrktv Identifier4;
		public static readonly wcrktv Identifier5;
		public static readonly wcrktv Identifier6;
		public static readonly wcrktv Identifier7;
		public static readonly wcrktv Identifier8;
		public static readonly wcrktv Identifier9;
		public static readonly wcrktv Identifier10;
		public static readonly wcrktv Identifier11;
		public static readonly wcrktv Identifier12;
		public static readonly wcrktv Identifier13;
		public static readonly wcrktv Identifier14;
		public static readonly wcrktv Identifier15;
		public static readonly wcrktv Identifier16;
		public static readonly wcrktv Identifier17;
		public static readonly wcrktv Identifier18;
		public static readonly wcrktv Identifier19;
		public static readonly wcrktv Identifier20;
		public static readonly wcrktv Identifier21;
		/// <summary>
		/// The constructor is protected rather than private, so the abstract class can still be
		/// derived from while no instance of it is created directly.
		/// </summary>
		protected ExtraObjectIdentifiers()
		{
		}
	}
}
