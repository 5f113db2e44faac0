/*
 * A read-only row over TzTable.RepLanguage that exposes trimmed Code and Name columns. Its integer
 * ID can only be reached through IRepLanguage.
 */
using System;
using System.Runtime.InteropServices;
using ObbenixLogicLayer;
using IxtaVik;

namespace DradaVel
{
	#region RepLanguage

	[Guid("6D739A61-3D12-4211-938D-6323EBFACD2B")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class RepLanguage : TzDataRow,IRepLanguage
	{
		public RepLanguage(): base(TzTable.RepLanguage){}

		int IRepLanguage.ID
		{
			get{ return this[TzRepLanguageFilter.repLanguageID].IntValue;}
		}
		public string Code
		{
			get {return this[TzRepLanguageFilter.code].StringTrimValue;}
		}
		public string Name
		{
			get {return this[TzRepLanguageFilter.name].StringTrimValue;}
		}
	}
	#endregion
}
