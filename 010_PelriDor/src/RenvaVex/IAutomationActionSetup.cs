/*
 * Builds an automation action's setup controls keyed by string and checks whether a task can be
 * saved; a second contract reacts to changes of client name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TelbeNix.Automation;
using IxtaVik;

namespace RenvaVex
{
    interface IAutomationActionSetup
    {
        Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper);

        string CanSave(AutomationTask task);
    }

    interface IClientChangedAutomationActionSetup
    {
        void ClientChanged(string clientName);
    }
}
