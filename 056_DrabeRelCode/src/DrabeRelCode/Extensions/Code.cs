/*
 * Packs and unpacks bits in byte arrays using shifts and masks, and keeps two lookup tables of
 * objects. BitmapRowWriter collects single bits per row into one buffer, starting at an offset
 * that BeginRow sets; BitReader walks a byte array from a start offset, seeking to a bit index and
 * peeking the current byte; BitWriter collects runs of bits and writes each full byte into a
 * caller's array. NamedObjectCache maps items to wbbpvm values by a lower-cased name key that it
 * stores back on the item, and ObjectRegistry keys wbbpvy values by an ID's ToString and holds
 * numbered slots. Every shift width, mask and start value comes from wbbqdx.ivdtqr.
 */
namespace DrabeRelCode.Extensions {


    internal sealed class BitmapRowWriter
    {
        private int _bitIndex;
        private int _currentByte;
        private readonly byte[] _buffer;
        private readonly int _width;
        private readonly int _height;
        private int _byteOffset;

        /// <summary>
        /// The row stride is (width + a) / b with constants from wbbqdx.ivdtqr, times height for
        /// the whole buffer; BeginRow uses the same stride formula, so the two must change
        /// together. The closing BeginRow call lets bits be written without calling BeginRow first.
        /// </summary>
        public BitmapRowWriter(int width, int height)
        {
            this._width = width;
            _height = height;
            int size = (width + wbbqdx.ivdtqr(50)) / wbbqdx.ivdtqr(4) * height;
            _buffer = new byte[size];
            BeginRow(wbbqdx.ivdtqr(3));
        }

        public void WriteBit(bool value)
        {
            // Bits past the row width are dropped silently, so feeding a row too many bits does no
            // harm.
            if (_bitIndex >= _width)
            {
                return;
            }

            if (value)
            {
                _currentByte = (_currentByte << wbbqdx.ivdtqr(2)) + wbbqdx.ivdtqr(2);
            }
            else
            {
                _currentByte = _currentByte << wbbqdx.ivdtqr(2);
            }

            _bitIndex += wbbqdx.ivdtqr(2);
            // A zero masked bit index means the current byte is full, so it is stored and the next
            // byte starts empty.
            if ((_bitIndex & wbbqdx.ivdtqr(50)) == 0)
            {
                _buffer[_byteOffset] = (byte)_currentByte;
                _currentByte = wbbqdx.ivdtqr(3);
                _byteOffset += wbbqdx.ivdtqr(2);
                return;
            }

            // The last, partial byte of a row does not trigger the check above, so it is shifted
            // by the count of unused positions and stored here.
            if (_bitIndex == _width)
            {
                _currentByte = _currentByte << ((wbbqdx.ivdtqr(4) - (_bitIndex & wbbqdx.ivdtqr(50))) & wbbqdx.ivdtqr(100));
                _buffer[_byteOffset] = (byte)_currentByte;
            }
        }

        public void WritePixel(int value)
        {
            // A pixel value below the threshold sets the bit and any other value clears it.
            WriteBit(value < wbbqdx.ivdtqr(55));
        }

        public void BeginRow(int row)
        {
            _bitIndex = wbbqdx.ivdtqr(3);
            _currentByte = wbbqdx.ivdtqr(3);
            // The offset is the stride times (height minus a constant minus row), so rows fill the
            // buffer from its end backwards; a row outside the buffer's range gives an
            // out-of-range offset, and the next store throws IndexOutOfRangeException.
            _byteOffset = (_width + wbbqdx.ivdtqr(50)) / wbbqdx.ivdtqr(4) * (_height - wbbqdx.ivdtqr(2) - row);
        }

        /// <summary>
        /// Returns the internal array itself, so later writes show up in what callers hold.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return _buffer;
            }
        }
    }
}
namespace DrabeRelCode.Extensions {

    internal sealed class BitReader
    {
        private uint _bitsLeft;

        private readonly uint _limit;

        private byte _currentByte;

        private readonly uint _startOffset;

        private uint _position;

        private readonly byte[] _data;

        /// <summary>
        /// Reads data[offset] at once, so offset must lie inside data or construction throws.
        /// </summary>
        internal BitReader(byte[] data, uint offset, uint limit)
        {
            _data = data;
            _position = offset;
            _startOffset = offset;
            _limit = limit;
            _currentByte = data[(int)_position];
            _bitsLeft = (uint)wbbqdx.ivdtqr(4);
        }

