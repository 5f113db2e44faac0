/*
 * Holds a collection of upnmpd elements and writes it out as one block. ygmamj writes each
 * element, in enumeration order, into its own memory buffer through a separate upnmqy writer, then
 * passes the whole buffer to the output writer in a single tsvxjv call. edfwfu builds a new
 * instance only when the vector's atgttu reaches a threshold from upnrho.qvqupb; below that it
 * returns the shared ekwird instance.
 */
using System;
using System.Collections;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal class upnmrv : upnmpn
	{
		public static upnmrv edfwfu(upnmpe vector)
		{
			if (vector.atgttu >= upnrho.qvqupb(2))
			{
				return new upnmrv(vector);
			}
			return ekwird;
		}

		public upnmrv() : base(upnrho.qvqupb(3))
		{
		}

		public upnmrv(upnmpd element) : base(upnrho.qvqupb(2))
		{
			this.emqcdt(element);
		}

		public upnmrv(params upnmpd[] elements) : base(elements.Length)
		{
			for (int i = upnrho.qvqupb(3); i < elements.Length; i += upnrho.qvqupb(2))
			{
				this.emqcdt(elements[i]);
			}
		}

		public upnmrv(upnmpe vector) : base(vector.atgttu)
		{
			IEnumerator enumerator = vector.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					this.emqcdt((upnmpd)enumerator.Current);
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
		}

		internal override void ygmamj(upnmqy output)
		{
			byte[] buf = null;
			MemoryStream stream = new MemoryStream();
			upnmqy writer = new upnmqy(stream);
			IEnumerator enumerator = this.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					upnmpd obj = (upnmpd)enumerator.Current;
					writer.xttutv(obj);
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
			upnmlu.hmrees(writer);
			buf = stream.ToArray();
			output.tsvxjv(upnrho.qvqupb(34), buf);
		}

		/// <summary>
		/// Shared instance built by the parameterless constructor and returned by edfwfu for small
		/// vectors, so separate callers can get the same object.
		/// </summary>
		public static readonly upnmrv ekwird = new upnmrv();
	}
}
