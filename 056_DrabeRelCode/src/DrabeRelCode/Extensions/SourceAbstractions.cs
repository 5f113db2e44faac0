/*
 * Declares an abstract type whose subclasses implement Decode, with two public delegate fields
 * that callers assign: a bool-returning check over BarcodeCandidate arrays and a parameterless
 * event.
 */
using System.Runtime.ExceptionServices;

namespace DrabeRelCode.Extensions
{
        internal abstract class BarcodeRenderer
    {
        /// <summary>
        /// Both delegate fields stay null until assigned, so invoking one unset throws
        /// NullReferenceException.
        /// </summary>
        public BarcodeRenderer.CharsetDecodeDelegate charset_decoder;
        public BarcodeRenderer.DecodingEvent decoding_event;

        public delegate bool CharsetDecodeDelegate(BarcodeCandidate[] candidates);

        public delegate void DecodingEvent();
        public abstract void Decode();
    }
}
