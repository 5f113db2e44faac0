/*
 * Sends raw bytes to a Windows printer through the spooler API in winspool.drv, bypassing the
 * printer driver's rendering. SendStringToPrinter converts a string to ANSI in unmanaged memory
 * and hands it to SendBytesToPrinter. SendBytesToPrinter opens the printer, starts a one-page RAW
 * document, writes the bytes and closes everything again. Both methods report success as a bool
 * and pass back an error code through dwError.
 */
using System;
using System.Runtime.InteropServices;

namespace Fusion.Inscribe.Printing.API
{
    #region EXTERNAL DLL DEFINITIONS

    public class RawPrinterHelper
    {
        // Structure and API declarions:
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            /// <summary>
            /// The three fields map in order onto the native DOC_INFO_1A structure as ANSI string
            /// pointers, so their order must not change.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;

            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;

            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        #region DLL_IMPORTS

        // Open printer
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        // Close printer
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        // Start Document
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In][MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        // End Document
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        // Start Page
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        // End Page
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        // Write to printer
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);
        #endregion

        #region USER_DEFINED_METHODS

        // Output data to printer method
        public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount, out Int32 dwError)
        {
            dwError = 0;
            Int32 dwWritten = 0;
            string errorMessage = string.Empty;
            // Open Printer
            IntPtr hPrinter = new IntPtr(0);

            // Populate and initizalize C# structure
            DOCINFOA di = new DOCINFOA();

            // Flag used to determine if opertion was a success
            bool bSuccess = false;

            // Description of document being printed
            di.pDocName = "Inscribe Label";
            // RAW tells the spooler to pass the bytes to the printer unchanged instead of
            // rendering them through the driver.
            di.pDataType = "RAW";

            // Open printer
            if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Each step runs only if the previous one succeeded, and every step that did
                // succeed is closed in reverse order: page, then document, then printer handle.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        // bSuccess becomes true only if WritePrinter succeeds; a failure to open
                        // the printer, start the document or start the page leaves it false.
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }

            // SetLastError=true on the imports makes GetLastWin32Error return the code set by the
            // spooler calls.
            if (bSuccess == false)
                dwError = Marshal.GetLastWin32Error();

            return bSuccess;
        }

        // When using local printers, method will send string to printer
        public static bool SendStringToPrinter(string szPrinterName, string szString, out int dwError, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                dwError = 0;
                IntPtr pBytes;
                // dwCount is (length + 1) times the system's maximum DBCS character size, where
                // the extra 1 covers the terminating null. For example, a 20-character string
                // gives 21 bytes when that size is 1.
                Int32 dwCount;
                // How many characters are in the string?
                dwCount = (szString.Length + 1) * Marshal.SystemMaxDBCSCharSize;
                // Assume that the printer is expecting ANSI text, and then convert
                // the string to ANSI text.
                pBytes = Marshal.StringToCoTaskMemAnsi(szString);
                // Send the converted ANSI string to the printer
                bool returnValue = SendBytesToPrinter(szPrinterName, pBytes, dwCount, out dwError);
                // StringToCoTaskMemAnsi allocated this buffer, so it is freed here once the send
                // returns, whether or not the send succeeded.
                Marshal.FreeCoTaskMem(pBytes);

                return returnValue;
            }
            catch(Exception ex)
                {
                // -1 marks an exception rather than a Win32 error code.
                dwError = -1;
                errorMessage = ex.Message;
                return false;

            }

        }
        #endregion
    }

    #endregion
}
