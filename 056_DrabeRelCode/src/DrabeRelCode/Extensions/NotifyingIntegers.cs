/*
 * Holds four integers behind plain properties and a Changed event whose subscription list is
 * updated without locks. The setters never raise the event, so callers must call RaiseChanged
 * themselves after changing values.
 */
using System.Collections.Generic;
using System.Web.Caching;
using System.Threading;
using System.Reflection.Emit;
using System.Linq.Expressions;
using System;
using System.Drawing.Drawing2D;
using System.Collections.Concurrent;

namespace DrabeRelCode.Extensions
{
internal sealed class NotifyingIntegers
{
private int first;
private int second;
private int third;
private int fourth;

private System.EventHandler changed;
public event System.EventHandler Changed
{
// Retries until CompareExchange confirms no other thread replaced the delegate between reading it
// and storing the combined one; remove follows the same loop.
add { var a = changed; System.EventHandler b; do { b = a; a = System.Threading.Interlocked.CompareExchange(ref changed, (System.EventHandler)System.Delegate.Combine(b, value), b); } while (object.ReferenceEquals(a, b) == false); }
remove { var a = changed; System.EventHandler b; do { b = a; a = System.Threading.Interlocked.CompareExchange(ref changed, (System.EventHandler)System.Delegate.Remove(b, value), b); } while (object.ReferenceEquals(a, b) == false); }
}

/// <summary>
/// Copying the field to a local first means a concurrent remove cannot null it between the check
/// and the call.
/// </summary>
public void RaiseChanged() { System.EventHandler handler = changed; if (handler != null) handler(this, new System.EventArgs()); }

public int First { get { return first; } set { first = value; } }

public int Second { get { return second; } set { second = value; } }

public int Third { get { return third; } set { third = value; } }

public int Fourth { get { return fourth; } set { fourth = value; } }

}
}
