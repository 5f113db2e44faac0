using System.Runtime.InteropServices;
using ObbenixLogicLayer;

namespace DradaVel
{
	// The report filters that Report.CreateReportFilter hands out for report types whose settings
	// have no options of their own beyond the base kinds in Report.cs.

	/// <summary>The filter of a report type without settings of its own.</summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ReportFilter : IReportFilter { }

	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class AccountStatementReportFilter : AccountStatementBaseReportFilter { }

	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class AccountStatementCostCenterReportFilter : AccountStatementBaseReportFilter { }

	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class AccountStatementBudgetReportFilter : AccountStatementBaseReportFilter { }

	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class VATControlReportFilter : ReportFilter { }

	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class TransactionListReportFilter : ReportFilter { }
}
