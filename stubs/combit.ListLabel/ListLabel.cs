// Stand-in for combit List & Label's engine class ListLabel (combit.Reporting), which no registry
// serves: only the members 047 calls. Data binding, variables, static texts and designer objects
// are held as the code hands them in. The engine's licence check is kept in force: it holds none
// of the vendor's licence keys, so no LicensingInfo is valid to it and every print, export and
// design call is refused; the reports themselves are not rebuilt.
using System.Collections;
using System.Collections.ObjectModel;

namespace combit.Reporting;

public class ListLabel : IDisposable
{
    /// <summary>The licence key the engine is unlocked with.</summary>
    public string LicensingInfo { get; set; } = string.Empty;

    public LlLanguage Language { get; set; }

    /// <summary>Set by a data-member report: the data set the engine reads its tables from.</summary>
    public object? DataSource { get; set; }

    public LlAutoMasterMode AutoMasterMode { get; set; }

    public VariableCollection Variables { get; } = new();

    public DesignerDictionary Dictionary { get; } = new();

    public Collection<DesignerObject> DesignerObjects { get; } = new();

    public ListLabelCore Core { get; } = new();

    /// <summary>Raised by the engine for each new page while it prints.</summary>
    public event EventHandler<AutoDefineNewPageEventArgs>? AutoDefineNewPage;

    /// <summary>Binds a data source whose tables the report reads without a data member.</summary>
    public void SetDataBinding(object dataSource)
    {
        DataSource = dataSource;
    }

    public void Print(object? printer, LlProject projectType, string projectFile, bool showFileSelect,
        LlPrintMode printMode, LlBoxType boxType, nint windowHandle, string progressText,
        bool showPrintOptions, string? tempPath)
    {
        CheckLicense();
    }

    public void Export(ExportConfiguration exportConfiguration)
    {
        CheckLicense();
    }

    public void Design(object? designerParent, nint windowHandle, string title, LlProject projectType,
        string projectFile, bool showFileSelect)
    {
        CheckLicense();
    }

    /// <summary>
    /// No licensing info is known to this stand-in, so none unlocks the engine.
    /// </summary>
    private void CheckLicense()
    {
        throw new InvalidOperationException(string.IsNullOrEmpty(LicensingInfo)
            ? "List & Label: no licensing info is set; the engine is locked."
            : "List & Label: the licensing info is not valid; the engine is locked.");
    }

    public void Dispose()
    {
        DesignerObjects.Clear();
        Dictionary.StaticTexts.Clear();
        Variables.Clear();
        DataSource = null;
    }
}

public class AutoDefineNewPageEventArgs : EventArgs
{
}

/// <summary>The engine's low-level calls.</summary>
public class ListLabelCore
{
    /// <summary>Aborts the running print job; with none running there is nothing to stop.</summary>
    public void LlPrintAbort()
    {
    }
}

/// <summary>Variables by name; adding a name again replaces its value, as each new page does.</summary>
public class VariableCollection : IEnumerable<KeyValuePair<string, object?>>
{
    private readonly Dictionary<string, object?> _values = new();

    public void Add(string name, object? value) => _values[name] = value;

    internal void Clear() => _values.Clear();

    public IEnumerator<KeyValuePair<string, object?>> GetEnumerator() => _values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public class DesignerDictionary
{
    public StaticTextCollection StaticTexts { get; } = new();
}

/// <summary>Translated texts by id and locale id.</summary>
public class StaticTextCollection
{
    private readonly Dictionary<(string Id, int LcId), string> _texts = new();

    public void Add(string id, string value, int lcId) => _texts[(id, lcId)] = value;

    public void Clear() => _texts.Clear();
}
