namespace DrabeRelCode.Exceptions
{
    /// <summary>
    /// An input the library cannot read, such as an image type that neither ImageSharp nor LibTiff
    /// decodes: written for the build from its callers (ImageExtensions), which name it in this
    /// namespace.
    /// </summary>
    public class DrabeRelCodeUnsupportedException : DrabeRelCodeException
    {
        internal DrabeRelCodeUnsupportedException(string message) : base(message)
        {
        }
    }
}
