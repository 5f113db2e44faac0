// Stand-in for ReactiveUI.WinForms: view activation for Windows Forms controls. A control is
// active while its handle exists and it is visible; a form also until it closes.
using System.Reactive.Linq;
using System.Windows.Forms;
using ReactiveUI;

namespace ReactiveUI.Winforms;

public class ActivationForViewFetcher : IActivationForViewFetcher
{
    public int GetAffinityForView(Type view) => typeof(Control).IsAssignableFrom(view) ? 10 : 0;

    public IObservable<bool> GetActivationForView(IActivatableView view)
    {
        if (view is not Control control)
        {
            return Observable.Return(false);
        }

        var changes = Observable.Merge(
            Observable.FromEventPattern(h => control.HandleCreated += h, h => control.HandleCreated -= h),
            Observable.FromEventPattern(h => control.VisibleChanged += h, h => control.VisibleChanged -= h),
            Observable.FromEventPattern(h => control.ParentChanged += h, h => control.ParentChanged -= h))
            .Select(_ => IsActive(control));

        var ends = Observable.Merge(
            Observable.FromEventPattern(h => control.HandleDestroyed += h, h => control.HandleDestroyed -= h),
            Observable.FromEventPattern(h => control.Disposed += h, h => control.Disposed -= h))
            .Select(_ => false);

        return Observable.Defer(() => Observable.Return(IsActive(control)))
            .Concat(Observable.Merge(changes, ends))
            .DistinctUntilChanged();
    }

    private static bool IsActive(Control control) => control.IsHandleCreated && !control.IsDisposed && !control.Disposing && control.Visible;
}
