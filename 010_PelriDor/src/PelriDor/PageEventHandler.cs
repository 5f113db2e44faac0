/*
 * Event-handler signature in the usual sender and event-arguments form.
 */
using System;

namespace PelriDor
{
    public delegate void PageEventHandler(Object sender, PageEventArgs e);
}
