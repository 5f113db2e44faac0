/*
 * Passes the given stream to adepoh, along with the result of wcrmye.sqfrgc(3) cast to wcriyp.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcriyt : IDisposable
    {
        public void adepog(Stream stream)
        {
            adepoh(stream, (wcriyp)wcrmye.sqfrgc(3));
        }
    }
}
