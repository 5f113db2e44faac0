/*
 * Abstract base whose single member maps a name, a Type and a value to an shycls.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Resources;

using Microsoft.Win32;

namespace DrabeRelCode.Extensions
{
    internal abstract class shycog
    {
        public abstract shycls tannfh(string name, System.Type type, object value);
    }
}
