/*
 * Gathers Win32 message, window-style, extended-style and positioning constants together with
 * P/Invoke declarations from user32, gdi32, uxtheme and dwmapi. With these, forms can send raw
 * messages, read window styles, move windows, test regions and copy bitmaps. Most members are
 * static. The two instance methods BitBltDraw and CreateDcDraw only forward to the native calls,
 * and they are how callers reach CreateDC, which is declared private. GenerateButtonClick packs a
 * point into a message parameter and sends a left-button-down through the private IntPtr overload
 * of SendMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace Obbenix.Fa.Client.Views.Common;

public class NativeWindowMethods
{
    /// <summary>
    /// Sending WM_NCLBUTTONDOWN with HT_CAPTION after ReleaseCapture makes Windows treat a click as
    /// a press on the title bar, which starts a window drag.
    /// </summary>
    public const int WM_NCLBUTTONDOWN = 0xA1;
    public const int WM_NCRBUTTONDOWN = 0xA4;
    public const int WM_RBUTTONDOWN = 0x0204;
    public const int WM_LBUTTONDOWN = 0x0201;
    /// <summary>
    /// 0x80000000 does not fit in a signed int, so unchecked reinterprets the bit pattern as a
    /// negative value; WS_CHILD equals WS_CHILDWINDOW.
    /// </summary>
    public const int WS_POPUP = unchecked((int)0x80000000);
    public const int WS_OVERLAPPED = 0x00000000;
    public const int WS_CHILD = unchecked((int)0x40000000);
    public const int WS_CHILDWINDOW = 0x40000000;
    public const int WS_VISIBLE = 0x10000000;
    public const int WS_CLIPSIBLINGS = 0x04000000;
    public const int WS_CLIPCHILDREN = 0x02000000;
    public const int WS_MAXIMIZEBOX = 0x00010000;
    public const int WS_SYSMENU = 0x00080000;
    public const int WS_CAPTION = 0x00C00000;
    /// <summary>
    /// These extended styles are zero because they name the default behaviour, so OR-ing them into
    /// a style changes nothing.
    /// </summary>
    public const int WS_EX_LEFT = 0x00000000;
    public const int WS_EX_LTRREADING = 0x00000000;
    public const int WS_EX_RIGHTSCROLLBAR = 0x00000000;
    public const int WS_EX_COMPOSITED = 0x02000000;
    public const int WS_EX_NOACTIVATE = 0x08000000;
    public const int WS_EX_TOOLWINDOW = 0x00000080;
    public const int WS_EX_TOPMOST = 0x00000008;
    public const int WS_EX_CONTROLPARENT = 0x00010000;
    public const int WM_MOUSEACTIVATE = 0x0021;
    public const int MA_NOACTIVATE = 0x0003;
    public const int SWP_NOACTIVATE = 0x0010;
    public const int SWP_NOSIZE = 0x0001;
    public const int SW_SHOWNA = 8;
    public const int WM_ACTIVATEAPP = 0x001C;
    public const int CS_DBLCLKS = 8;
    public const int HT_CAPTION = 0x0002;

    public static IntPtr HWND_TOPMOST = new IntPtr(-1);

    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    [DllImport("user32.dll", SetLastError = true)]
    public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("Gdi32.dll", EntryPoint = "CreateDC")]
    static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

    [System.Runtime.InteropServices.DllImport("gdi32.dll")]
    public static extern bool PtInRegion(IntPtr hrgn, int X, int Y);

    [DllImport("user32.dll")]
    public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

    [DllImport("gdi32.dll")]
    public static extern ulong BitBlt(IntPtr hDestDC, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);

    public ulong BitBltDraw(IntPtr hDescDC, int x, int y, int Width, int Height, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop)
    {
        return BitBlt(hDescDC, x, y, Width, Height, hSrcDC, xSrc, ySrc, dwRop);
    }

    public IntPtr CreateDcDraw(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData)
    {
        return CreateDC(lpszDriver, lpszDevice, lpszOutput, lpInitData);
    }

    /// <summary>
    /// This private overload takes IntPtr parameters so lParam can carry a pointer-sized value; the
    /// call in GenerateButtonClick picks it because it passes IntPtr arguments.
    /// </summary>
    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Sends WM_LBUTTONDOWN with the point's X and Y packed into lParam.
    /// </summary>
    public static void GenerateButtonClick(System.Drawing.Point p, IntPtr handle)
    {
        // The low 16 bits hold X and the high bits hold Y, as mouse messages expect: p = (10, 20)
        // gives 0x0014000A. Masking X with 0xFFFF keeps a negative X from spilling into the Y
        // half.
        IntPtr lParam = new IntPtr((p.Y << 16) | (p.X & 0xFFFF));
        // 0x0201 is WM_LBUTTONDOWN; no matching button-up is sent, and wParam carries no key-state
        // flags.
        SendMessage(handle, 0x0201, IntPtr.Zero, lParam);
    }

    [DllImport("uxtheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
    public static extern int SetWindowTheme(IntPtr hwnd, string pszSubAppName, string pszSubIdList);

    [DllImport("dwmapi.dll")]
    public static extern int DwmSetWindowAttribute(IntPtr hwnd, DWMWINDOWATTRIBUTE attr, ref int attrValue, int attrSize);
}
