using System.Security;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// <para>Base class of the stream filters.</para>
	/// </summary>
	internal abstract class StreamFilter
	{
		/// <summary>
		/// <para>Decodes the data.</para>
		/// </summary>
		/// <param name="data">The encoded data.</param>
		/// <param name="parameters">The decode settings, or null.</param>
		/// <returns>The decoded data.</returns>
		public abstract byte[] Decode(byte[] data, DecodeParameters parameters);
		/// <summary>
		/// <para>Encodes the data.</para>
		/// </summary>
		/// <param name="data">The data to encode.</param>
		/// <returns>The encoded data.</returns>
		public abstract byte[] Encode(byte[] data);
		/// <summary>
		/// <para>Removes whitespace and padding bytes from the data.</para>
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>The data without the skipped bytes.</returns>
		protected byte[] RemoveWhitespace(byte[] data)
		{
			int length = data.Length;
			int writeIndex = wcrmye.sqfrgc(3);
			for (int readIndex = wcrmye.sqfrgc(3); readIndex < length; readIndex += wcrmye.sqfrgc(2))
			{
				byte value = data[readIndex];
				bool skip;
				if (value <= (uint)wcrmye.sqfrgc(15))
				{
					skip = value == 0 || (uint)(value - wcrmye.sqfrgc(71)) <= (uint)wcrmye.sqfrgc(2);
				}
				else
				{
					skip = (uint)(value - wcrmye.sqfrgc(54)) <= (uint)wcrmye.sqfrgc(2) || value == wcrmye.sqfrgc(75);
				}
				if (skip)
				{
					continue;
				}
				// Kept bytes are packed toward the front of the caller's array, overwriting it.
				// The copy is skipped while the two indexes still match.
				if (readIndex != writeIndex)
				{
					data[writeIndex] = data[readIndex];
				}
				writeIndex += wcrmye.sqfrgc(2);
			}
			// When no byte was skipped, the same array is returned rather than a copy.
			if (writeIndex >= length)
			{
				return data;
			}
			// Otherwise the kept prefix goes into a new array of exact length. The caller's array
			// keeps its compacted front and stale tail.
			byte[] original = data;
			data = new byte[writeIndex];
			for (int index = wcrmye.sqfrgc(3); index < writeIndex; index += wcrmye.sqfrgc(2))
			{
				data[index] = original[index];
			}
			return data;
		}

		public byte[] Decode(byte[] data)
		{
			// Subclass overrides of Decode must accept null settings.
			return Decode(data, null);
		}

		public string DecodeToString(byte[] data)
		{
			return DecodeToString(data, null);
		}

		public virtual string DecodeToString(byte[] data, DecodeParameters parameters)
		{
			byte[] decoded;
			decoded = Decode(data, parameters);
			// The text covers every byte of the decoded result.
			return wcrmdg.yefwwu.GetString(decoded, wcrmye.sqfrgc(3), decoded.Length);
		}

		public virtual byte[] Encode(string text)
		{
			byte[] bytes = wcrmdg.yefwwu.GetBytes(text);
			return Encode(bytes);
		}
	}
}
