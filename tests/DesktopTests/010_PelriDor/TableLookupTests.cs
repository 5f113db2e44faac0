using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using PelriDor;

/// <summary>
/// The table lookup of 010 (under Xvfb on Linux): a TableButtonEdit given a table opens its lookup
/// form from its button, and the row confirmed there becomes its value.
/// </summary>
public class TableLookupTests
{
    /// <summary>
    /// Depth-first, each control before its children; the grid and the text box sit nested inside
    /// the lookup form.
    /// </summary>
    private static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    [Fact]
    public void LookupListsTheTablesRowsAndReturnsTheConfirmedOneButNoDisabledOne()
    {
        var table = new DataTable("Partner");
        table.Columns.Add("ID", typeof(int));
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("City", typeof(string));
        // The rows are added in neither ID nor name order, so the sorted list shows that the
        // lookup sorts them.
        table.Rows.Add(3, "Carl", "Chur");
        table.Rows.Add(1, "Anna", "Bern");
        table.Rows.Add(2, "Berta", "Basel");

        using (var owner = new Form())
        using (var edit = new TableButtonEdit { Name = "be_Partner" })
        using (var timer = new Timer { Interval = 50 })
        {
            edit.Columns.Add(new TableButtonEditColumn("Name", "Partner"));
            edit.Columns.Add(new TableButtonEditColumn("City", "City"));
            edit.ImportFromTable(table);
            // Disabled items are keyed by the ID as text: "3" is Carl.
            edit.DisabledItems.Add("3");
            owner.Controls.Add(edit);
            owner.Show();

            string[] listed = null;
            string[] headers = null;
            string rowsCount = null;
            bool okOnDisabled = true;
            // PerformClick returns only once the lookup has closed, as the assertions after it
            // rely on. This tick runs inside the lookup's message loop and drives it.
            timer.Tick += (sender, e) =>
            {
                TableButtonEditForm lookup = Application.OpenForms.OfType<TableButtonEditForm>().FirstOrDefault();
                // Until the lookup is open, a tick does nothing.
                if (lookup == null)
                    return;
                // The timer is stopped first so that a tick during the step, for example while OK
                // closes the form, does not run the step twice.
                timer.Stop();
                DataGridView grid = All(lookup).OfType<TableButtonEditGridView>().Single();
                listed = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Name"].Value).ToArray();
                headers = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray();
                rowsCount = ((StatusStrip)lookup.Controls.Find("statusStrip", true).Single()).Items["tsi_RowsCount"].Text;
                var ok = (Button)lookup.Controls.Find("btnOK", true).Single();
                // Carl is disabled: with his row current, OK is off.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Carl").Cells["Name"];
                okOnDisabled = ok.Enabled;
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Berta").Cells["Name"];
                ok.PerformClick();
            };
            timer.Start();
            edit.PerformClick();

            // Sorted by the first shown column, the ID column hidden.
            Assert.Equal(new[] { "Anna", "Berta", "Carl" }, listed);
            Assert.Equal(new[] { "Partner", "City" }, headers);
            // The disabled row is still listed and counted.
            Assert.Equal("3 Rows", rowsCount);
            Assert.False(okOnDisabled);
            // SelectedDataID is the ID column of the confirmed row: 2 for Berta.
            Assert.Equal(2, edit.SelectedDataID);
            Assert.Equal("Berta", edit.EditText);
        }
    }

    /// <summary>
    /// This is the same table as above with no disabled item; the caller disposes the edit.
    /// </summary>
    private static TableButtonEdit PartnerEdit()
    {
        var table = new DataTable("Partner");
        table.Columns.Add("ID", typeof(int));
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("City", typeof(string));
        table.Rows.Add(3, "Carl", "Chur");
        table.Rows.Add(1, "Anna", "Bern");
        table.Rows.Add(2, "Berta", "Basel");
        var edit = new TableButtonEdit { Name = "be_Partner" };
        edit.Columns.Add(new TableButtonEditColumn("Name", "Partner"));
        edit.Columns.Add(new TableButtonEditColumn("City", "City"));
        edit.ImportFromTable(table);
        return edit;
    }

    /// <summary>Opens the edit's lookup from its button and runs the step on it once it shows.</summary>
    private static void InLookup(Form owner, TableButtonEdit edit, Action<TableButtonEditForm, DataGridView, Button> step)
    {
        using (var timer = new Timer { Interval = 50 })
        {
            owner.Controls.Add(edit);
            owner.Show();
            timer.Tick += (sender, e) =>
            {
                TableButtonEditForm lookup = Application.OpenForms.OfType<TableButtonEditForm>().FirstOrDefault();
                if (lookup == null)
                    return;
                timer.Stop();
                step(lookup, All(lookup).OfType<TableButtonEditGridView>().Single(), (Button)lookup.Controls.Find("btnOK", true).Single());
            };
            timer.Start();
            // This blocks until the step has closed the lookup; only then is the timer disposed.
            edit.PerformClick();
        }
    }

    [Fact]
    public void LookupOpenedOnTheChosenRowReturnsItOnOK()
    {
        using (var owner = new Form())
        using (TableButtonEdit edit = PartnerEdit())
        {
            // The index follows import order (Carl 0, Anna 1, Berta 2), not the sorted order, in
            // which 2 would be Carl.
            edit.SelectedIndex = 2;
            string shown = null;
            InLookup(owner, edit, (lookup, grid, ok) =>
            {
                // The lookup opens with the chosen row already selected.
                shown = (string)grid.SelectedRows[0].Cells["Name"].Value;
                ok.PerformClick();
            });

            Assert.Equal("Berta", shown);
            Assert.Equal(2, edit.SelectedDataID);
        }
    }

    [Fact]
    public void LookupReturnsTheRowFoundByTypingOnOK()
    {
        using (var ui = new UiThread())
        using (var owner = new Form())
        using (TableButtonEdit edit = PartnerEdit())
        {
            InLookup(owner, edit, (lookup, grid, ok) =>
            {
                All(lookup).OfType<TzTextBox>().Single().Text = "Ber";
                // Only Berta's name starts with "Ber". The selection follows the typed text only
                // after a while, so the step waits for it.
                ui.Until(() => grid.SelectedRows.Count > 0 && (string)grid.SelectedRows[0].Cells["Name"].Value == "Berta");
                ok.PerformClick();
            });

            Assert.Equal(2, edit.SelectedDataID);
            Assert.Equal("Berta", edit.EditText);
        }
    }
}
