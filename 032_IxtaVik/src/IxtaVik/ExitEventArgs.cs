/*
 * Event arguments carrying an exit flag that starts as true.
 */
using System;

namespace IxtaVik
{
	public class ExitEventArgs : EventArgs
	{
		public bool exit = true;
	}
}
