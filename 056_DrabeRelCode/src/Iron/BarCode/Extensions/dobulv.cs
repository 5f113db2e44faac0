/*
 * Decompresses a stream laid out in a deflate-like block format into another stream. The static
 * method at the top wraps the source in the nested reader class and copies whatever that reader's
 * read method yields, 4096 bytes at a time, to the destination. The reader pulls bits LSB-first
 * through a private bit reader and parses block headers. It decodes Huffman symbols by walking
 * trees built by another class, and expands literals and back-references through a circular
 * window. State such as the current block and a pending copy length and distance is kept between
 * read calls, so a stored block or a back-reference can be split across calls.
 */
using System;
using System.IO;

namespace Iron.BarCode.Extensions
{
	internal sealed class dobulv
	{
		/// <summary>
		/// Inflates the source stream into the destination stream.
		/// </summary>
		/// <param name="source">Source Stream</param>
		/// <param name="destination">Destination Stream</param>
		public static void cqlxbx( Stream source, Stream destination)
		{
			// Read using a fix buffer
			byte[] fixedBuffer = new byte[ 4096 ];
			// The loop ends on the first read that returns 0, which cqlxby does only once the end
			// of the stream has been reached.
			hokwgh readStream = new hokwgh( source );
			// Look how many bytes it reads from readStream
			for( int n = readStream.cqlxby( fixedBuffer, 0, fixedBuffer.Length )
				; n > 0
				; n = readStream.cqlxby( fixedBuffer, 0, fixedBuffer.Length ) )
			{
				destination.Write( fixedBuffer, 0, n );
			}
		}
		/// <summary>
		/// Special stream for reading a deflated stream in a different way
		/// </summary>
		public sealed class hokwgh
		{
			private BitReader bitReader;
			/// <summary>
			/// Circular history of 0x8001 output bytes; back-reference distances are checked
			/// against its size.
			/// </summary>
			private SlidingWindow window = new SlidingWindow( 0x8001 );
			/// <summary>
			/// -1 means no block is active; cqlxby reads a new header whenever it sees a negative
			/// value.
			/// </summary>
			private int blockType = -1;
			/// <summary>
			/// Together with copyLength, this holds a pending back-reference: when the caller's
			/// buffer fills mid-copy, the next InflateBlock call resumes it with CopyPending before
			/// decoding more symbols.
			/// </summary>
			private int copyDistance = -1;
			// Huffman tables of the current block
			private dobulu currentBlock;
			private bool isLastBlock;
			private int storedBytesLeft;
			private long blockStartBit;
			private long blockEndBit;
			private bool endOfStream = false;
			private int copyLength = 0;
			/// <summary>
			/// Set when end-of-block symbol 256 is decoded; it is also set at header time for
			/// stored blocks, which use a separate branch.
			/// </summary>
			private bool blockFinished = false;
			public hokwgh( Stream source)
			{
				bitReader = new BitReader( source );
			}

