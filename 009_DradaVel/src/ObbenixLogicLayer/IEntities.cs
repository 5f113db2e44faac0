using System.Runtime.InteropServices;

namespace ObbenixLogicLayer
{
	// The COM API's (SAPI) interfaces of the entities in DradaVel. They hold what the entities
	// implement explicitly; COM clients see the classes' public members (ClassInterfaceType.None).

	[ComVisible(true)]
	public interface IPosting { }

	[ComVisible(true)]
	public interface ITransaction
	{
		IData Postings { get; }
	}

	[ComVisible(true)]
	public interface IReport
	{
		IReportFilter CreateReportFilter();
	}

	[ComVisible(true)]
	public interface IReportJob
	{
		int ID { get; set; }
		string Name { get; set; }
	}

	/// <summary>The settings of a report run; each report type has its own kind.</summary>
	[ComVisible(true)]
	public interface IReportFilter { }

	[ComVisible(true)]
	public interface ICOABasedReportFilter : IReportFilter { }

	[ComVisible(true)]
	public interface ICOAGenericReportFilter : ICOABasedReportFilter { }

	[ComVisible(true)]
	public interface IAccountStatementBaseReportFilter : IReportFilter { }

	[ComVisible(true)]
	public interface IVATOfficialReportFilter : IReportFilter { }
}
