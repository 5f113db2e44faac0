// Stand-in for ReactiveUI.WinForms: what ReactiveUI registers for Windows Forms when it starts
// (it looks this class up by name in the assembly ReactiveUI.Winforms).
using System.Reactive.Concurrency;
using System.Windows.Forms;
using ReactiveUI;

namespace ReactiveUI.Winforms;

public class Registrations : IWantsToRegisterStuff
{
    public void Register(Action<Func<object>, Type> registerFunction)
    {
        registerFunction(() => new ActivationForViewFetcher(), typeof(IActivationForViewFetcher));
        registerFunction(() => new WinformsCreatesObservableForProperty(), typeof(ICreatesObservableForProperty));

        // The thread that starts ReactiveUI (the one that runs the forms) is the main thread;
        // its Windows Forms context posts to that thread's message loop.
        if (!Splat.ModeDetector.InUnitTestRunner())
        {
            RxApp.MainThreadScheduler = new SynchronizationContextScheduler(new WindowsFormsSynchronizationContext());
        }
    }
}
