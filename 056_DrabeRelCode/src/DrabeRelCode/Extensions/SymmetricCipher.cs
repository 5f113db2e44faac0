/*
 * Wraps the block cipher kysyfp, built from engine kysyft and padding kysyfq, in string and byte
 * overloads. Text is encrypted as UTF-8 and returned as Base64 or through a caller-supplied
 * IEncoding, and decryption reverses those steps. Each Process call builds a new cipher and stores
 * it in one shared field.
 */
using System;
using System.Text;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions;

internal sealed class SymmetricCipher
{
	private readonly Encoding encoding;

	private readonly kysyeg engine;

	private kysyfp cipher;

	private kysyfo padding;

	public SymmetricCipher()
	{
		engine = new kysyft();
		padding = new kysyfq();
		encoding = Encoding.UTF8;
	}

	public string Encrypt(string text, byte[] key)
	{
		return Convert.ToBase64String(Process(kytdkl.bpqynq(2) != 0, encoding.GetBytes(text), key));
	}

	public string Encrypt(string text, byte[] key, IEncoding textEncoding)
	{
		byte[] data = encoding.GetBytes(text);
		byte[] result = Process(kytdkl.bpqynq(2) != 0, data, key);
		// The IEncoding overloads let the caller pick the text form instead of Base64.
		return textEncoding.Encode(result);
	}

	public byte[] Encrypt(byte[] data, byte[] key)
	{
		return Process(kytdkl.bpqynq(2) != 0, data, key);
	}

	public string Decrypt(string text, byte[] key)
	{
		byte[] array = Process(kytdkl.bpqynq(3) != 0, Convert.FromBase64String(text), key);
		// The decrypted bytes are read with the same UTF-8 encoding used in Encrypt.
		return encoding.GetString(array, kytdkl.bpqynq(3), array.Length);
	}

	public string Decrypt(string text, byte[] key, IEncoding textEncoding)
	{
		byte[] data = textEncoding.Decode(text);
		byte[] result = Process(kytdkl.bpqynq(3) != 0, data, key);
		return encoding.GetString(result, kytdkl.bpqynq(3), result.Length);
	}

	public byte[] Decrypt(byte[] data, byte[] key)
	{
		return Process(kytdkl.bpqynq(3) != 0, data, key);
	}

	private byte[] Process(bool forEncryption, byte[] data, byte[] key)
	{
		byte[] array = default(byte[]);
		try
		{
			// padding is set only in the constructor, so the padded form is the one built.
			cipher = ((padding != null) ? new kysyfp(engine, padding) : new kysyfp(engine));
			cipher.ytrqyg(forEncryption, new kysyfe(key));
			array = cipher.ytrqyv(data);
		}
		catch (kysyed ex)
		{
			// Only the message is kept; the original exception is not attached as the inner
			// exception.
			throw new InvalidOperationException(ex.Message);
		}
		return array;
	}
}
