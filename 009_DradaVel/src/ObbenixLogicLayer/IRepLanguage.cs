using System.Runtime.InteropServices;

namespace ObbenixLogicLayer
{
	/// <summary>A report language as the COM API (SAPI) shows it.</summary>
	[ComVisible(true)]
	public interface IRepLanguage
	{
		int ID { get; }
		string Code { get; }
		string Name { get; }
	}
}
