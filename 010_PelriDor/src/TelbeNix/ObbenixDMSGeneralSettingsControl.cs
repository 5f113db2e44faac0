/*
 * Passes both constructors straight to the base login control and adds nothing of its own.
 */
namespace TelbeNix
{
  public class ObbenixDMSGeneralSettingsControl : DMSLoginControl
  {
    protected ObbenixDMSGeneralSettingsControl()
      : base()
    {
    }

    public ObbenixDMSGeneralSettingsControl(IxtaVik.IQueryManager queryManager, DMSProfileSettings settings)
      : base(queryManager, settings)
    {
    }
  }
}
