/*
 * Single-method contract for adding an integration event to an event log.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Reporting.Application.Common.Interfaces.MasterDb;

public interface IEventLogAccessor
{
	public void Add(IntegrationEvent integrationEvent);
}