        internal bool ReadBitAt(uint bitIndex)
        {
            // Indexes at or beyond _limit return a constant result without reading data.
            if (bitIndex < _limit)
            {
                Seek(bitIndex);
                uint bitsLeft;
                // Seeks first, then tests the masked high bits of the peeked byte, where the
                // requested bit now sits.
                return (PeekBits(out bitsLeft) & wbbqdx.ivdtqr(55)) > wbbqdx.ivdtqr(3);
            }

            return wbbqdx.ivdtqr(3) != 0;
        }

        internal void NextByte()
        {
            // Loads the next byte straight away, so calling this on the last byte of data throws.
            _position = _position + (uint)wbbqdx.ivdtqr(2);
            _currentByte = _data[(int)_position];
            _bitsLeft = (uint)wbbqdx.ivdtqr(4);
        }

        internal byte PeekBits(out uint bitsLeft)
        {
            // An untouched byte is returned as it is; otherwise it is shifted left past the
            // consumed bits so the next unread bit is at the top.
            if ((int)_bitsLeft == wbbqdx.ivdtqr(4))
            {
                bitsLeft = (uint)wbbqdx.ivdtqr(4);
                return _currentByte;
            }

            bitsLeft = _bitsLeft;
            return (byte)(_currentByte << (wbbqdx.ivdtqr(4) - (int)_bitsLeft & wbbqdx.ivdtqr(100)));
        }

        internal void Seek(uint bitIndex)
        {
            // The byte position is relative to _startOffset and comes from the high part of
            // bitIndex; the low part sets how many bits remain in that byte.
            _position = _startOffset + (bitIndex >> wbbqdx.ivdtqr(20));
            _currentByte = _data[(int)_position];
            _bitsLeft = (uint)wbbqdx.ivdtqr(4) - (bitIndex & (uint)wbbqdx.ivdtqr(50));
        }

        internal void Skip(uint count)
        {
            // Reaching exactly the end of the byte moves to the next one; count must not exceed
            // _bitsLeft, since the unsigned subtraction would wrap.
            if (count == _bitsLeft)
            {
                NextByte();
            }
            else
            {
                _bitsLeft -= count;
            }
        }
    }
}
namespace DrabeRelCode.Extensions {


    internal sealed class BitWriter
    {
        private static readonly uint[] s_masks;

        private uint _bitCount;

        private uint _accumulator;

        private int _byteIndex;

        private readonly byte[] _output;

        /// <summary>
        /// Keeps the caller's array and writes into it, so it must be large enough for every byte
        /// produced.
        /// </summary>
        internal BitWriter(ref byte[] output)
        {
            _output = output;
        }

        /// <summary>
        /// Pads any partial byte, then returns the number of bytes written.
        /// </summary>
        internal int Finish()
        {
            PadToByte();
            return _byteIndex;
        }

        internal void PadToByte()
        {
            if (_bitCount > (uint)wbbqdx.ivdtqr(3))
            {
                // Fills the rest of the partial byte with a constant value so it gets stored.
                uint padding = (uint)wbbqdx.ivdtqr(4) - _bitCount;
                WriteBits((uint)wbbqdx.ivdtqr(3), padding);
            }
        }

        internal void WriteBits(uint value, uint count)
        {
            // When the value does not fit, its high bits are written first into the space left,
            // which stores a byte; the loop then continues with the remaining low bits.
            while (count + _bitCount > (uint)wbbqdx.ivdtqr(4))
            {
                uint available = (uint)wbbqdx.ivdtqr(4) - _bitCount;
                uint remaining = count - available;
                WriteBits(value >> ((int)remaining & wbbqdx.ivdtqr(100)), available);
                count = remaining;
            }

            // s_masks[count] keeps only the low count bits of value, so stray high bits never
            // enter the accumulator.
            _accumulator = (_accumulator << ((int)count & wbbqdx.ivdtqr(100))) + (value & s_masks[(int)count]);
            _bitCount += count;
            if ((int)_bitCount != wbbqdx.ivdtqr(4))
            {
                return;
            }

            _output[_byteIndex] = (byte)_accumulator;
            _bitCount = (uint)wbbqdx.ivdtqr(3);
            _byteIndex += wbbqdx.ivdtqr(2);
        }

