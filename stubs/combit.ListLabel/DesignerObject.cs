// Stand-in for combit List & Label's DesignerObject (combit.Reporting): an object the report
// designer offers to place in a layout, shown with its icon and description.
using System.Drawing;

namespace combit.Reporting;

public class DesignerObject
{
    public Icon? Icon { get; set; }

    public string Description { get; set; } = string.Empty;
}
