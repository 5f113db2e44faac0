using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using MigrationProgram = Obbenix.SqlCe.Migration.Console.Program;

public class SqlCeMigrationProgramTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own temp folders, and Dispose deletes them with their contents.
    /// </summary>
    private readonly string _settingsFolder = Path.Combine(Path.GetTempPath(), "sqlce-settings-" + Guid.NewGuid());
    private readonly string _instanceFolder = Path.Combine(Path.GetTempPath(), "sqlce-instance-" + Guid.NewGuid());

    public void Dispose()
    {
        foreach (var folder in new[] { _settingsFolder, _instanceFolder })
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }

    [Fact]
    public async Task MissingRequiredOptionsReturnMinus2()
    {
        // Only --instance is passed. Each missing folder option is reported on its own line, and
        // the exit code is -2.
        var (exitCode, output) = await RunMain("--instance", "A");

        Assert.Equal(-2, exitCode);
        Assert.Contains("ERR: Option '--settingsFolder' is required.", output);
        Assert.Contains("ERR: Option '--instanceFolder' is required.", output);
    }

    [Fact]
    public async Task AnInstanceWithNoDatabaseInTheSettingsFailsTheMigration()
    {
        // The only instance, A, has an empty MasterDb. The run asks for " B " and must end with
        // exit code 1 and the MasterDb message.
        WriteSettings("<ObbenixInstance><Name>A</Name><DBSettings><MasterDb/></DBSettings></ObbenixInstance>");

        var (exitCode, output) = await RunMain("--settingsFolder", _settingsFolder, "--instanceFolder", _instanceFolder, "--instance", " B ");

        Assert.Equal(1, exitCode);
        Assert.Contains("Can't find MasterDb section in settings", output);
    }

    /// <summary>
    /// The program runs in its own process: SQL Server's client fails on Mono when the connection is
    /// made, and the half-made connection then ends the process that holds it.
    /// </summary>
    [Fact]
    public void ReadsTheProtectedPasswordsAndReachesTheSqlServerConnection()
    {
        WriteSettings(
            "<ObbenixInstance><Name>A</Name><DBSettings><MasterDb>" + Database("ObbenixMaster_A") + "</MasterDb></DBSettings></ObbenixInstance>" +
            "<ObbenixInstance><Name></Name><DBSettings><Servers><ObbenixSQLServer><Databases><ObbenixDB>" + Database("other") +
            "</ObbenixDB></Databases></ObbenixSQLServer></Servers></DBSettings></ObbenixInstance>");

        // Both the named instance with a MasterDb and the unnamed one with server databases are
        // tried. Each must unprotect its passwords without a CryptographicException and get as far
        // as building the SqlConnection.
        foreach (var instance in new[] { "A", "" })
        {
            var output = RunProgram($"--settingsFolder \"{_settingsFolder}\" --instanceFolder \"{_instanceFolder}\" --instance \"{instance}\"");

            Assert.DoesNotContain("CryptographicException", output);
            Assert.Contains("at Microsoft.Data.SqlClient.SqlConnection..ctor", output);
            Assert.Contains("Exit code: 1", output);
        }
    }

    private void WriteSettings(string instances)
    {
        Directory.CreateDirectory(_settingsFolder);
        Directory.CreateDirectory(_instanceFolder);
        File.WriteAllText(Path.Combine(_settingsFolder, "ObbenixMaster.db"), string.Empty);
        File.WriteAllText(Path.Combine(_settingsFolder, "ObbenixServerSettings.xml"),
            $"<ObbenixServerSettings><MasterRSAP>{Protect("ce-password", "salt-1")}</MasterRSAP><Salt>{Base64("salt-1")}</Salt>" +
            $"<Instances>{instances}</Instances></ObbenixServerSettings>");
    }

    private static string Database(string name) =>
        $"<Instance>127.0.0.1</Instance><Database>{name}</Database><Login>sa</Login>" +
        $"<RSAP>{Protect("sql-password", "salt-2")}</RSAP><Salt>{Base64("salt-2")}</Salt><SSPI>false</SSPI>";

    /// <summary>
    /// DPAPI at LocalMachine scope with the salt as extra entropy. The salt is also written beside
    /// it in Base64, so the program on the same machine can unprotect the password.
    /// </summary>
    private static string Protect(string password, string salt) =>
        Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), Encoding.UTF8.GetBytes(salt), DataProtectionScope.LocalMachine));

    private static string Base64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

    private static async Task<(int, string)> RunMain(params string[] args)
    {
        var output = new StringWriter();
        // Output and error go to one writer so both can be searched together. The original writers
        // are put back in finally, even when Main throws.
        var (stdout, stderr) = (System.Console.Out, System.Console.Error);
        System.Console.SetOut(output);
        System.Console.SetError(output);
        try
        {
            return (await MigrationProgram.Main(args), output.ToString());
        }
        finally
        {
            System.Console.SetOut(stdout);
            System.Console.SetError(stderr);
        }
    }

    private static string RunProgram(string arguments)
    {
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Obbenix.SqlCe.Migration.Console.exe");
        // The program runs under mono in a child process, with both output streams captured.
        var start = new ProcessStartInfo("mono", $"\"{exe}\" {arguments}") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        using (var process = Process.Start(start))
        {
            // Standard error is read in the background while standard output is read to the end.
            // If one pipe filled while the other was being read, the child would block.
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output + error.Result;
        }
    }
}
