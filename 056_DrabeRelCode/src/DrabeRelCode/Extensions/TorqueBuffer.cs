using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Предоставляет контейнер, целиком загружающий стрим в байтовый массив для быстрого чтения данных.
    /// </summary>
    internal sealed class TorqueBuffer
    {
        private int offset;
        private readonly byte[] buffer; // copy of "buffer"
        private readonly int length; // copy of "stream.length"
        private readonly Stream stream;

        /// <summary>
        /// Инициализирует аргументы.
        /// </summary>
        /// <param name="torquedStream">Стрим.</param>
        /// <exception cref="ArgumentException">Стрим слишком велик.</exception>
        internal TorqueBuffer(Stream torquedStream)
        {
            stream = torquedStream;
            stream.Position = 0;
            if (stream.Length > 2147483591)
                throw new ArgumentException($"{stream.Length} is too large of a file.", "Stream");
            length = (int)stream.Length;
            buffer = new byte[length];
            stream.Read(buffer, 0, length);
        }

        private static void CopyStream(Stream source, Stream destination)
        {
            byte[] x = new byte[0x10000];
            int j;
            while ((j = source.Read(x, 0, x.Length)) > 0)
            {
                destination.Write(x, 0, j);
            }
        }

        internal byte GetByte(int index)
        {
            // Читает байт из массива, хранящегося в RAM; за пределами данных возвращает 0.
            return (offset + index < length) ? buffer[offset + index] : (byte)0;
        }

        internal uint GetUInt32(int index, bool bigEndian)
        {
            // Извлекает uint из Массива.
            return bigEndian ? (uint)((GetUInt16(index, true) * 0x10000) + GetUInt16(index + 2, true)) : (uint)(GetUInt16(index, false) + (GetUInt16(index + 2, false) * 0x10000));
        }

        internal ushort GetUInt16(int index, bool bigEndian)
        {
            return (ushort)(bigEndian ? GetByte(index) * 0x100 + GetByte(index + 1) : GetByte(index) + GetByte(index + 1) * 0x100);
        }

        internal int Offset { get => offset; set => offset = value; }

        public void ResetOffset()
        {
            Offset = 0;
        }

        /// <summary>
        /// Возвращает байтовый массив, соответстсвующий всему стриму.
        /// </summary>
        public byte[] Buffer => buffer;

        /// <summary>
        /// Возвращает длину стрима.
        /// </summary>
        public int Length => length;

        /// <summary>
        /// Возвращает текущий стрим.
        /// </summary>
        public Stream BaseStream => stream;
    }
}
