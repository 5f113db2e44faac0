/*
 * Reads a stream from its current position to the end and returns the bytes as one array.
 */
using System.IO;

namespace DrabeRelCode.Extensions;

internal static class StreamExtensions
{
    internal static byte[] ReadAllBytes(this Stream stream)
    {
        var numArray = new byte[upnrho.qvqupb(46)];
        var memoryStream = new MemoryStream();
        try
        {
            var num = 0;
            // Each pass writes only the count Read reported, because a read can fill part of the
            // buffer.
            while ((num = stream.Read(numArray, upnrho.qvqupb(3), numArray.Length)) > upnrho.qvqupb(3))
                memoryStream.Write(numArray, upnrho.qvqupb(3), num);
            // The input stream is not rewound or disposed here; only the internal memory stream is
            // disposed.
            return memoryStream.ToArray();
        }
        finally
        {
            if (memoryStream != null)
                memoryStream.Dispose();
        }
    }
}
