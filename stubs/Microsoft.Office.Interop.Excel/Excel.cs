// Stand-in for Microsoft.Office.Interop.Excel (the COM interop of Microsoft Excel). Excel is a host
// program that is not rebuilt: no Excel is installed here, so starting it fails as it does on a
// machine without Excel, and nothing behind it is ever reached.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }

        void Quit();
    }

    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            throw new COMException("Microsoft Excel is not installed.");
        }

        public Workbooks Workbooks => null;

        public void Quit()
        {
        }
    }

    public interface Workbooks
    {
        Workbook Open(string fileName);

        void Close();
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
    }

    public interface Sheets : IEnumerable
    {
    }

    public interface Worksheet
    {
        string Name { get; }

        Range UsedRange { get; }

        Range Cells { get; }
    }

    public interface Range
    {
        Range Rows { get; }

        Range Columns { get; }

        int Count { get; }

        object this[object row, object column] { get; }

        object get_Value(object rangeValueDataType);
    }
}
