/*
 * Wraps Win32 entry points from user32, gdi32, uxtheme and dwmapi through P/Invoke and gathers the
 * message, hit-test, window style, extended style and positioning constants used with them. Most
 * entries are static externs called directly. The instance methods BitBltDraw and CreateDcDraw
 * only forward their arguments to BitBlt and to the private CreateDC. GenerateButtonClick packs a
 * point into a message parameter and sends it through the private SendMessage overload that takes
 * IntPtr parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace IxtaVik;

public class NativeWindowMethods
{
    /// <summary>
    /// Overload with plain int parameters; the IntPtr overload further down is private and is the
    /// one GenerateButtonClick resolves to.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// SetLastError lets the caller read the Win32 error code through Marshal.GetLastWin32Error
    /// after this call.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    public const int WM_NCLBUTTONDOWN = 0xA1;
    public const int WM_NCRBUTTONDOWN = 0xA4;
    public const int WM_RBUTTONDOWN = 0x0204;
    public const int WM_LBUTTONDOWN = 0x0201;
    /// <summary>
    /// The unchecked cast is needed because 0x80000000 is above int.MaxValue, so the flag is stored
    /// as int.MinValue with the same bit pattern.
    /// </summary>
    public const int WS_POPUP = unchecked((int)0x80000000);
    public const int WS_OVERLAPPED = unchecked((int)0x00000000);
    public const int WS_CHILD = unchecked((int)0x40000000);
    /// <summary>
    /// Same bit value as WS_CHILD, so either name sets the same flag.
    /// </summary>
    public const int WS_CHILDWINDOW = unchecked((int)0x40000000);
    public const int WS_VISIBLE = unchecked((int)0x10000000);
    public const int WS_CLIPSIBLINGS = unchecked((int)0x04000000);
    public const int WS_CLIPCHILDREN = unchecked((int)0x02000000);
    public const int WS_MAXIMIZEBOX = unchecked((int)0x00010000);
    public const int WS_SYSMENU = unchecked((int)0x00080000);
    public const int WS_CAPTION = unchecked((int)0x00C00000);
    /// <summary>
    /// These three extended styles are zero, so OR-ing them into a style changes nothing.
    /// </summary>
    public const int WS_EX_LEFT = unchecked((int)0x00000000);
    public const int WS_EX_LTRREADING = unchecked((int)0x00000000);
    public const int WS_EX_RIGHTSCROLLBAR = unchecked((int)0x00000000);
    public const int WS_EX_COMPOSITED = unchecked((int)0x02000000);
    public const int WS_EX_NOACTIVATE = unchecked((int)0x08000000);
    public const int WS_EX_TOOLWINDOW = unchecked((int)0x00000080);
    public const int WS_EX_TOPMOST = unchecked((int)0x00000008);
    public const int WS_EX_CONTROLPARENT = unchecked((int)0x00010000);
    public const int WM_MOUSEACTIVATE = unchecked((int)0x0021);
    public const int MA_NOACTIVATE = unchecked((int)0x0003);
    public const int SWP_NOACTIVATE = unchecked((int)0x0010);
    public const int SWP_NOSIZE = unchecked((int)0x0001);
    public const int SW_SHOWNA = unchecked((int)0x0008);
    public const int WM_ACTIVATEAPP = unchecked((int)0x001C);
    public const int CS_DBLCLKS = unchecked((int)0x00000008);
    /// <summary>
    /// Hit-test code for the caption area, as returned for WM_NCHITTEST and passed with
    /// WM_NCLBUTTONDOWN.
    /// </summary>
    public const int HT_CAPTION = 2;

    /// <summary>
    /// A static field rather than a const because IntPtr values cannot be constants; -1 is the
    /// special handle that places a window above all non-topmost windows.
    /// </summary>
    public static nint HWND_TOPMOST = new IntPtr(-1);

    #region Methods from dll

    /// <summary>
    /// Private, and reachable from outside only through CreateDcDraw.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern IntPtr CreateDC(
        string lpszDriver,		// driver name
        string lpszDevice,		// device name
        string lpszOutput,		// not used; should be NULL
        IntPtr lpInitData		// optional printer data
    );

    [DllImport("gdi32.dll")]
    public static extern bool PtInRegion(
        IntPtr hrgn,		// handle to region
        int X,		// x-coordinate of point
        int Y 		// y-coordinate of point
    );

    [DllImport("user32.dll")]
    public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth,
       int nHeight, bool bRepaint);

    /// <summary>
    /// dwRop is the raster operation code that decides how source and destination pixels combine.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern UInt64 BitBlt(IntPtr hDestDC, int x, int y, int nWidth, int nHeight,
        IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);

    public UInt64 BitBltDraw(IntPtr hDescDC,//--destination DC
         int x,        //--x-coord of dest upper-left corner 
         int y,        //--y-coord of dest upper-left corner 
         int Width,  //--source rectangle width 
         int Height,  //--source rectangle height 
         IntPtr hSrcDC,   //--source DC 
         int xSrc,     //--x-coordinate of source upper-left corner 
         int ySrc,     //--y-coordinate of source upper-left corner 
         int dwRop)
    {
        return BitBlt(hDescDC, x, y, Width, Height, hSrcDC,
                                            xSrc, ySrc, dwRop);
    }

    /// <summary>
    /// Sends a left button down with the point's X and Y packed into the position parameter.
    /// </summary>
    public static void GenerateButtonClick(System.Drawing.Point p, IntPtr handle)
    {
        // X goes in the low 16 bits and Y in the high 16 bits; for example (10, 20) gives
        // 0x0014000A. Masking X keeps a negative X from overwriting the Y word.
        IntPtr lParam = new IntPtr((p.Y << 16) | (p.X & 0xFFFF));
        // WM_LBUTTONDOWN is a constant int that fits in uint, and IntPtr.Zero cannot convert to
        // int, so this call binds to the private IntPtr overload.
        SendMessage(handle, WM_LBUTTONDOWN, IntPtr.Zero, lParam);
    }


    public IntPtr CreateDcDraw(string lpszDriver,		// driver name
        string lpszDevice,		// device name
        string lpszOutput,		// not used; should be NULL
        IntPtr lpInitData)
    {
        return CreateDC(lpszDriver, lpszDevice, lpszOutput, lpInitData);
    }


    [DllImport("User32.dll")]
    private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

    // Import SetWindowTheme from uxtheme.dll
    [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
    public static extern int SetWindowTheme(IntPtr hwnd, String pszSubAppName, String pszSubIdList);


    /// <summary>
    /// attrSize is the byte size of attrValue, which is 4 for the int passed by reference.
    /// </summary>
    [DllImport("dwmapi.dll")]
    public static extern int DwmSetWindowAttribute(nint hwnd, DWMWINDOWATTRIBUTE attr, ref int attrValue, int attrSize);

    #endregion
}
