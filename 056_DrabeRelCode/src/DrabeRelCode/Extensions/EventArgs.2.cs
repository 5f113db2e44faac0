using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class EventArgs : System.EventArgs
    {
        // Event data members
        private readonly byte[] pReceivedData;
        private readonly int pStartPosition;
        private readonly int pLength;

        /// <summary>
        /// "Length" property
        /// </summary>
        public int Length
        {
            get
            {
                return this.pLength;
            }
        }

        /// <summary>
        /// Constructor using a whole byte[]
        /// </summary>
        public EventArgs(byte[] ReceivedData)
        {
            this.pReceivedData = ReceivedData;
            this.pStartPosition = 0;
            this.pLength = ReceivedData.Length;
        }

        /// <summary>
        /// Constructor using a selected fraction of a byte[]
        /// </summary>
        public EventArgs(byte[] ReceivedData, int StartPosition, int Length)
        {
            this.pReceivedData = ReceivedData;
            this.pStartPosition = StartPosition;
            this.pLength = Length;
        }

        /// <summary>
        /// Convert received data to a byte[]
        /// </summary>
        public byte[] ToArray()
        {
            // Copy the relevant bytes into the returned array
            byte[] toReturn = new byte[this.pLength];
            Array.Copy(this.pReceivedData, this.pStartPosition, toReturn, 0, this.pLength);
            return toReturn;
        }

        /// <summary>
        /// Convert received data to a string (hex format)
        /// </summary>
        public string ToHexString()
        {
            return BitConverter.ToString(this.pReceivedData, this.pStartPosition, this.pLength);
        }
    }
}
