using System.Collections.Generic;
using System.Windows.Forms;
using IxtaVik;

/// <summary>An admin screen of 010 in a real window (under Xvfb on Linux).</summary>
public class AdminScreenTests
{
    [Fact]
    public void ACompanyLicenceIsNamedOnlyWithANonBlankName()
    {
        using (var form = new TzFormCompanyLicenseName(new List<string> { "existing" }, false))
        {
            form.Show();
            Application.DoEvents();
            var name = form.Controls.Find("tb_CompanyName", true).Single();
            var ok = (Button)form.Controls.Find("btn_OK", true).Single();
            Assert.False(ok.Enabled);

            name.Text = "   ";
            Assert.False(ok.Enabled);

            name.Text = "  Acme AG ";
            Assert.True(ok.Enabled);
            ok.PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("Acme AG", form.LicenseName);
        }
    }

    private sealed class ActionForm : PelriDor.TzForm
    {
        public Exception Handled;
        protected override void OnExceptionHandled(Exception ex) => Handled = ex;
    }

    [Fact]
    public void AQueuedActionHasRunWhenItsTaskEndsAndItsErrorGoesToTheFormsHandler()
    {
        using (var ui = new UiThread())
        using (var form = new ActionForm())
        {
            bool ran = false;
            Task queued = form.ExecuteAction(() => ran = true, 100);
            form.Show();
            ui.WaitFor(queued);
            Assert.True(ran);

            ui.WaitFor(form.ExecuteAction(() => throw new InvalidOperationException("no servers")));
            Assert.Equal("no servers", form.Handled?.Message);
        }
    }
}
