/*
 * Exposes the window handle that receives an emulated mouse click.
 */
using System;

namespace PelriDor
{
    public interface IEnulateControlsInfo
    {
        IntPtr EmulateClickHandle { get; }
    }
}
