using System;
using System.IO;
using System.Linq;
using Fusion.Inscribe.Scanning.Common;
using Microsoft.Extensions.Logging;

public class LoggerHelperTests
{
    [Fact]
    public void WriteLog_AppendsTheEntryWithTheInnerExceptionToTheFileInLogDir()
    {
        // The Guid keeps entries from earlier runs from matching.
        var message = "save failed " + Guid.NewGuid();

        LoggerHelper.Instance().WriteLog(LogLevel.Error, new Exception("outer", new InvalidOperationException("inner")), message);

        // Every file in the folder is read, since the logger chooses the file name.
        var text = string.Concat(Directory.GetFiles("test-logs").Select(File.ReadAllText));
        Assert.Contains(message + " / InnerException: System.InvalidOperationException: inner", text);
    }
}
