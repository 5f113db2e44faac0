/*
 * Holds one tenant row for a cockpit: its ids, name and address are fixed at construction, while
 * only Assigned can change and notify observers.
 */
using ReactiveUI.Fody.Helpers;
using ReactiveUI;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings.AssignTenants
{


    /// <summary>
    /// This view-model allows editing a cockpit tenant
    /// </summary>
    public class CockpitTenantViewModel : ReactiveObject
    {
        public CockpitTenantViewModel(Guid cockpitId, Guid tenantId, string name, string postalCode, string city, bool assigned)
        {
            CockpitId = cockpitId;
            TenantId = tenantId;
            Name = name;
            PostalCode = postalCode;
            City = city;
            Assigned = assigned;
        }

        public Guid CockpitId { get; }

        public Guid TenantId { get; }

        public string Name { get; }

        public string PostalCode { get; }

        public string City { get; }

        /// <summary>
        /// [Reactive] has ReactiveUI.Fody weave change notification into this setter, so bound
        /// views see each toggle without hand-written RaiseAndSetIfChanged code.
        /// </summary>
        [Reactive] public bool Assigned { get; set; }

    }
}
