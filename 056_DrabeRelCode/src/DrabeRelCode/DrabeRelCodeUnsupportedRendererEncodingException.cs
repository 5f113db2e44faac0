/*
 * Narrower encoding exception that a handler for DrabeRelCodeEncodingException or
 * DrabeRelCodeException also catches. Its wrapping constructor accepts only a
 * DrabeRelCodeEncodingException as the inner cause.
 */
namespace DrabeRelCode
{
    public class DrabeRelCodeUnsupportedRendererEncodingException : DrabeRelCodeEncodingException
    {
        internal DrabeRelCodeUnsupportedRendererEncodingException()
        {
        }

        internal DrabeRelCodeUnsupportedRendererEncodingException(string message)
            : base(message)
        {
        }

        internal DrabeRelCodeUnsupportedRendererEncodingException(string message, DrabeRelCodeEncodingException innerException)
            : base(message, innerException)
        {
        }
    }
}
