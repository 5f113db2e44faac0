/*
 * Event arguments that carry a shyclk payload fixed at construction, plus a settable flag exposed
 * as ufrjdn.
 */
using System;

namespace DrabeRelCode.Extensions;

internal sealed class shyckj : EventArgs
{
	private readonly shyclk payload;

	private bool handled;

	public shyclk ufrjdm => payload;

	public bool ufrjdn
	{
		get
		{
			return handled;
		}
		set
		{
			handled = value;
		}
	}

	public shyckj(shyclk value)
	{
		payload = value;
	}
}
