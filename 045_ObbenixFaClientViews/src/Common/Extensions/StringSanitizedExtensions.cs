/*
 * Binds a text editor to a localized string and, each time the editor loses focus, replaces the
 * string's text with its sanitized form. Both overloads do the same steps for two editor types,
 * and the Leave handler is detached when the given CompositeDisposable is disposed.
 */
using Obbenix.Fa.Client.Framework.Common.Extensions;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common.Controls;
using System.Reactive.Disposables;

namespace Obbenix.Fa.Client.Views.Common.Extensions;

public static class StringSanitizedExtensions
{
    public static void BindStringSanitized(this LocTextEdit editor, LocalizedString bindString, CompositeDisposable disposables)
    {
        editor.BindString(bindString, disposables);
        editor.Leave += OnLeave;

        Disposable.Create(OnDispose).DisposeWith(disposables);
        return;
        void OnDispose()
        {
            editor.Leave -= OnLeave;
        }
        void OnLeave(object sender, EventArgs e)
        {
            // This runs only on Leave, so text typed while focused stays raw until focus moves;
            // the cleaned text is written to the bound string, not to the editor.
            bindString.Text = bindString.Text.Sanitize();
        }
    }

    public static void BindStringSanitized(this CategoryEdit editor, LocalizedString bindString, CompositeDisposable disposables)
    {
        editor.BindString(bindString, disposables);
        editor.Leave += OnLeave;

        Disposable.Create(OnDispose).DisposeWith(disposables);
        return;

        void OnDispose()
        {
            editor.Leave -= OnLeave;
        }

        void OnLeave(object sender, EventArgs e)
        {
            bindString.Text = bindString.Text.Sanitize();
        }
    }
}
