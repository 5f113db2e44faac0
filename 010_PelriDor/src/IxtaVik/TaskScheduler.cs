/*
 * Declares COM interop shapes for task-scheduler work items: a page provider, an enumerator of
 * item names, a daily interval and a weekday bit set.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace IxtaVik
{
    [ComImport(), Guid("4086658a-cbbb-11cf-b604-00c04fd8d565"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IProvideTaskPage
    {
        void GetPage([In, MarshalAs(UnmanagedType.I4)] int tpType, [In, MarshalAs(UnmanagedType.Bool)] bool fPersistChanges, out IntPtr phPage);
    }

    struct Daily
    {
        public ushort DaysInterval;
    }

    /// <summary>
    /// Each day is its own bit, so days combine with OR; Monday plus Friday gives 0x22.
    /// </summary>
    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40,
    }

    /// <summary>
    /// IEnumWorkItems interface
    /// </summary>
    [ComImport(), Guid("148BD528-A2AB-11CE-B11F-00AA00530503"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IEnumWorkItems
    {
        /// <summary>
        /// PreserveSig hands back the HRESULT as an int instead of throwing, so the caller checks
        /// it along with Fetched.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I4)]
        int Next([In, MarshalAs(UnmanagedType.U4)] uint RequestCount, [Out] out IntPtr Names, out uint Fetched);

        void Skip([In, MarshalAs(UnmanagedType.U4)] uint Count);

        void Reset();

        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumWorkItems EnumWorkItems);
    }
}
