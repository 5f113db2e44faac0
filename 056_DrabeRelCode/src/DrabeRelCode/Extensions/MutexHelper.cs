/*
 * Returns a named mutex, opening an existing one when present and otherwise creating it, with
 * every failure but "not found" rethrown as a general exception carrying the mutex name and the
 * inner message.
 */
using System;
using System.Threading;

namespace DrabeRelCode.Extensions
{
	internal static class MutexHelper
	{
		public static Mutex OpenOrCreate(string mutexName)
		{
			Mutex mutex = null;
			// A missing mutex raises WaitHandleCannotBeOpenedException, which is caught silently
			// so control falls through to creation.
			try
			{
				mutex = Mutex.OpenExisting(mutexName);
				return mutex;
			}
			catch (WaitHandleCannotBeOpenedException)
			{
			}
			catch (UnauthorizedAccessException ex)
			{
				throw new Exception(wbbqea.ivdtrb("", 58287) + mutexName + wbbqea.ivdtrb("", 62157) + ex.Message + wbbqea.ivdtrb("", 57564));
			}
			catch (Exception ex2)
			{
				throw new Exception(wbbqea.ivdtrb("", 57649) + mutexName + wbbqea.ivdtrb("", 62157) + ex2.Message + wbbqea.ivdtrb("", 57564));
			}
			try
			{
				// Passing false creates the mutex unowned, so callers must still wait on it to
				// acquire it.
				mutex = new Mutex(false, mutexName);
			}
			catch (Exception ex3)
			{
				throw new Exception(wbbqea.ivdtrb("", 58495) + mutexName + wbbqea.ivdtrb("", 62157) + ex3.Message + wbbqea.ivdtrb("", 57564));
			}
			return mutex;
		}
	}
}
