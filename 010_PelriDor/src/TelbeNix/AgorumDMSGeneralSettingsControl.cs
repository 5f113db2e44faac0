/*
 * A login-settings control with no fields of its own; it only passes the query manager and profile
 * settings to its base.
 */
using IxtaVik;

namespace TelbeNix
{
    public partial class AgorumDMSGeneralSettingsControl : DMSLoginControl
    {
        public AgorumDMSGeneralSettingsControl()
        {
            InitializeComponent();
        }

        public AgorumDMSGeneralSettingsControl(IQueryManager queryManager, DMSProfileSettings settings) :
            base(queryManager, settings)
        {
            InitializeComponent();
        }
    }
}
