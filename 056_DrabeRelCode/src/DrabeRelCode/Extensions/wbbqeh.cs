/*
 * Decompresses a bit-packed sequence of blocks into an output stream. ivdtrz pulls chunks from an
 * exebeh until it yields nothing. exebeh reads each block header through a BitReader, then either
 * copies stored bytes straight from the stream or walks binary code trees to emit literal bytes
 * and length/distance back-references. Every emitted byte is also recorded in an OutputWindow, a
 * circular history that back-references copy from. Decoding state persists between ivdtsd calls,
 * so a copy larger than the caller's buffer finishes on the next call.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.IO;
using global::System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbqeh
	{
		/// <summary>
		/// Stops at the first call that yields zero bytes, which ivdtsd returns only once the end
		/// of the stream is reached.
		/// </summary>
		public static void ivdtrz(Stream aooz, Stream aopa)
		{
			byte[] buffer = new byte[81920];
			exebeh inflater = new exebeh(aooz);
			int read;
			while ((read = inflater.ivdtsd(buffer, 0, buffer.Length)) > 0)
			{
				aopa.Write(buffer, 0, read);
			}
		}

		public sealed class exebeh
		{
			private const int FixedBlockType = 2;
			private const int DynamicBlockType = 8;
			private const int StoredBlockType = 11;
			private const int EndOfBlockSymbol = 256;
			private const int MaxLengthSymbol = 285;
			private const int StoredLengthKey = 31914;

			private BitReader reader;
			private wbbqeg tables;
			private bool isFinalBlock;
			private int storedRemaining;
			private long blockStartPosition;
			private long lastPosition;
			private bool endOfStream;
			private int pendingLength;
			private bool endOfBlock;
			/// <summary>
			/// Back-reference distances are resolved against this history, so a distance must not
			/// exceed its Size.
			/// </summary>
			private OutputWindow window = new OutputWindow(32769);
			/// <summary>
			/// A value of -1 means no block is active and makes ivdtsd read a header before
			/// decoding.
			/// </summary>
			private int blockType = -1;
			/// <summary>
			/// pendingDistance and pendingLength keep an unfinished copy alive across ivdtsd calls.
			/// </summary>
			private int pendingDistance = -1;

			public exebeh(Stream aope)
			{
				reader = new BitReader(aope);
			}

			/// <summary>
			/// Fills up to aoph bytes at aopf[aopg]. When the active block yields nothing,
			/// blockType is reset to -1 so the next header is read. It returns fewer than aoph
			/// bytes only when the stream has ended.
			/// </summary>
			public int ivdtsd(byte[] aopf, int aopg, int aoph)
			{
				if (aoph == 0 || endOfStream)
				{
					return 0;
				}
				int total = 0;
				while (total < aoph)
				{
					while (blockType < 0 && !endOfStream)
					{
						// ReadBlockHeader returns false only after the final block has been
						// consumed.
						endOfStream = !ReadBlockHeader();
					}
					if (endOfStream)
					{
						break;
					}
					int produced = InflateBlock(aopf, aopg + total, aoph - total);
					if (produced > 0)
					{
						total += produced;
					}
					else
					{
						blockType = -1;
					}
				}
				return total;
			}

			private bool ReadBlockHeader()
			{
				if (isFinalBlock)
				{
					return false;
				}
				blockStartPosition = reader.Position;
				// The header is a one-bit final flag followed by a four-bit block type.
				isFinalBlock = reader.ReadBits(1) > 0;
				blockType = reader.ReadBits(4);
				if (blockType == StoredBlockType)
				{
					reader.AlignToByte();
					// The 16-bit length is read only after byte alignment and is XORed with
					// StoredLengthKey. Setting endOfBlock keeps the stored block out of the
					// symbol-decoding path.
					storedRemaining = reader.ReadBits(16) ^ StoredLengthKey;
					tables = null;
					endOfBlock = true;
				}
				else if (blockType == FixedBlockType)
				{
					storedRemaining = 0;
					tables = wbbqec.frdjng;
					endOfBlock = false;
				}
				else if (blockType == DynamicBlockType)
				{
					wbbqee[] literalCodes;
					wbbqee[] distanceCodes;
					ReadDynamicTrees(reader, out literalCodes, out distanceCodes);
					storedRemaining = 0;
					tables = wbbqec.ivdtrk(literalCodes, distanceCodes);
					endOfBlock = false;
				}
				lastPosition = reader.Position;
				return true;
			}

			private int InflateBlock(byte[] buffer, int offset, int count)
			{
				int start = offset;
				// Copies min(count, storedRemaining) bytes per call. Once storedRemaining reaches
				// zero, the block returns 0 and ivdtsd moves to the next header.
				if (blockType == StoredBlockType)
				{
					if (storedRemaining > 0)
					{
						int chunk = Math.Min(count, storedRemaining);
						reader.ReadBytes(buffer, offset, chunk);
						window.Write(buffer, offset, chunk);
						storedRemaining -= chunk;
						count -= chunk;
						offset += chunk;
					}
				}
				else if (!endOfBlock)
				{
					// A copy cut short by the previous call's buffer must finish before any new
					// symbol is decoded.
					if (pendingLength > 0)
					{
						CopyPending(buffer, ref offset, ref count);
					}
					while (count > 0)
					{
						int symbol = DecodeSymbol(reader, tables.frdjmw);
						// Symbol 256 leaves endOfBlock true, so later calls return 0 and the block
						// ends.
						endOfBlock = symbol == EndOfBlockSymbol;
						if (endOfBlock)
						{
							break;
						}
						if (symbol < EndOfBlockSymbol)
						{
							buffer[offset++] = (byte)symbol;
							window.WriteByte((byte)symbol);
							count--;
						}
						else if (symbol <= MaxLengthSymbol)
						{
							int length = ReadLength(reader, symbol);
							int distance = ReadDistance(reader, tables.frdjmx);
							pendingDistance = distance;
							pendingLength = length;
							CopyPending(buffer, ref offset, ref count);
						}
					}
				}
				lastPosition = reader.Position;
				return offset - start;
			}

			/// <summary>
			/// history holds at most pendingDistance bytes and is repeated when the copy is longer.
			/// For example, with distance 2, length 5 and the last bytes "ab", the loop emits "ab"
			/// twice and then "a", giving "ababa".
			/// </summary>
			private void CopyPending(byte[] buffer, ref int offset, ref int count)
			{
				int length = Math.Min(pendingLength, count);
				byte[] history = window.ReadBack(pendingDistance, Math.Min(length, pendingDistance));
				count -= length;
				pendingLength -= length;
				while (length > history.Length)
				{
					Array.Copy(history, 0, buffer, offset, history.Length);
					offset += history.Length;
					length -= history.Length;
					window.Write(history, 0, history.Length);
				}
				Array.Copy(history, 0, buffer, offset, length);
				offset += length;
				window.Write(history, 0, length);
			}

			/// <summary>
			/// Skips aopo bytes by decoding into scratch. It returns false if the stream ends
			/// first.
			/// </summary>
			public bool ivdtsh(int aopo)
			{
				byte[] scratch = new byte[1024];
				int read;
				while (aopo > 0 && (read = ivdtsd(scratch, 0, Math.Min(1024, aopo))) > 0)
				{
					aopo -= read;
				}
				return aopo <= 0;
			}

			/// <summary>
			/// Decodes and discards everything up to the end of the stream.
			/// </summary>
			public void ivdtsi()
			{
				byte[] scratch = new byte[1024];
				while (ivdtsd(scratch, 0, 1024) > 0)
				{
				}
			}

			/// <summary>
			/// Starting at the root, a 1 bit follows frdjnd and a 0 bit follows frdjnc until a node
			/// with frdjmw set is reached. That node's frdjmx is the symbol.
			/// </summary>
			private static int DecodeSymbol(BitReader input, wbbqef node)
			{
				while (node != null && !node.frdjmw)
				{
					node = (input.ReadBits(1) > 0) ? node.frdjnd : node.frdjnc;
				}
				return node.frdjmx;
			}

			/// <summary>
			/// wbbqec.ivdtrn supplies the base length and the extra-bit count. The extra bits are
			/// added to the base.
			/// </summary>
			private static int ReadLength(BitReader input, int symbol)
			{
				int baseLength;
				int extraBits;
				wbbqec.ivdtrn(symbol, out baseLength, out extraBits);
				if (extraBits > 0)
				{
					return baseLength + input.ReadBits(extraBits);
				}
				return baseLength;
			}

			private static int ReadDistance(BitReader input, wbbqef tree)
			{
				int symbol = DecodeSymbol(input, tree);
				int baseDistance = wbbqec.frdjna[symbol];
				int extraBits = wbbqec.frdjnb[symbol];
				if (extraBits > 0)
				{
					return baseDistance + input.ReadBits(extraBits);
				}
				return baseDistance;
			}

			/// <summary>
			/// The header gives 257 plus 5 bits literal codes, 1 plus 5 bits distance codes, and 4
			/// plus 4 bits code-length codes. The code-length codes are read as 3 bits each into 19
			/// slots in the order given by frdjnh. One decoded length list is then split between
			/// the literal and distance tables.
			/// </summary>
			private void ReadDynamicTrees(BitReader input, out wbbqee[] literalCodes, out wbbqee[] distanceCodes)
			{
				int literalCount = input.ReadBits(5) + 257;
				int distanceCount = input.ReadBits(5) + 1;
				int codeLengthCount = input.ReadBits(4) + 4;
				int[] order = wbbqec.frdjnh;
				int[] codeLengthLengths = new int[19];
				for (int i = 0; i < codeLengthCount; i++)
				{
					codeLengthLengths[order[i]] = input.ReadBits(3);
				}
				wbbqef codeLengthTree = wbbqec.ivdtrl(wbbqec.ivdtri(codeLengthLengths));
				int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);
				literalCodes = new wbbqee[literalCount];
				for (int i = 0; i < literalCount; i++)
				{
					literalCodes[i].frdjmx = lengths[i];
				}
				wbbqec.ivdtrj(literalCodes);
				distanceCodes = new wbbqee[distanceCount];
				for (int j = 0; j < distanceCount; j++)
				{
					distanceCodes[j].frdjmx = lengths[j + literalCount];
				}
				wbbqec.ivdtrj(distanceCodes);
			}

			/// <summary>
			/// Symbols 0 to 15 are lengths. 16 repeats the previous length 3 to 6 times. 17 and 18
			/// skip 3 to 10 and 11 to 138 entries, which stay zero from array creation. For
			/// example, 17 with extra bits 2 skips 5 entries: index grows by 4 and then by 1.
			/// </summary>
			private static int[] ReadCodeLengths(BitReader input, wbbqef tree, int count)
			{
				int[] lengths = new int[count];
				int index = 0;
				while (index < count)
				{
					int symbol = DecodeSymbol(input, tree);
					if (symbol < 16)
					{
						lengths[index] = symbol;
					}
					else if (symbol == 16)
					{
						int repeat = input.ReadBits(2) + 3;
						for (int i = 0; i < repeat; i++)
						{
							lengths[index + i] = lengths[index - 1];
						}
						index += repeat - 1;
					}
					else if (symbol == 17)
					{
						int zeros = input.ReadBits(3) + 3;
						index += zeros - 1;
					}
					else if (symbol == 18)
					{
						int zeros = input.ReadBits(7) + 11;
						index += zeros - 1;
					}
					index++;
				}
				return lengths;
			}
		}

		/// <summary>
		/// Bits are taken least-significant first from a buffer filled a byte at a time. Position
		/// counts bits, not bytes.
		/// </summary>
		private sealed class BitReader
		{
			private uint bitBuffer;
			private int bitsConsumed;
			private int bitsBuffered;
			private Stream stream;
			internal long Position;

			internal BitReader(Stream source)
			{
				stream = source;
			}

			internal int ReadBits(int count)
			{
				Position += count;
				int missing = count - (bitsBuffered - bitsConsumed);
				while (missing > 0)
				{
					// When ReadByte returns -1 at the end of input, the checked conversion throws
					// OverflowException.
					bitBuffer |= checked((uint)stream.ReadByte()) << bitsBuffered;
					bitsBuffered += 8;
					missing -= 8;
				}
				int value = (int)(bitBuffer >> bitsConsumed) & ((1 << count) - 1);
				bitsConsumed += count;
				if (bitsBuffered == bitsConsumed)
				{
					bitsBuffered = bitsConsumed = 0;
					bitBuffer = 0u;
					return value;
				}
				// Shifting out consumed whole bytes keeps the buffered bits within 32.
				if (bitsConsumed >= 8)
				{
					bitBuffer >>= bitsConsumed;
					bitsBuffered -= bitsConsumed;
					bitsConsumed = 0;
				}
				return value;
			}

			/// <summary>
			/// Any bits left in the current byte are discarded, and Position is advanced past them.
			/// </summary>
			internal void AlignToByte()
			{
				if (bitsBuffered != bitsConsumed)
				{
					Position += bitsBuffered - bitsConsumed;
				}
				bitsBuffered = bitsConsumed = 0;
				bitBuffer = 0u;
			}

			internal void ReadBytes(byte[] buffer, int offset, int count)
			{
				int read = stream.Read(buffer, offset, count);
				Position += read << 3;
			}
		}

		/// <summary>
		/// position is the next write index and wraps to 0 at Size. TotalWritten counts every byte
		/// ever written.
		/// </summary>
		private sealed class OutputWindow
		{
			private byte[] buffer;
			private int position;
			internal int Size;
			internal long TotalWritten;

			internal OutputWindow(int size)
			{
				Size = size;
				buffer = new byte[size];
			}

			internal void WriteByte(byte value)
			{
				buffer[position++] = value;
				if (position >= Size)
				{
					position = 0;
				}
				TotalWritten++;
			}

			internal void Write(byte[] data, int offset, int count)
			{
				TotalWritten += count;
				// A write of at least Size bytes keeps only its last Size bytes.
				if (count >= Size)
				{
					Array.Copy(data, offset + count - Size, buffer, 0, Size);
					position = 0;
					return;
				}
				if (position + count > Size)
				{
					int firstPart = Size - position;
					int secondPart = position + count - Size;
					Array.Copy(data, offset, buffer, position, firstPart);
					Array.Copy(data, offset + firstPart, buffer, 0, secondPart);
					position = secondPart;
					return;
				}
				Array.Copy(data, offset, buffer, position, count);
				position += count;
				if (position == Size)
				{
					position = 0;
				}
			}

			/// <summary>
			/// Returns count bytes starting distance bytes behind position, wrapping to the end of
			/// the buffer. For example, with position 3 and distance 5, wrapped is 2, so two bytes
			/// come from the end of the buffer and the rest from index 0.
			/// </summary>
			internal byte[] ReadBack(int distance, int count)
			{
				byte[] result = new byte[count];
				if (position < distance)
				{
					int wrapped = distance - position;
					if (wrapped < count)
					{
						Array.Copy(buffer, Size - wrapped, result, 0, wrapped);
						Array.Copy(buffer, 0, result, wrapped, count - wrapped);
					}
					else
					{
						Array.Copy(buffer, Size - wrapped, result, 0, count);
					}
					return result;
				}
				Array.Copy(buffer, position - distance, result, 0, count);
				return result;
			}
		}
	}
}
