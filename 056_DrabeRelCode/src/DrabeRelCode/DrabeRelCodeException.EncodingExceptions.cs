/*
 * Declares two encoding-error exceptions under the library's encoding exception base: one for
 * content that is too long, one for formats that take only digits. Their constructors are
 * internal, so only this assembly can create them.
 */
using System;

namespace DrabeRelCode
{
    public class DrabeRelCodeContentTooLongEncodingException : DrabeRelCodeEncodingException
    {
        internal DrabeRelCodeContentTooLongEncodingException() { }
        internal DrabeRelCodeContentTooLongEncodingException(string Message) : base(Message) { }
        /// <summary>
        /// Unlike the numeric-values exception below, this constructor takes only another encoding
        /// exception as its inner cause, not any Exception.
        /// </summary>
        internal DrabeRelCodeContentTooLongEncodingException(string Message, DrabeRelCodeEncodingException inner) : base(Message, inner) { }
    }
    public class DrabeRelCodeFormatOnlyAcceptsNumericValuesEncodingException : DrabeRelCodeEncodingException
    {
        internal DrabeRelCodeFormatOnlyAcceptsNumericValuesEncodingException() { }
        internal DrabeRelCodeFormatOnlyAcceptsNumericValuesEncodingException(string Message) : base(Message) { }
        internal DrabeRelCodeFormatOnlyAcceptsNumericValuesEncodingException(string Message, Exception inner) : base(Message, inner) { }
    }
}
