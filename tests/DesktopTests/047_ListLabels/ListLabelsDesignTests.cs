using System.Collections.Generic;
using System.Data;
using System.IO;
using combit.Reporting;
using Obbenix.Fa.ListLabels;
using Obbenix.Fa.ListLabels.PrintItems;
using Obbenix.Fa.ListLabels.PrintItems.PrintItems;

namespace DesktopTests.ListLabels;

public class ListLabelsDesignTests
{
    [Fact]
    public void Design_DocumentTemplateOffersTheOleObjectWithItsIconBeforeTheLockedEngine()
    {
        var ds = new DataSet();
        ds.Tables.Add("_Report_Report").Columns.Add("datamember");
        // The report data holds one table, "_Report_Report", with a "datamember" column.
        var reportData = new ReportData("Letter", Path.Combine(Path.GetTempPath(), "letter.lst"), ds, new Dictionary<string, object?>(), []);
        var item = new DocumentTemplateReportItem(reportData, name => Path.Combine(Path.GetTempPath(), name), _ => { }, new List<string>());
        var ll = new ListLabel();

        // Design throws here. The OLE designer object must already be on the engine by then, with
        // a 16-pixel-wide icon.
        Assert.Throws<InvalidOperationException>(() => item.Design(ll, nint.Zero, default));

        var designerObject = Assert.Single(ll.DesignerObjects);
        Assert.Equal("Obbenix OLE document", designerObject.Description);
        Assert.Equal(16, designerObject.Icon!.Width);
    }
}
