/*
 * Each method performs one System.IO.Stream operation on an argument typed as object: read, write,
 * seek, close or length. Each casts the argument with as and throws ArgumentException, with a
 * message from wbbqea.ivdtrb, when it is not a Stream. Otherwise the call goes straight to the
 * stream.
 */
using System;
using System.IO;
namespace DrabeRelCode.Extensions
{
	internal sealed class wbbltu
	{
		public int xgpxnr(object source, byte[] buffer, int offset, int count)
		{
			Stream stream;
			if ((stream = (source as Stream)) == null)
			{
				throw new ArgumentException(wbbqea.ivdtrb("", 61281));
			}
			return stream.Read(buffer, offset, count);
		}

		public void xgpxns(object target, byte[] buffer, int offset, int count)
		{
			Stream stream;
			if ((stream = (target as Stream)) == null)
			{
				throw new ArgumentException(wbbqea.ivdtrb("", 61720));
			}
			stream.Write(buffer, offset, count);
		}

		public long xgpxnt(object source, long position, SeekOrigin origin)
		{
			// A position of -1 returns -1 before the type check, so a non-Stream source does not
			// throw in that case.
			if (position == -1)
			{
				return -1L;
			}
			Stream stream;
			if ((stream = (source as Stream)) == null)
			{
				throw new ArgumentException(wbbqea.ivdtrb("", 60489));
			}
			return stream.Seek(position, origin);
		}

		public void xgpxnu(object source)
		{
			Stream stream;
			if ((stream = (source as Stream)) == null)
			{
				throw new ArgumentException(wbbqea.ivdtrb("", 63706));
			}
			stream.Close();
		}

		public long xgpxnv(object source)
		{
			Stream stream;
			if ((stream = (source as Stream)) == null)
			{
				throw new ArgumentException(wbbqea.ivdtrb("", 60024));
			}
			return stream.Length;
		}
	}
}
