using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Media;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Holds the processing events and raises them for their subscribers.
    /// </summary>
    internal sealed class ProcessingEvents
    {
        public event kytdfi Notice;

        public event kytdfj Update;

        public event kytdfj SecondaryUpdate;

        public event kytdfi SecondaryNotice;

        public void RaiseNotice(object sender, kytdfm args)
        {
            if (Notice != null)
            {
                Notice(sender, args);
            }
        }

        public void RaiseUpdate(object sender, kytdfo args)
        {
            if (Update != null)
            {
                Update(sender, args);
            }
        }

        public void RaiseSecondaryUpdate(object sender, kytdfo args)
        {
            if (SecondaryUpdate != null)
            {
                SecondaryUpdate(sender, args);
            }
        }

        public void RaiseSecondaryNotice(object sender, kytdfm args)
        {
            if (SecondaryNotice != null)
            {
                SecondaryNotice(sender, args);
            }
        }
    }

    /// <summary>
    /// A byte array wrapper class with utility methods for reading the contents of a stream.
    /// </summary>
    internal sealed class StreamBuffer
    {
        private int offset;
        private readonly byte[] data;
        private readonly int length;
        private readonly Stream stream;

        /// <summary>
        /// Reads the whole stream into memory.
        /// </summary>
        /// <param name="source"></param>
        internal StreamBuffer(Stream source)
        {
            stream = source;
            stream.Position = (long)kytdkl.bpqynq(3);
            if (stream.Length > kytdkl.bpqynq(254))
            {
                throw new ArgumentException(kytdko.bpqyoa("", 59159), kytdko.bpqyoa("", 61916));
            }
            length = (int)stream.Length;
            data = new byte[length];
            stream.Read(data, kytdkl.bpqynq(3), length);
        }

        /// <summary>
        /// Copies the contents of one stream into another.
        /// </summary>
        /// <param name="input"> The stream to copy</param>
        /// <param name="output">The stream sent to</param>
        private static void CopyStream(Stream input, Stream output)
        {
            byte[] bufferpng = new byte[kytdkl.bpqynq(75)];
            int bytesRead;
            while ((bytesRead = input.Read(bufferpng, kytdkl.bpqynq(3), bufferpng.Length)) > kytdkl.bpqynq(3))
            {
                output.Write(bufferpng, kytdkl.bpqynq(3), bytesRead);
            }
        }

        /// <summary>
        /// Gets a byte from current position with a set starting optional offset value.
        /// </summary>
        /// <param name="position"></param>
        internal byte GetByte(int position)
        {
            if (position + offset >= length)
                return (byte)kytdkl.bpqynq(3);
            return data[position + offset];
        }

        /// <summary>
        /// Reads unsigned integer with a set position and bool to channel if BigEndian or LittleEndian hex.
        /// </summary>
        /// <param name="startPos">Starting position</param>
        /// <param name="isBigEndian">This part is reading BigEndian?</param>
        /// <returns></returns>
        internal uint ReadUInt32(int startPos, bool isBigEndian)
        {
            if (isBigEndian == false)
            {
                return (uint)(ReadUInt16(startPos, kytdkl.bpqynq(3) != 0) + ReadUInt16(startPos + kytdkl.bpqynq(9), kytdkl.bpqynq(3) != 0) * kytdkl.bpqynq(75));
            }

            return (uint)(ReadUInt16(startPos, kytdkl.bpqynq(2) != 0) * kytdkl.bpqynq(75) + ReadUInt16(startPos + kytdkl.bpqynq(9), kytdkl.bpqynq(2) != 0));
        }

        /// <summary>
        /// Reads a unsigned short with a set position and bool to channel if BigEndian or LittleEndian hex.
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="isBigEndian"></param>
        /// <returns></returns>
        internal ushort ReadUInt16(int startPos, bool isBigEndian)
        {
            return (ushort)(isBigEndian == false ? GetByte(startPos) + GetByte(startPos + kytdkl.bpqynq(2)) * kytdkl.bpqynq(17) : GetByte(startPos) * kytdkl.bpqynq(17) + GetByte(startPos + kytdkl.bpqynq(2)));
        }

        internal int Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        public void ResetOffset()
        {
            offset = kytdkl.bpqynq(3);
        }

        public byte [] Data
        {
            get { return data; }
        }

        public int Length
        {
            get { return length; }
        }

        public Stream BaseStream
        {
            get { return stream; }
        }
    }

    /// <summary>
    /// The base object for a processing pass.
    /// </summary>
    internal abstract class ProcessingPass
    {
        private PassState state;
        private kytdfq source;
        internal readonly kytcwy settings;
        internal PassContext context;
        private PassParameters parameters = new PassParameters();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="context"></param>
        /// <param name="settings"></param>
        protected ProcessingPass(kytdfq source, PassContext context,
            kytcwy settings)
        {
            this.context = context;
            this.settings = settings;
            context.Owner = this;
            this.source = source;
        }

        internal virtual PassState CreateState()
        {
            return null;
        }

        public bool HasState
        {
            get
            {
                return state != null;
            }
        }

        /// <summary>
        /// Bag for internal parameters
        /// </summary>
        public PassState State
        {
            get
            {
                if (!HasState)
                {
                    state = CreateState();
                }
                return state;
            }
            private set
            {
                state = value;
            }
        }

        public PassParameters Parameters
        {
            get
            {
                return parameters;
            }
            private set
            {
                parameters = value;
            }
        }
    }

    /// <summary>
    /// Internal parameters
    /// </summary>
    internal sealed class PassParameters
    {
        internal uint CountA;

        internal uint CountB;

        internal decimal ValueA;

        internal decimal ValueB;

        internal decimal ValueC;

        internal PassKind Kind;

        internal decimal ValueD;

        internal decimal ValueE;

        internal decimal ValueF;

        internal uint CountC;

        internal enum PassKind
        {
            None = 0,
            Kind1 = 1,
            Kind2 = 2,
            Kind3 = 3,
            Kind4 = 4,
            Kind5 = 5,
            Kind6 = 6,
            Kind7 = 7,
            Kind8 = 8
        }
    }

    /// <summary>
    /// Internal base getter and setter for data
    /// </summary>
    internal abstract class PassContext
    {
        private ProcessingPass owner;

        internal PassContext()
        {
        }

        /// <summary>
        /// The pass that owns this context
        /// </summary>
        public ProcessingPass Owner
        {
            get
            {
                return owner;
            }
            internal set
            {
                owner = value;
            }
        }
    }

    /// <summary>
    /// internal bag for a processes instance.
    /// </summary>
    internal abstract class PassState
    {
        /// <inheritdoc/>
        protected PassState()
        {
        }
    }

}
