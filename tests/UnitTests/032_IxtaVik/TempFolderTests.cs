using System.IO;
using IxtaVik;

namespace UnitTests.IxtaVikTests;

public class TempFolderTests
{
    [Fact]
    public void Clearing_the_temp_folder_removes_its_files_and_folders_and_keeps_the_folder()
    {
        string temp = TzTypesSettings.GetTempDirectory(true, null);
        string file = Path.Combine(temp, Guid.NewGuid().ToString("N") + ".tmp");
        // The second argument names a subfolder of the temp folder. A file goes into it so that
        // clearing has to remove a folder that is not empty.
        string dir = TzTypesSettings.GetTempDirectory(true, Guid.NewGuid().ToString("N"));
        File.WriteAllText(file, "x");
        File.WriteAllText(Path.Combine(dir, "inner.tmp"), "x");

        TzFileUtils.ClearTemp();

        Assert.True(Directory.Exists(temp));
        Assert.False(File.Exists(file));
        Assert.False(Directory.Exists(dir));
    }
}
