/*
 * Turns off memory use for commands that ran out of memory. The first OutOfMemoryException sets
 * the static IsActive for all instances. If the query was using memory, it is marked to retry
 * without it, its command is remembered, and true is returned. Later read queries for remembered
 * commands start without memory. Reset forgets the commands but leaves IsActive set.
 */
namespace IxtaVik
{
	using System.Collections.Generic;

	public class TzQueryOutOfMemoryHandler: TzQueryExceptionHandler
    {
        public static Boolean IsActive = false;

        public virtual void Reset()
		{
			_hash.Clear();
		}

		public override void OnInit(TzQuery query)
		{
			base.OnInit(query);

			if (query.RetryOnError)
			{
				query.UseMemory = false;
			}
			// обработчик только на стороне клиента
			else if (IsActive && query.QueryType == TzQueryType.Read)
			{
				if (query.UseMemory && _hash.Contains(query.Cmd))
				{
					query.UseMemory = false;
				}
			}
		}

		public override bool OnException(TzQuery query, Exception exception)
		{
			if (exception is OutOfMemoryException)
			{
                if (!IsActive)
                {
					IsActive = true;
                }

				if (!query.UseMemory)
					return false;

				query.UseMemory = false;
				query.RetryOnError = true;
				if (!_hash.Contains(query.Cmd))
					_hash.Add(query.Cmd);
				return true;
			}
			return base.OnException(query, exception);
		}

		private HashSet<TzCommand> _hash = new HashSet<TzCommand>();
	}
}
