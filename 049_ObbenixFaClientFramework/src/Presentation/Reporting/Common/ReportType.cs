/*
 * Describes a report kind by its id and flags, and builds its options view model of type T.
 * Callers configure a new instance through a delegate.
 */
using System.Diagnostics.CodeAnalysis;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Typisierter Report-Typ, der Optionen vom Typ <typeparamref name="T"/> erzeugt.
/// </summary>
public class ReportType<T> : IReportType
    where T : BaseReportOptionsViewModel, new()
{
    /// <summary>
    /// This shorthand, visible only inside the assembly, is for a non-label report with a data
    /// member.
    /// </summary>
    internal ReportType(int id, bool supportsJsonExport = true) : this(id, isLabel: false, hasDataMember: true, supportsJsonExport: supportsJsonExport) {}

    public ReportType(int id, bool isLabel, bool hasDataMember, bool supportsJsonExport = true)
    {
        Id = id;
        IsLabel = isLabel;
        HasDataMember = hasDataMember;
        SupportsJsonExport = supportsJsonExport;
    }

    /// <summary>
    /// Each call creates a new T with its parameterless constructor and runs configureOptions on it
    /// before returning it, typed as the base class.
    /// </summary>
    public BaseReportOptionsViewModel CreateOptions(Action<BaseReportOptionsViewModel> configureOptions)
    {
        T viewModel = new();
        configureOptions(viewModel);
        return viewModel;
    }

    public int Id { get; }
    public bool IsLabel { get; }
    public bool HasDataMember { get; }
    public bool SupportsJsonExport { get; }
    public bool AddEmptyRow { get; }
}
