/*
 * Collects all input in a MemoryStream and passes it to the engine's eiguud only on the final
 * call, so update calls emit nothing and return null. xbcqxp predicts the output size as input
 * plus buffered bytes. It adds the value of upnrho.qvqupb(41) when encrypting and subtracts it
 * when decrypting. The direction comes from xbcqxm, which stores it and then throws the exception
 * built by upnnar.fbjmvn.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions 

{
	internal sealed class upnnoa : upnnnz
	{
		private readonly upnoga engine;

		private bool forEncryption;

		private MemoryStream buffer = new MemoryStream();
		public upnnoa(upnoga engine)
		{
			if (engine == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("", 63424));
			}
			this.engine = engine;
		}
		public override string yglwgx
		{
			get
			{
				return upnrhr.qvqupl("", 59107);
			}
		}
		public override void xbcqxm(bool forEncryption, upnnon parameters)
		{
			this.forEncryption = forEncryption;
			throw upnnar.fbjmvn(upnrhr.qvqupl("", 59603));
		}
		public override int xbcqxn()
		{
			return upnrho.qvqupb(3);
		}
		public override int xbcqxp(int inputLength)
		{
			if (this.engine == null)
			{
				throw new InvalidOperationException(upnrhr.qvqupl("", 61490));
			}
			int baseLength = inputLength + (int)this.buffer.Length;
			if (this.forEncryption)
			{
				return baseLength + upnrho.qvqupb(41);
			}
			return baseLength - upnrho.qvqupb(41);
		}
		public override int xbcqxo(int length)
		{
			return upnrho.qvqupb(3);
		}
		public override byte[] xbcqxr(byte input)
		{
			this.buffer.WriteByte(input);
			return null;
		}
		public override byte[] xbcqxv(byte[] input, int inOff, int length)
		{
			if (input == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("", 62196));
			}
			// Offset, length and range are all checked against input before anything is buffered.
			if (inOff < upnrho.qvqupb(3))
			{
				throw new ArgumentException(upnrhr.qvqupl("", 63610));
			}
			if (length < upnrho.qvqupb(3))
			{
				throw new ArgumentException(upnrhr.qvqupl("", 62618));
			}
			if (inOff + length > input.Length)
			{
				throw new ArgumentException(upnrhr.qvqupl("", 59879));
			}
			this.buffer.Write(input, inOff, length);
			return null;
		}
		public override byte[] xbcqyb()
		{
			// The bytes are copied out and the stream emptied before the engine runs, so the
			// buffer is cleared even if eiguud throws.
			byte[] array = this.buffer.ToArray();
			this.xbcqyc();
			return this.engine.eiguud(array, upnrho.qvqupb(3), array.Length);
		}
		public override byte[] xbcqyb(byte[] input, int inOff, int length)
		{
			// Buffers the last piece through the checked update path, then runs the final
			// transformation on everything collected.
			this.xbcqxv(input, inOff, length);
			return this.xbcqyb();
		}
		public override void xbcqyc()
		{
			// Resets by changing the stream's length with SetLength instead of creating a new
			// stream.
			this.buffer.SetLength(upnrho.qvqupb(3));
		}
	}
}
