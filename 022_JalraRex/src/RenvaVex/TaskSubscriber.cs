/*
 * Holds a read-only pairing of a network client, an ID and an automation task type, all set once
 * in the constructor.
 */
namespace RenvaVex;

public class TaskSubscriber
{
    public readonly IxtaVik.INetClient NetClient;
    public readonly Guid              ID;
    public readonly IxtaVik.AutomationTaskType TaskType;

    public TaskSubscriber(IxtaVik.INetClient netClient, Guid id, IxtaVik.AutomationTaskType taskType)
    {
        NetClient = netClient;
        ID        = id;
        TaskType  = taskType;
    }
}
