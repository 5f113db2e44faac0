using System.Windows.Forms;
using EZPrint;

/// <summary>
/// EZPrint's settings file (CINIFile, on kernel32 or, under Mono, its stand-in), the report-time
/// dialog and the single-instance guard.
/// </summary>
public class EZPrintTests
{
    [Fact]
    public void IniFileWritesReadsAndListsKeys()
    {
        // A fresh file name per run keeps runs apart; the finally block deletes it even when an
        // assertion fails.
        string path = Path.Combine(Path.GetTempPath(), "ezprint-test-" + Guid.NewGuid().ToString("N") + ".ini");
        try
        {
            var ini = new CINIFile(path);
            ini.GoToSection("TankTimes");
            // PutValue gives a nonzero result when the write succeeded.
            Assert.NotEqual(0, ini.PutValue("Time1", "06:00"));
            ini.PutValue("Time2", "18:30");
            ini.GoToSection("Config");
            ini.PutValue("IPAddress", "127.0.0.1");
            ini.PutValue("IPAddress", "10.0.0.5");

            // A second instance reads the file anew, so the values are proven to be on disk.
            var again = new CINIFile(path);
            again.GoToSection("Config");
            Assert.Equal("10.0.0.5", again.GetValue("IPAddress"));
            // A key that was never written reads as an empty string, not null.
            Assert.Equal("", again.GetValue("Printer"));
            again.GoToSection("TankTimes");
            string keys = "";
            // GetKeys returns the length of the comma-joined list, trailing comma included:
            // "Time1,Time2," is 6 + 6 = 12.
            Assert.Equal("Time1,Time2,".Length, again.GetKeys(ref keys));
            Assert.Equal("Time1,Time2,", keys);
            Assert.Equal("18:30", again.GetValue("Time2"));
            string sections = "";
            again.GetSections(ref sections);
            // Sections are listed in the order they were first written.
            Assert.Equal("TankTimes,Config,", sections);

            // A null key removes the whole section (how the form rewrites its time lists).
            again.GoToSection("TankTimes");
            again.PutValue(null, null);
            Assert.Equal(0, again.GetKeys(ref keys));
            again.GoToSection("Config");
            Assert.Equal("10.0.0.5", again.GetValue("IPAddress"));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void FormShowsTheSettingsOfAnIniWhoseLaterLinesAreLonger()
    {
        // The form reads its ini from the startup folder, so any file already there is saved here
        // and put back in the finally block.
        string path = Path.Combine(Application.StartupPath, EZPrintForm.IniFileName);
        string saved = File.Exists(path) ? File.ReadAllText(path) : null;
        File.WriteAllText(path, "[Config]\nIPAddress=127.0.0.1\nPrinter=VerifyPrinter-7\nSaveToPDF=Y\n" +
            "PDFLocation=/tmp/some/pdf/out/of/the/printer\n[TankTimes]\nTime1=06:00\nTime2=18:30\n[ETOTTimes]\nTime1=07:15\n");
        try
        {
            using (var form = new EZPrintForm(false))
            {
                Control Find(string name) => form.Controls.Find(name, true).Single();
                Assert.Equal("VerifyPrinter-7", Find("PrinterCB").Text);
                Assert.Equal("/tmp/some/pdf/out/of/the/printer", Find("PdfLocationTB").Text);
                Assert.True(((CheckBox)Find("SavePdfCB")).Checked);
                Assert.Equal(new[] { "06:00", "18:30" }, ((ListBox)Find("TankTimesLB")).Items.Cast<string>());
                Assert.Equal(new[] { "07:15" }, ((ListBox)Find("EtotTimesLB")).Items.Cast<string>());
                // The form listens to the single-instance requests for the program's life; a test's form stops.
                SingleInstance.Requested -= (Action<char>)Delegate.CreateDelegate(typeof(Action<char>), form, "SingleInstance_Requested");
            }
        }
        finally
        {
            // Put back the ini this test replaced, or remove it if there was none.
            if (saved == null) File.Delete(path); else File.WriteAllText(path, saved);
        }
    }

    [Fact]
    public void TimeDialogTakesOnlyAValidTime()
    {
        using (var dlg = new TimeDlg("07:45", "Add Tank Config"))
        {
            dlg.Show();
            // The accept button checks the time and closes with OK only if it is valid.
            dlg.AcceptButton.PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("07:45", dlg._timeStr);
            Assert.Equal(7, dlg._hour);
            Assert.Equal(45, dlg._minute);
        }
        // An hour of 24 is out of range, so the dialog stays open with no result.
        using (var dlg = new TimeDlg("24:00", "Edit Tank Config"))
        {
            dlg.Show();
            dlg.AcceptButton.PerformClick();
            Assert.Equal(DialogResult.None, dlg.DialogResult);
            Assert.True(dlg.Visible);
        }
    }

    [Fact]
    public void SingleInstanceRefusesASecondStartUntilTheFirstQuits()
    {
        var requests = new List<char>();
        Action<char> record = request => { lock (requests) requests.Add(request); };
        SingleInstance.Requested += record;
        try
        {
            Assert.True(SingleInstance.Start());
            // While the first start holds the instance, a second start is refused.
            Assert.False(SingleInstance.Start());
            // A show request goes to the running copy but does not free the instance.
            SingleInstance.ShowFirstInstance();
            Assert.False(SingleInstance.Start());

            // Install and uninstall ask the running copy to quit; it frees the instance at once.
            SingleInstance.TerminateApp();
            // The instance is free again right after TerminateApp.
            Assert.True(SingleInstance.Start());
            // The requests arrive in the order they were sent. They are read under the same lock
            // the handler adds them under.
            lock (requests) Assert.Equal(new[] { SingleInstance.ShowRequest, SingleInstance.QuitRequest }, requests);
        }
        finally
        {
            SingleInstance.Requested -= record;
            // Stop runs in finally so that a failed assertion does not leave the instance held for
            // later tests.
            SingleInstance.Stop();
        }
    }
}
