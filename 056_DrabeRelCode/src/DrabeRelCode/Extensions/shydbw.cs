/*
 * Lets callers read, write, seek, close or measure a System.IO.Stream that is passed in as a plain
 * object. Each method casts its argument with as and throws ArgumentException, with a message from
 * shyhme.dpdmfv, when the argument is not a Stream. Otherwise it forwards the call to the matching
 * Stream member and returns that member's result unchanged.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class shydbw
	{
		public shydbw()
		{
		}
		
		public int kjwsuk(object source, byte[] buffer, int offset, int count)
		{
			Stream stream = source as Stream;
			if((!(source is Stream)? 0 : 1) == 0)
			{
				throw new ArgumentException(shyhme.dpdmfv("", 61029));
			}
			return stream.Read(buffer, offset, count);
		}
		
		public void kjwsul(object target, byte[] buffer, int offset, int count)
		{
			Stream stream = target as Stream;
			if((!(target is Stream)? 0 : 1) == 0)
			{
				throw new ArgumentException(shyhme.dpdmfv("", 63488));
			}
			stream.Write(buffer, offset, count);
		}
		
		public long kjwsum(object target, long position, SeekOrigin origin)
		{
			// A position of -1 returns -1 before the type check, so in that case even a non-Stream
			// target is accepted and no seek takes place.
			if((position == -1L))
			{
				return -1L;
			}
			Stream stream = target as Stream;
			if((!(target is Stream)? 0 : 1) == 0)
			{
				throw new ArgumentException(shyhme.dpdmfv("", 60268));
			}
			return stream.Seek(position, origin);
		}
		
		public void kjwsun(object target)
		{
			Stream stream = target as Stream;
			if((!(target is Stream)? 0 : 1) == 0)
			{
				throw new ArgumentException(shyhme.dpdmfv("", 62339));
			}
			stream.Close();
		}
		
		public long kjwsuo(object target)
		{
			Stream stream = target as Stream;
			if((!(target is Stream)? 0 : 1) == 0)
			{
				throw new ArgumentException(shyhme.dpdmfv("", 60108));
			}
			return stream.Length;
		}
	}
}
