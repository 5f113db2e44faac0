/*
 * Transforms data with upnqlm ciphers keyed by a stored session key. xhyjms must run first to
 * store that key, or xhyjmr and xhyjmt have no key to use. xhyjmr builds encryptCipher from a copy
 * of the key and a block from upnqlr.khdjgt, and returns the processed block, then the processed
 * secret, then the final output. xhyjmt collects leading input into buffer until it is full,
 * builds cipher from the key and that buffer, and passes any remaining bytes through it.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class upnqln : upnqlq
	{
		/// <summary>
		/// Holds leading input bytes for xhyjmt; its length is fixed in the constructor, and cipher
		/// is only built once it is full.
		/// </summary>
		private byte[] buffer;

		private upnqlm cipher;

		private upnqlm encryptCipher;

		private bool initialized;

		private int bufferOffset;

		private byte[] sessionKey;

		public upnqln()
		{
			buffer = new byte[upnrho.qvqupb(74)];
		}

		private byte[] FinishCipher()
		{
			upnqlm obj = cipher;
			if (obj == null)
			{
				return null;
			}
			return obj.hggswf();
		}

		private void WriteFinal(Stream stream)
		{
			byte[] bytes = encryptCipher.hggswf();
			try
			{
				stream.Write(bytes, upnrho.qvqupb(3), bytes.Length);
			}
			catch (IOException ex)
			{
				// The IOException is rethrown as upnqmj carrying only its message.
				throw new upnqmj(ex.Message);
			}
		}

		private byte[] ProcessBytes(byte[] ibuf, int ioff, int len, bool final)
		{
			if (initialized)
			{
				return cipher.hggswg(ibuf, ioff, len);
			}
			// Copies only what still fits; if input ends first, null is returned and bufferOffset
			// keeps the partial count for the next call.
			int num = Math.Min(buffer.Length - bufferOffset, len);
			Array.Copy(ibuf, ioff, buffer, bufferOffset, num);
			ioff += num;
			len -= num;
			bufferOffset += num;
			if (bufferOffset != buffer.Length)
			{
				return null;
			}
			// Buffered bytes become the cipher's third argument, so only bytes after them are
			// processed; once initialized is set, later calls skip buffering.
			cipher = new upnqlm(final, sessionKey, buffer);
			initialized = upnrho.qvqupb(2) != 0;
			if (len > upnrho.qvqupb(3))
			{
				return cipher.hggswg(ibuf, ioff, len);
			}
			return null;
		}

		private void WriteProcessed(Stream stream, byte[] bytes, int off, int len)
		{
			byte[] result = encryptCipher.hggswg(bytes, off, len);
			if (result == null || result.Length == 0)
			{
				return;
			}
			stream.Write(result, upnrho.qvqupb(3), result.Length);
		}

		public byte[] xhyjmr(byte[] secret)
		{
			byte[] array2 = upnqlr.khdjgt(upnrho.qvqupb(74));
			// encryptCipher receives its own copy of sessionKey.
			byte[] array = new byte[sessionKey.Length];
			Array.Copy(sessionKey, upnrho.qvqupb(3), array, upnrho.qvqupb(3), sessionKey.Length);
			MemoryStream memoryStream = new MemoryStream();
			encryptCipher = new upnqlm(upnrho.qvqupb(2) != 0, array, array2);
			try
			{
				// The block is processed before the secret, so its output leads the result.
				WriteProcessed(memoryStream, array2, upnrho.qvqupb(3), array2.Length);
				WriteProcessed(memoryStream, secret, upnrho.qvqupb(3), secret.Length);
			}
			catch (IOException ex)
			{
				throw new upnqmj(ex.Message);
			}
			WriteFinal(memoryStream);
			return memoryStream.ToArray();
		}

		public void xhyjms(byte[] encSessionKey, int off, int len)
		{
			sessionKey = new byte[len];
			Array.Copy(encSessionKey, off, sessionKey, upnrho.qvqupb(3), len);
			xhyjmo();
		}

		public byte[] xhyjmt(byte[] challenge, bool forSigning)
		{
			MemoryStream memoryStream = new MemoryStream();
			byte[] array = ProcessBytes(challenge, upnrho.qvqupb(3), challenge.Length, forSigning);
			if (array != null)
			{
				memoryStream.Write(array, upnrho.qvqupb(3), array.Length);
			}
			// If the challenge did not fill buffer, cipher is still null, nothing is written and
			// an empty array is returned.
			byte[] array3 = FinishCipher();
			if (array3 != null)
			{
				memoryStream.Write(array3, upnrho.qvqupb(3), array3.Length);
			}
			return memoryStream.ToArray();
		}

		public upnqlo scwlnj => (upnqlo)upnrho.qvqupb(20);
	}
}
