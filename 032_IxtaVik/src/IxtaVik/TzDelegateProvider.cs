using System;
using System.Data;
using System.ComponentModel;

namespace IxtaVik {
	/// <summary>
	/// Each overload invokes the delegate, which calls every subscriber in turn, and reports
	/// whether anything was subscribed. An exception from a handler propagates and skips the later
	/// ones.
	/// </summary>
	public class TzDelegateProvider 
	{
		/// <summary>
		/// Генерация события NullEventHandler
		/// </summary>
		/// <param name="Event">делегат на событие</param>
		/// <returns>возвращает true если событие было вызвано; false - событие не требует обработки</returns>
		public static bool GenerateEvent(NullEventHandler Event)
		{
			if (Event != null)
			{
				Event();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Генерация события QueryEventHandler
		/// </summary>
		/// <param name="Event">делегат на событие</param>
		/// <param name="query">объект запроса</param>
		/// <returns>возвращает true если событие было вызвано; false - событие не требует обработки</returns>
		public static bool GenerateEvent(QueryEventHandler Event, TzQuery query)
		{
			if (Event != null)
			{
				Event(query);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Генерация события DataSetEventHandler
		/// </summary>
		/// <param name="Event">делегат на событие</param>
		/// <param name="ds">датасет</param>
		/// <returns>возвращает true если событие было вызвано; false - событие не требует обработки</returns>
		public static bool GenerateEvent(DataSetEventHandler Event, DataSet ds)
		{
			if (Event != null)
			{
				Event(ds);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Генерация события TimeSpanEventHandler
		/// </summary>
		/// <param name="Event">делегат на событие</param>
		/// <param name="args">аргументы события</param>
		/// <returns>возвращает true если событие было вызвано; false - событие не требует обработки</returns>
		public static bool GenerateEvent(TimeSpanEventHandler Event, TimeSpanEventArgs args)
		{
			if (Event != null)
			{
				Event(args);
				return true;
			}
			return false;
		}

		public static bool GenerateEvent(CancelEventHandler Event, object sender, CancelEventArgs args)
		{
			if (Event != null)
			{
				Event(sender, args);
				return true;
			}
			return false;
		}
	}

	public class TimeSpanEventArgs : EventArgs
	{
		public readonly TimeSpan interval;
		public TimeSpanEventArgs(TimeSpan interval):base()
		{
			this.interval = interval;
		}
		/// <summary>
		/// Shows only the two largest units; for example 90 s gives "1 min. 30 sec. ", and a day or
		/// more gives a fixed text.
		/// </summary>
		public override string ToString()
		{
			if (interval.TotalMilliseconds < 1000) 
				return interval.Milliseconds.ToString() + " ms.";
			if (interval.TotalSeconds < 60)
				return interval.Seconds.ToString() + " sec. " + interval.Milliseconds.ToString() + " ms.";
			if (interval.TotalMinutes < 60)
				return interval.Minutes.ToString() + " min. " + interval.Seconds.ToString() + " sec. ";
			if (interval.TotalHours < 24)
				return interval.Hours.ToString() + " hr. " + interval.Minutes.ToString() + " min. ";
			return "Too long :)";
		}
	}
}
