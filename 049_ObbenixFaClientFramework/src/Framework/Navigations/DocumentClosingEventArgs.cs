/*
 * Hands closing listeners a callback that closes the document, plus a Cancel flag that any of them
 * can set.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Framework.Navigations;

public class DocumentClosingEventArgs
{
    public DocumentClosingEventArgs(Action closeHandler)
    {
        Close = closeHandler;
    }

    public Action Close { get; }
    public bool Cancel { get; set; }
}