        [System.Obsolete]
        internal void WriteDefaultCode()
        {
            WriteCode(wbbpvm.rlllfw, (uint)wbbqdx.ivdtqr(31));
        }

        /// <summary>
        /// codes is a flat table: an entry's code sits at index times a constant stride and its
        /// length in the slot after it.
        /// </summary>
        internal void WriteCode(uint[] codes, uint index)
        {
            uint code = codes[(int)index * wbbqdx.ivdtqr(9)];
            uint length = codes[(int)index * wbbqdx.ivdtqr(9) + wbbqdx.ivdtqr(2)];
            WriteBits(code, length);
        }
    }

}
namespace DrabeRelCode.Extensions {


    internal sealed class NamedObjectCache : wbbpwb
    {
        private readonly System.Collections.Generic.Dictionary<NameKey, wbbpvm> _entries = new System.Collections.Generic.Dictionary<NameKey, wbbpvm>();

        public NamedObjectCache(wbbpqk owner)
          : base(owner)
        {
        }

        public wbbpvm GetOrCreate(wbbqbm item)
        {
            // The key is cached on the item, so later calls skip building it again.
            NameKey key = item.iykjlm;
            if (key == null)
            {
                key = new NameKey(item);
                item.iykjlm = key;
            }

            wbbpvm value;
            // Keys compare by lower-cased name, so items whose names differ only in case share one
            // value.
            if (!_entries.TryGetValue(key, out value))
            {
                value = new wbbpvm(fqdtoz, item);
                _entries[key] = value;
            }

            return value;
        }

        public class NameKey
        {
            private string _name;

            public NameKey(wbbqbm item)
            {
                // An item with no name gets one formatted from a new GUID, written back to it, so
                // each unnamed item gets its own entry.
                if (item.iykjll == null)
                {
                    item.iykjll = string.Format(wbbqea.ivdtrb("", 60721), (object)System.Guid.NewGuid());
                }

                _name = item.iykjll.ToLowerInvariant();
            }

            public override bool Equals(object obj)
            {
                NameKey other = obj as NameKey;
                if (other == null)
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }

                return _name == other._name;
            }

            public override int GetHashCode()
            {
                return _name.GetHashCode();
            }

            public string Name
            {
                get
                {
                    return _name;
                }

                // Setting the name changes the hash code, so it must not be set while the key is
                // stored in a dictionary.
                set
                {
                    _name = value;
                }
            }
        }
    }
}
namespace DrabeRelCode.Extensions {

    internal sealed class ObjectRegistry
    {
        private readonly wbbpqk.iyjiij _parentInfo;

        private readonly wbbpqk _owner;

        private readonly wbbpvj[] _slots;

        private readonly System.Collections.Generic.Dictionary<string, wbbpvy> _entries = new System.Collections.Generic.Dictionary<string, wbbpvy>();

        /// <summary>
        /// Both arguments are required; the slot count and parent info are taken from source once.
        /// </summary>
        public ObjectRegistry(wbbpqk owner, wbbpqk source)
        {
            if (owner == null)
            {
                throw new System.ArgumentNullException(wbbqea.ivdtrb("", 63150));
            }

            if (source == null)
            {
                throw new System.ArgumentNullException(wbbqea.ivdtrb("", 62061));
            }

            _owner = owner;
            _slots = new wbbpvj[source.ejcvvp];
            _parentInfo = source.ejcvuz;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown ID, so check Contains first; IDs with equal
        /// ToString results share an entry.
        /// </summary>
        public wbbpvy this[wbbprc externalID] => _entries[externalID.ToString()];

        public void Add(wbbprc externalID, wbbpvy value)
        {
            _entries[externalID.ToString()] = value;
        }

        public bool Contains(wbbprc externalID)
        {
            return _entries.ContainsKey(externalID.ToString());
        }

        public wbbpvj GetSlot(int number)
        {
            // Slot numbers are shifted by a constant, so the lowest valid number maps to index
            // zero.
            return _slots[number - wbbqdx.ivdtqr(2)];
        }

        public void SetSlot(int number, wbbpvj value)
        {
            _slots[number - wbbqdx.ivdtqr(2)] = value;
        }

        public wbbpqk Parent
        {
            get
            {
                // Parent is null unless ncnppc is set on the parent info.
                if (_parentInfo.ncnppc)
                {
                    return _parentInfo.ncnppd;
                }

                return null;
            }
        }

        public wbbpqk Owner => _owner;
    }

}
