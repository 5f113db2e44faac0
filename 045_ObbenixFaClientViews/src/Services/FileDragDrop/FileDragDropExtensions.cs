/*
 * Connects a WinForms control to file drag and drop through a shared handler registry. A handler
 * for the control is registered with the registry, and a composite disposable holds that
 * registration. The same disposable is returned to the caller and is also disposed automatically
 * when the control is disposed. Dropped file paths go through an acceptance predicate and, if
 * accepted, are passed to a ReactiveCommand.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows.Forms;
using ReactiveUI;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Services.DragDrop;

namespace Obbenix.Fa.Client.Views.Services.FileDragDrop
{
    public static class FileDragDropExtensions
    {
        public static IDisposable RegisterFileDragDrop(
            this Control control,
            string[] fileExtensions,
            ReactiveCommand<string[], System.Reactive.Unit> handleFiles)
        {
            // Builds the predicate from an extension list: a drop is accepted when any file ends
            // with any listed extension, ignoring case. For example, {".csv"} accepts {"a.CSV",
            // "b.txt"}, and both paths are then passed to the command.
            return RegisterFileDragDrop(
                control,
                (sender, files) => files.Any(f =>
                    fileExtensions.Any(ext => f.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                ),
                handleFiles
            );
        }

        public static IDisposable RegisterFileDragDrop(
            this Control control,
            Func<object, string[], bool> canAcceptFiles,
            ReactiveCommand<string[], System.Reactive.Unit> handleFiles)
        {
            if (control == null)
                throw new ArgumentNullException(nameof(control));
            if (canAcceptFiles == null)
                throw new ArgumentNullException(nameof(canAcceptFiles));
            if (handleFiles == null)
                throw new ArgumentNullException(nameof(handleFiles));

            // The handler and the composite are handed to the registry together, and the same
            // composite is what the caller and the Disposed hook dispose.
            var dragDropRegistry = ServiceProviderExtentions.GetRequiredService<IDragDropHandlerRegistry>(null);
            
            var handler = new ReactiveCommandDragDropHandler(canAcceptFiles, handleFiles) { TargetControl = control };
            var compositeDisposable = new CompositeDisposable();
            dragDropRegistry.RegisterHandler<Control>(handler, compositeDisposable);
            
            // The handler is declared before it is assigned so the lambda can unsubscribe itself
            // from Disposed when it first runs.
            EventHandler? onControlDisposed = null;
            onControlDisposed = (sender, e) =>
            {
                control.Disposed -= onControlDisposed;
                compositeDisposable.Dispose();
            };
            control.Disposed += onControlDisposed;

            return compositeDisposable;
        }

        /// <summary>
        /// Adapts a predicate and a command to IDragDropHandler&lt;Control&gt;; TargetControl must
        /// be set before CanHandle can return true.
        /// </summary>
        private class ReactiveCommandDragDropHandler : IDragDropHandler<Control>
        {
            private readonly Func<object, string[], bool> _canAcceptFiles;
            private readonly ReactiveCommand<string[], System.Reactive.Unit> _handleFiles;

            public Control? TargetControl { get; set; }

            public ReactiveCommandDragDropHandler(
                Func<object, string[], bool> canAcceptFiles,
                ReactiveCommand<string[], System.Reactive.Unit> handleFiles)
            {
                _canAcceptFiles = canAcceptFiles ?? throw new ArgumentNullException(nameof(canAcceptFiles));
                _handleFiles = handleFiles ?? throw new ArgumentNullException(nameof(handleFiles));
            }

            /// <summary>
            /// Claims drops on the registered control or its children; filtering is done in CanAcceptDrop.
            /// </summary>
            public bool CanHandle(Control control, string[] files)
            {
                return TargetControl != null && control != null
                    && (ReferenceEquals(control, TargetControl) || TargetControl.Contains(control));
            }

            public bool CanAcceptDrop(Control control, string[] files)
            {
                return _canAcceptFiles(control, files);
            }

            public bool HandleDrop(Control control, string[] files)
            {
                // The predicate is checked again at drop time, so a drop it rejects returns false
                // and the command is not run.
                if (!_canAcceptFiles(control, files))
                    return false;
                // ReactiveCommand.Execute returns a lazy observable, and the Subscribe call is
                // what actually runs the command.
                _handleFiles.Execute(files).Subscribe();
                return true;
            }
        }
    }
}
