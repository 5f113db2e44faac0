/*
 * Holds a fixed limit, a non-null handler, an item collection and a running sequence counter that
 * hands out values one call at a time. The constructor rejects a limit below a fixed threshold or
 * a null handler. The properties expose these pieces for reading.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcrjsr
    {
        readonly int	limit;
		readonly wcrjut handler;
		readonly wcrjsx	items = new wcrjsx();

		long sequence;

        internal wcrjsr(
			int		limit,
			wcrjut	handler)
        {
			if (limit < wcrmye.sqfrgc(3))
				throw new ArgumentException(wcrmyh.sqfrgm("", 63538), wcrmyh.sqfrgm("", 59232));
			if (handler == null)
				throw new ArgumentNullException(wcrmyh.sqfrgm("", 61521));

			this.limit = limit;
			this.handler = handler;
        }

        /// <summary>
        /// Returns the counter's value before advancing it by a fixed step, so each call yields the
        /// value the previous call left behind.
        /// </summary>
        internal long eptgno()
        {
			long current = sequence;
			sequence += wcrmye.sqfrgc(2);
			return current;
        }

        internal wcrjut csokef
        {
            get
            {
                return handler;
            }
        }

        internal int csokeg
        {
            get
            {
                return limit;
            }
        }

        internal wcrjsx csokeh
        {
            get
            {
                return items;
            }
        }

        internal long csokei
        {
            get
            {
                return sequence;
            }
        }
    }
}
