#pragma warning disable CA5394

#nullable disable

namespace Obbenix.Fa.Client.Views.Common.Helpers;

using DevExpress.XtraSplashScreen;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// Shows a progress window over a control while its view model initializes, and turns that window
/// into an error display on failure.
/// </summary>
public static partial class ControlHelper
{
    /// <summary>
    /// One progress window per control, keyed by window handle. The map is static and shared by
    /// every control.
    /// </summary>
    private static readonly Dictionary<nint, ObbenixProgressWindow> hashForms = [];

    /// <summary>
    /// Subscribes to when an initialized viewModel has finished initialization or if
    /// the associated form is disposed. When either of these occur, the showPanelAction will be
    /// hidden if it's still being shown.
    /// </summary>
    /// <param name="vm">The viewModel.</param>
    /// <param name="control">The control.</param>
    /// <param name="showPanelAction">The action that will run showing the hover panel.</param>
    /// <param name="hidePanelAction">The action that will hide the hover panel.</param>
    /// <param name="splashScreenManager">The splash screen manager.</param>
    /// <param name="indent">The indentation.</param>
    /// <param name="delay">The delay.</param>
    /// <param name="callback">The callback.</param>
    /// <param name="caption">The caption.</param>
    public static void SubscribeToInitialize(this IInitializedViewModel vm, Control control, out Action showPanelAction, out Action hidePanelAction, SplashScreenManager splashScreenManager = null, int indent = 0, int delay = -1, Action callback = null, string caption = null)
    {
        // Any negative delay means 500 ms. A delay of 0 shows the panel at once.
        if (delay < 0)
        {
            delay = 500;
        }

        // The handle is read once and keys this control's window for the whole subscription.
        var handle = control.Handle;

        showPanelAction = ShowPanel;
        hidePanelAction = HidePanel;

        control.Disposed += Control_Disposed;

        vm.InlineInitializationErrors = true;

        vm.WhenAnyValue(x => x.Initialized)
          .ObserveOn(RxApp.MainThreadScheduler)
          .Subscribe(async initialized =>
           {
               // Exceptions are caught inside the async handler and written to the console, so
               // they do not escape it.
               try
               {
                   if (initialized)
                   {
                       HidePanel();
                       callback?.Invoke();
                   }
                   else
                   {
                       if (delay > 0)
                       {
                           // ShowPanel checks Initialized again after the wait. A load that
                           // finishes within the delay never shows a window.
                           await Task.Delay(delay);
                       }

                       ShowPanel();
                   }
               }
               catch (Exception ex)
               {
                   Console.WriteLine(ex.Message);
               }
           })
          .DisposeWith(vm.Disposables);

        vm.WhenAnyValue(x => x.HasException)
          .ObserveOn(RxApp.MainThreadScheduler)
          .Subscribe(hasException =>
           {
               if (!hasException)
               {
                   return;
               }

               // An open window switches to the failure text and stays visible. With no window,
               // only the wait form is closed.
               if (hashForms.TryGetValue(handle, out var form))
               {
                   form.Status = ReportingLocalization.This_task_failed_try_again;
                   form.IsError = true;
               }
               else
               {
                   HidePanel();
               }
           })
          .DisposeWith(vm.Disposables);
        return;

        void Control_Disposed(object? sender, EventArgs e)
        {
            // Detaches itself, so it runs only once.
            control.Disposed -= Control_Disposed;
            HidePanel();
        }

        void ShowPanel()
        {
            var isDisposed = false;

            if (splashScreenManager is not null)
            {
                // This handler is attached only while this method runs.
                splashScreenManager.Disposed += OnSplashScreenDisposed;
            }

            void OnSplashScreenDisposed(object? sender, EventArgs args) => isDisposed = true;

            if (!vm.Initialized && !isDisposed && !vm.IsDisposed && !control.IsDisposed)
            {
                // Prevent multiple ProgressWindows.
                if (hashForms.ContainsKey(handle))
                {
                    // The old window for this handle is closed first, so the Add below never meets
                    // a duplicate key.
                    HidePanel();
                }

                var form = new ObbenixProgressWindow { Caption = caption ?? ReportingLocalization.Please_Wait };

                // A failure recorded before the window opens is shown right away.
                if (vm.HasException)
                {
                    form.Status = ReportingLocalization.This_task_failed_try_again;
                    form.IsError = true;
                }

                hashForms.Add(handle, form);

                form.ShowOver(control);

                if (splashScreenManager is not null)
                {
                    splashScreenManager.ShowWaitForm();
                }

                vm.WhenAnyValue(x => x.InitializationdMessage, x => x.InitializationProgress)
                  .Throttle(TimeSpan.FromMilliseconds(50), RxApp.MainThreadScheduler)
                  .Subscribe(x =>
                   {
                       var (message, progress) = x;

                       // Once in the error state, progress updates no longer overwrite the failure
                       // text.
                       if (!form.IsError)
                       {
                           form.Status = string.IsNullOrWhiteSpace(message) ? ReportingLocalization.Loading_ : message;
                           form.Progress = progress.HasValue ? (float)progress.Value : null;
                       }

                       if (splashScreenManager is not null && !string.IsNullOrEmpty(message))
                       {
                           splashScreenManager.SetWaitFormDescription(message);
                       }
                   })
                  .DisposeWith(vm.Disposables);
            }

            if (splashScreenManager is not null)
            {
                splashScreenManager.Disposed -= OnSplashScreenDisposed;
            }
        }

        void HidePanel()
        {
            if (splashScreenManager is not null)
            {
                if (splashScreenManager.IsSplashFormVisible)
                {
                    splashScreenManager.CloseWaitForm();
                }
            }

            if (hashForms.TryGetValue(handle, out var wnd))
            {
                // The entry is removed before Close and Dispose, so a failure in either still
                // leaves no stale entry.
                hashForms.Remove(handle);
                try
                {
                    wnd.Close();
                    wnd.Dispose();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
    }

    /// <summary>
    /// Subscribes to when an initialized viewModel has finished initialization or if
    /// the associated form is disposed. When either of these occur, the showPanelAction will be
    /// hidden if it's still being shown.
    /// </summary>
    /// <param name="vm">The viewModel.</param>
    /// <param name="control">The control.</param>
    /// <param name="splashScreenManager">The splash screen manager.</param>
    /// <param name="indent">The indentation.</param>
    /// <param name="delay">The delay.</param>
    /// <param name="callback">The callback.</param>
    /// <param name="caption">The caption.</param>
    public static void SubscribeToInitialize(this IInitializedViewModel vm, Control control, SplashScreenManager splashScreenManager = null, int indent = 0, int delay = -1, Action callback = null, string caption = null)
    {
        vm.SubscribeToInitialize(control, out _, out _, splashScreenManager, indent, delay, callback, caption);
    }
}
