/*
 * Manages the lifetime of a report engine per locale ID. In Shared mode Acquire reuses the current
 * engine after reapplying the language. In PerItem mode it disposes the previous engine and
 * creates a fresh one on every call. Dispose releases whichever engine is current.
 */
namespace Obbenix.Fa.ListLabels;

public enum ListLabelInstanceMode
{
    Shared,
    PerItem
}

public static class ListLabelScope
{
    /// <summary>
    /// Default für die aktuelle DLL.
    /// </summary>
    public static ListLabelInstanceMode DefaultMode => ListLabelInstanceMode.PerItem;
}

internal sealed class ListLabelScope<TEngine> : IDisposable
    where TEngine : class, IDisposable
{
    private readonly ListLabelInstanceMode _mode;
    private readonly Func<int, TEngine> _create;
    private readonly Action<TEngine, int> _applyLanguage;

    private TEngine? _current;

    public ListLabelScope(
        ListLabelInstanceMode mode,
        Func<int, TEngine> create,
        Action<TEngine, int> applyLanguage)
    {
        _mode = mode;
        _create = create;
        _applyLanguage = applyLanguage;
    }

    public TEngine Acquire(int lcId)
    {
        // The first Shared call still falls through and creates an engine.
        if (_mode == ListLabelInstanceMode.Shared && _current is not null)
        {
            _applyLanguage(_current, lcId);
            return _current;
        }

        // An engine returned by an earlier Acquire is disposed here, so callers must not keep
        // using it.
        _current?.Dispose();
        _current = null;

        // If create throws, _current stays null.
        _current = _create(lcId);
        return _current;
    }

    public void Dispose()
    {
        _current?.Dispose();
        _current = null;
    }
}
