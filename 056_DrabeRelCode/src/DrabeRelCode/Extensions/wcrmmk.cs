/*
 * Holds byte buffers, lengths and integer values for one frame. wcrmmj.uuddjq creates it from the
 * frame's wcrmam settings and then fills it through the wcrmml info's olmuiz.
 */
#pragma warning disable
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmmk : wcrmjj
    {
        private byte[] firstBuffer;
        private int firstLength;
        private byte[] secondBuffer;
        private int secondLength;
        private byte[] thirdBuffer;
        private byte[] fourthBuffer;
        private int firstValue;
        private int secondValue;
        private byte[] extraBuffer;
        private int extraLength;
        /// <summary>
        /// Assigned only in the settings constructor, so it cannot change after construction.
        /// </summary>
        internal readonly wcrmam nwinsc;
        /// <summary>
        /// These public fields carry no logic and stay at 0 or false until code sets them.
        /// </summary>
        public int nwinsd;
        public bool nwinse;
        public int nwinsf;
        public bool nwinsg;

        /// <summary>
        /// The parameterless constructor leaves nwinsc null and is callable only from inside the
        /// class.
        /// </summary>
        private wcrmmk()
        {
        }

        internal wcrmmk(wcrmam settings)
        {
            nwinsc = settings;
        }

        /// <summary>
        /// Setters are internal, so only code in this assembly can fill the buffers and lengths.
        /// </summary>
        public byte[] hbsjjn
        {
            get { return firstBuffer; }
            internal set { firstBuffer = value; }
        }

        public int hbsjjo
        {
            get { return firstLength; }
            internal set { firstLength = value; }
        }

        public byte[] hbsjjp
        {
            get { return secondBuffer; }
            internal set { secondBuffer = value; }
        }

        public int hbsjjq
        {
            get { return secondLength; }
            internal set { secondLength = value; }
        }

        public byte[] hbsjjr
        {
            get { return thirdBuffer; }
            internal set { thirdBuffer = value; }
        }

        public byte[] hbsjjs
        {
            get { return fourthBuffer; }
            internal set { fourthBuffer = value; }
        }

        public int hbsjjt
        {
            get { return firstValue; }
            internal set { firstValue = value; }
        }

        public int hbsjju
        {
            get { return secondValue; }
            internal set { secondValue = value; }
        }

        /// <summary>
        /// Unlike the other buffer properties, hbsjjv and hbsjjw have public setters, but since the
        /// class is internal they are still reachable only within the assembly.
        /// </summary>
        public byte[] hbsjjv
        {
            get { return extraBuffer; }
            set { extraBuffer = value; }
        }

        public int hbsjjw
        {
            get { return extraLength; }
            set { extraLength = value; }
        }
    }
}
