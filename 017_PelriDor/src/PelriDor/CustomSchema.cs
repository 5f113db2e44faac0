/*
 * Outlook2003Schema under another name; only ToString differs, returning "CustomSchema".
 */
using System.Windows.Forms;
using Obbenix.Fa.UI.Abstractions;

namespace PelriDor;


public class CustomSchema : Outlook2003Schema
{
  public CustomSchema(IPaletteManager paletteManager) : base(paletteManager) { }

  public override string ToString()
  {
    return nameof(CustomSchema);
  }
}
