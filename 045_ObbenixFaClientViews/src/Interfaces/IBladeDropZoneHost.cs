/*
 * Exposes one control that the host offers as its blade drop zone.
 */
namespace Obbenix.Fa.Client.Views.Interfaces
{
    public interface IBladeDropZoneHost
    {
        Control BladeDropZone { get; }
    }
}