			public int cqlxby( byte[] buffer, int offset, int count )
			{
				if( count == 0 || endOfStream )
				{
					return 0;
				}
				int total = 0;
				// Keeps going across block boundaries until the buffer is full. A zero result from
				// InflateBlock marks the block as done so the next pass reads a new header, and
				// the loop stops once the last block's data is used up.
				while( total < count )
				{
					while( blockType < 0 && !endOfStream )
					{
						// read the next block header when no block is active
						endOfStream = !ReadBlockHeader();
					}
					if( endOfStream )
					{
						break;
					}
					int read = InflateBlock( buffer, offset + total, count - total );
					if( read > 0 )
					{
						total += read;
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
				if( isLastBlock )
				{	
					return false;
				}
				blockStartBit = bitReader.bitsRead;
				// The header is one last-block flag bit, then a 4-bit block type.
				isLastBlock = bitReader.ReadBits( 1 ) > 0;
				blockType = bitReader.ReadBits( 4 );
				if (blockType == 11)
				{
					// Type 11 holds raw bytes: leftover bits are dropped to reach a byte boundary,
					// then a 16-bit value XORed with a constant gives the number of stored bytes.
					bitReader.AlignToByte();
					storedBytesLeft = bitReader.ReadBits( 16 ) ^ 32062;
					currentBlock = null;
					blockFinished = true;
				}
				else if (blockType == 2)
				{
					// Type 2 uses the prebuilt tables in dobulq.mlupic; type 8 reads its own
					// tables from the stream.
					currentBlock = dobulq.mlupic;
					storedBytesLeft = 0;
					blockFinished = false;
				}
				else if (blockType == 8)
				{
					ReadDynamicTables(bitReader, out var litTable, out var distTable);
					storedBytesLeft = 0;
					currentBlock = dobulq.cqlxbi(litTable, distTable);
					blockFinished = false;
				}
				else
				{
					throw new InvalidDataException( "Unknown block type." );
				}
				blockEndBit = bitReader.bitsRead;
				return true;
			}

			/// <summary> Reads the deflated stream. The return value is zero when
			/// the current block has been read.
			/// </summary>
			/// <param name="buffer">Destination buffer</param>
			/// <param name="offset">Offset</param>
			/// <param name="count">Count</param>
			/// <returns> The number of bytes read (0 for end)
			/// </returns>
			private int InflateBlock( byte[] buffer, int offset, int count )
			{
				int start = offset;
				int chunk;
				int symbol;
				int length;
				if (blockType == 11)
				{
					// Raw bytes go straight from the stream to the caller and are also added to
					// the window so later back-references can reach them.
					if (storedBytesLeft > 0)
					{
						chunk = Math.Min( count, storedBytesLeft );
						bitReader.ReadBytes( buffer, offset, chunk );
						window.Write( buffer, offset, chunk );
						storedBytesLeft -= chunk;
						count -= chunk;
						offset += chunk;
					}
				}
				else if( !blockFinished )
				{
					// Finish a copy left over from the previous call before decoding new symbols.
					if (copyLength > 0)
					{
						CopyPending( buffer, ref offset, ref count );
					}
					while (count > 0)
					{
						symbol = DecodeSymbol( bitReader, currentBlock.mluphr );
						// Symbol 256 ends the block; this call still returns any bytes produced
						// before it, and the next call returns 0.
						blockFinished = (symbol == 256);
						if( blockFinished )
						{
							break;
						}
						if (symbol < 256)
						{
							buffer[ offset++ ] = ( byte )symbol;
							window.WriteByte( ( byte )symbol );
							count--;
							continue;
						}
						// Symbols 257 to 285 start a back-reference: a length from the symbol plus
						// extra bits, then a distance from the distance tree.
						if (symbol <= 285)
						{
							length = DecodeLength( bitReader, symbol );
							copyDistance = DecodeDistance( bitReader, currentBlock.mluphu );
							if( copyDistance <= 0 || copyDistance > window.size )
							{
								throw new InvalidDataException( "Invalid back-reference distance." );
							}
							copyLength = length;
							CopyPending( buffer, ref offset, ref count );
						}
					}
				}
				blockEndBit = bitReader.bitsRead;
				return offset - start;
			}
			private void CopyPending( byte[] buffer, ref int offset, ref int count )
			{
				// Only as many bytes as fit in the buffer are copied now; the rest stays in
				// copyLength. The match is at most distance bytes, so a shorter distance repeats
				// it: distance 1, length 5 gives a 1-byte match copied four times in the loop and
				// once after it.
				int remaining = Math.Min( copyLength, count );
				byte[] match = window.GetMatch( copyDistance, Math.Min( remaining, copyDistance ) );
				count -= remaining;
				copyLength -= remaining;
				for( ; remaining > match.Length; remaining -= match.Length )
				{
					Array.Copy( match
						, 0
						, buffer
						, offset
						, match.Length );
					offset += match.Length;
					// Each chunk also goes into the window, leaving it as a byte-by-byte copy
					// would.
					window.Write( match, 0, match.Length );
				}
				Array.Copy( match
					, 0
					, buffer
					, offset
					, remaining );
				offset += remaining;
				window.Write( match, 0, remaining );
			}
			/// <summary> Skips bytes in the output by decompressing them instead
			/// of just skipping them over, using a small scratch buffer.
			/// </summary>
			/// <param name="count">Count
			/// </param>
			/// <returns> True if all requested bytes were skipped, false if the
			/// end of the stream was reached first
			/// </returns>
			public bool cqlxcc( int count )
			{
				byte[] scratch = new byte[ 1024 ];
				int read;
				// Decodes into a 1024-byte scratch buffer and discards it, stopping early when
				// cqlxby returns 0 at end of stream.
				while( count > 0 && ( read = cqlxby( scratch, 0, Math.Min( 1024, count ) ) ) > 0 )
				{
					count -= read;
				}
				return count <= 0;
			}

			public void cqlxcd()
			{
				byte[] scratch = new byte[ 1024 ];
				// Decodes and discards everything up to the end of the stream.
				do
				{
				} while( cqlxby( scratch, 0, 1024 ) > 0 );
			}
			private static int DecodeSymbol( BitReader reader, dobult node )
			{
				// Walks the tree one bit at a time, 0 to mluphz and 1 to mluphs, until a node
				// whose mluphr is true; reaching null means the bits match no code.
				while( node != null && !node.mluphr )
				{
					node = ( ( reader.ReadBits( 1 ) <= 0 ) ? node.mluphz : node.mluphs );
				}
				if( node == null )
				{
					throw new InvalidDataException( "Invalid Huffman code." );
				}
				return node.mluphu;
			}
			private static int DecodeLength( BitReader reader, int symbol )
			{
				// dobulq.cqlxbl maps the length symbol to a base length and a count of extra bits
				// read from the stream.
				dobulq.cqlxbl( symbol, out var baseLength, out var extraBits );
				if( extraBits > 0 )
				{
					return baseLength + reader.ReadBits( extraBits );
				}
				return baseLength;
			}
			private static int DecodeDistance( BitReader reader, dobult tree )
			{
				int symbol = DecodeSymbol( reader, tree );
				// Rejects symbols beyond either table before indexing them.
				if( symbol < 0 || symbol >= dobulq.mlupig.Length || symbol >= dobulq.mlupih.Length )
				{
					throw new InvalidDataException( "Invalid distance code." );
				}
				int baseDistance = dobulq.mlupig[ symbol ];
				int extraBits = dobulq.mlupih[ symbol ];
				if( extraBits > 0 )
				{
					int extra = reader.ReadBits( extraBits );
					return baseDistance + extra;
				}
				return baseDistance;
			}

			private void ReadDynamicTables( 
				BitReader reader
				, out dobuls[] literalCodes
				, out dobuls[] distanceCodes )
			{
				int codeLengthCount = default(int);
				int[] codeLengthLengths = default( int[] );
				int[] codeLengthOrder = default(int[]);
				int[] lengths = default(int[]);
				int k = default(int);
				// Counts: 5 bits plus 257 literal/length codes, 5 bits plus 1 distance codes, and
				// 4 bits plus 4 code-length codes, so 4 to 19.
				int literalCount = reader.ReadBits( 5 ) + 257;
				int distanceCount = reader.ReadBits( 5 ) + 1;
				codeLengthCount = reader.ReadBits( 4 ) + 4;
				codeLengthOrder = dobulq.mlupid;
				codeLengthLengths = new int[ 19 ];
				// Code-length code lengths are 3 bits each and arrive in the order given by
				// dobulq.mlupid; slots not sent stay 0.
				for( int n = 0; n < codeLengthCount; n++ )
				{
					int index = codeLengthOrder[ n ];
					codeLengthLengths[ index ] = reader.ReadBits( 3 );
				}
				dobult codeLengthTree = dobulq.cqlxbj( dobulq.cqlxbg( codeLengthLengths ) );
				int totalCount = literalCount + distanceCount;
				// Literal and distance lengths are read as one sequence, so a repeat may run from
				// one part into the other, then split at literalCount.
				lengths = ReadCodeLengths( reader, codeLengthTree, totalCount );
				literalCodes = new dobuls[ literalCount ];
				for( int l = 0; l < literalCount; l++ )
				{
					literalCodes[ l ].mluphu = lengths[ l ];
				}
				dobulq.cqlxbh( literalCodes );
				distanceCodes = new dobuls[ distanceCount ];
				for( k = 0; k < distanceCount; k++ )
				{
					distanceCodes[ k ].mluphu = lengths[ k + literalCount ];
				}
				dobulq.cqlxbh( distanceCodes );
			}
			private static int[] ReadCodeLengths( 
				BitReader reader
				, dobult tree
				, int count )
			{
				int symbol = default(int);
				int index = 0;
				int zeroRun = default(int);
				int[] lengths = new int[ count ];
				int repeat = default(int);
				// Each run branch advances index by the run length minus one, and the shared
				// index++ below adds the last one.
				while( index < count )
				{
					symbol = DecodeSymbol( reader, tree );
					if( symbol < 16 )
					{
						lengths[ index ] = symbol;
					}
					else if( symbol == 16 )
					{
						// 16 repeats the previous length 3 to 6 times, so it needs an earlier
						// entry and room for the whole run.
						repeat = reader.ReadBits( 2 ) + 3;
						if( index == 0 || index + repeat > count )
						{
							throw new InvalidDataException( "Invalid code length repeat." );
						}
						for( int i = 0; i < repeat; i++ )
						{
							lengths[ index + i ] = lengths[ index - 1 ];
						}
						index += repeat - 1;
					}
					else if( symbol == 17 )
					{
						// 17 and 18 skip runs of 3 to 10 and 11 to 138 entries, which keep their
						// initial 0.
						repeat = reader.ReadBits( 3 ) + 3;
						index += repeat - 1;
					}
					else if( symbol == 18 )
					{
						zeroRun = reader.ReadBits( 7 ) + 11;
						index += zeroRun - 1;
					}
					index++;
				}
				return lengths;
			}
		}
		private sealed class BitReader
		{
			/// <summary>
			/// Bits consumed so far, including bits dropped by AlignToByte and bytes taken by
			/// ReadBytes.
			/// </summary>
			internal long bitsRead;
			private uint bitBuffer;
			private int bitOffset;
			private int bitsAvailable;
			// Input stream.
			private Stream stream;
			internal BitReader( Stream source )
			{
				stream = source;
			}
			/// <summary>
			/// Retrieves the next n bits.
			/// </summary>
			/// <param name="count">Numbers of bits to retrieve.</param>
			/// <returns>value of the bits just read</returns>
			internal int ReadBits( int count )
			{
				bitsRead += count;
				// Bytes are added above the bits already buffered until count bits exist past
				// bitOffset. Example: from empty, ReadBits(3) loads one byte and leaves bitOffset
				// 3; ReadBits(16) then loads two more bytes (24 bits), returns bits 3 to 18, and
				// shifts out 19 bits, leaving 5 pending.
				for( int missing = count - (bitsAvailable - bitOffset); missing > 0; missing -= 8 )
				{
					// At end of input ReadByte returns -1, and the checked conversion to uint
					// throws OverflowException.
					bitBuffer |= 
						checked((uint)stream.ReadByte()) << bitsAvailable;
					bitsAvailable += 8;
				}
				int result = 
					(int)((bitBuffer >> bitOffset) & (uint)((1 << count) - 1));
				bitOffset += count;
				if( bitsAvailable == bitOffset )
				{
					// we have no bits pending
					bitsAvailable = bitOffset = 0;
					bitBuffer = 0U;
					return result;
				}
				// Shifting out consumed bits keeps bitOffset below 8, leaving room in the 32-bit
				// buffer for further bytes.
				if( bitOffset >= 8 )
				{
					bitBuffer >>= bitOffset;
					bitsAvailable -= bitOffset;
					bitOffset = 0;
				}
				return result;
			}
			/// <summary>
			/// Discards the pending bits and empties the bit buffer
			/// </summary>
			internal void AlignToByte()
			{
				// Discarded pending bits are still counted as read.
				if( bitsAvailable != bitOffset )
				{
					bitsRead += bitsAvailable - bitOffset;
				}
				bitsAvailable = bitOffset = 0;
				bitBuffer = 0U;
			}
			internal void ReadBytes( byte[] buffer, int offset, int count )
			{
				// Reads the stream directly, so it relies on the bit buffer having been emptied by
				// AlignToByte first.
				int read = stream.Read( buffer, offset, count );
				bitsRead += ( long )( read << 3 );
			}
		}
		/// <summary>
		/// Ring buffer of recent output; position is the next write index and wraps to 0 at size.
		/// </summary>
		private sealed class SlidingWindow
		{
			private byte[] buffer;
			private int position;
			internal int size;
			internal long totalWritten;
			internal SlidingWindow( int windowSize )
			{
				size = windowSize;
				buffer = new byte[ windowSize ];
			}
			/// <summary>
			/// Write a byte into this sliding window.
			/// </summary>
			/// <param name="value">Byte to write in the sliding window</param>
			internal void WriteByte( byte value )
			{
				buffer[ position++ ] = value;
				if( position >= size ) position = 0;
				totalWritten += 1L;
			}
			/// <summary>
			/// Copy from input manipulator to internal window.
			/// </summary>
			/// <param name="source">Source</param>
			/// <param name="offset">Offset</param>
			/// <param name="count">Count</param>
			internal void Write( byte[] source, int offset, int count )
			{
				int firstPart = default(int);
				int secondPart = default(int);
				totalWritten += count;
				if( count >= size )
				{
					Array.Copy( source
						, offset
						, buffer
						, 0
						, size );
					position = 0;
				}
				else if( position + count > size )
				{
					// A wrapping write: with size 10, position 8 and count 5, two bytes go to the
					// end, three go to the start, and position becomes 3.
					firstPart = size - position;
					secondPart = position + count - size;
					Array.Copy( source, offset, buffer, position, firstPart );
					Array.Copy( source, offset + firstPart, buffer, 0, secondPart );
					position = secondPart;
				}
				else
				{
					Array.Copy( source, offset, buffer, position, count );
					position += count;
					if( position == size )
					{
						position = 0;
					}
				}
			}
			/// <summary>
			/// Gets the bytes that start the given distance back in the window.
			/// </summary>
			/// <param name="distance">Distance to copy</param>
			/// <param name="length">How many bytes?</param>
			/// <returns>Match bytes</returns>
			internal byte[] GetMatch( int distance, int length )
			{
				byte[] match = new byte[ length ];
				int tail;
				// The match starts distance bytes before position and wraps to the end of the
				// buffer if that falls before index 0. Example: size 10, position 2, distance 5,
				// length 4 gives tail 3, so bytes 7 to 9 and then byte 0.
				if( position >= distance )
				{
					Array.Copy( buffer
						, position - distance
						, match
						, 0
						, length );
				}
				else
				{
					tail = distance - position;
					if( tail >= length )
					{
						Array.Copy( buffer
							, ( size - tail )
							, match
							, 0
							, length );
					}
					else
					{
						Array.Copy( buffer
							, ( size - tail )
							, match
							, 0
							, tail );
						Array.Copy( buffer
							, 0
							, match
							, tail
							, length - tail );
					}
				}
				return match;
			}
		}
	}
}
