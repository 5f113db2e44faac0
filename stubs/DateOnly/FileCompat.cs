// Stand-in for File.Move with overwrite (.NET Core 3.0), missing from .NET Framework 4.8: an
// existing target is replaced.
namespace System.IO
{
    public static class FileCompat
    {
        extension(File)
        {
            public static void Move(string sourceFileName, string destFileName, bool overwrite)
            {
                if (overwrite && File.Exists(destFileName))
                    File.Delete(destFileName);
                File.Move(sourceFileName, destFileName);
            }
        }
    }
}
