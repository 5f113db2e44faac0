namespace JalraRex.Kendox5
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.kendox.com/InfoShare", ConfigurationName = "Kendox5.Process")]
    public interface Process
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/GetProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/GetProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/GetProcessServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ProcessContract GetProcess(string connectionId, string processId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/GetProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/GetProcessResponse")]
        System.Threading.Tasks.Task<ProcessContract> GetProcessAsync(string connectionId, string processId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/GetProcesses", ReplyAction = "http://www.kendox.com/InfoShare/Process/GetProcessesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/GetProcessesServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ProcessContract[] GetProcesses(string connectionId, string[] processIds);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/GetProcesses", ReplyAction = "http://www.kendox.com/InfoShare/Process/GetProcessesResponse")]
        System.Threading.Tasks.Task<ProcessContract[]> GetProcessesAsync(string connectionId, string[] processIds);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/DeleteProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/DeleteProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/DeleteProcessServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void DeleteProcess(string connectionId, string processId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/DeleteProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/DeleteProcessResponse")]
        System.Threading.Tasks.Task DeleteProcessAsync(string connectionId, string processId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/DeleteProcesses", ReplyAction = "http://www.kendox.com/InfoShare/Process/DeleteProcessesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/DeleteProcessesServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        string[] DeleteProcesses(string connectionId, string[] processIds);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/DeleteProcesses", ReplyAction = "http://www.kendox.com/InfoShare/Process/DeleteProcessesResponse")]
        System.Threading.Tasks.Task<string[]> DeleteProcessesAsync(string connectionId, string[] processIds);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/CreateProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/CreateProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/CreateProcessServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ProcessContract CreateProcess(string connectionId, ProcessContract process, bool startImmediate);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/CreateProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/CreateProcessResponse")]
        System.Threading.Tasks.Task<ProcessContract> CreateProcessAsync(string connectionId, ProcessContract process, bool startImmediate);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/UpdateProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/UpdateProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/UpdateProcessServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ProcessContract UpdateProcess(string connectionId, ProcessContract process);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/UpdateProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/UpdateProcessResponse")]
        System.Threading.Tasks.Task<ProcessContract> UpdateProcessAsync(string connectionId, ProcessContract process);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/CloseTask", ReplyAction = "http://www.kendox.com/InfoShare/Process/CloseTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/CloseTaskServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ProcessContract CloseTask(string connectionId, string processId, string comment, bool assignUsers);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/CloseTask", ReplyAction = "http://www.kendox.com/InfoShare/Process/CloseTaskResponse")]
        System.Threading.Tasks.Task<ProcessContract> CloseTaskAsync(string connectionId, string processId, string comment, bool assignUsers);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/CloseProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/CloseProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/CloseProcessServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ProcessContract CloseProcess(string connectionId, string processId, string comment);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/CloseProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/CloseProcessResponse")]
        System.Threading.Tasks.Task<ProcessContract> CloseProcessAsync(string connectionId, string processId, string comment);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/UndoCheckOutProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/UndoCheckOutProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/UndoCheckOutProcessServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void UndoCheckOutProcess(string connectionId, string processId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/UndoCheckOutProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/UndoCheckOutProcessResponse")]
        System.Threading.Tasks.Task UndoCheckOutProcessAsync(string connectionId, string processId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/CallWebServiceUserTask", ReplyAction = "http://www.kendox.com/InfoShare/Process/CallWebServiceUserTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/CallWebServiceUserTaskServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ProcessUserTaskParameterContract CallWebServiceUserTask(string connectionId, string processId, string webServiceUrl, string currentTaskTemplateId, bool isChangeOfUsersAllowed, bool areOnlyUserGroupsFromAvailableUserGroupsAllowed, string requestType);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/CallWebServiceUserTask", ReplyAction = "http://www.kendox.com/InfoShare/Process/CallWebServiceUserTaskResponse")]
        System.Threading.Tasks.Task<ProcessUserTaskParameterContract> CallWebServiceUserTaskAsync(string connectionId, string processId, string webServiceUrl, string currentTaskTemplateId, bool isChangeOfUsersAllowed, bool areOnlyUserGroupsFromAvailableUserGroupsAllowed, string requestType);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/ForwardTask", ReplyAction = "http://www.kendox.com/InfoShare/Process/ForwardTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/ForwardTaskServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ProcessContract ForwardTask(string connectionId, string processId, string[] assignedUserIds);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/ForwardTask", ReplyAction = "http://www.kendox.com/InfoShare/Process/ForwardTaskResponse")]
        System.Threading.Tasks.Task<ProcessContract> ForwardTaskAsync(string connectionId, string processId, string[] assignedUserIds);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/StartProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/StartProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action = "http://www.kendox.com/InfoShare/Process/StartProcessServiceExceptionFault", Name = "ServiceException", Namespace = "http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        StartProcessResultContract StartProcess(string connectionId, ProcessContract process, bool assignUsers);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.kendox.com/InfoShare/Process/StartProcess", ReplyAction = "http://www.kendox.com/InfoShare/Process/StartProcessResponse")]
        System.Threading.Tasks.Task<StartProcessResultContract> StartProcessAsync(string connectionId, ProcessContract process, bool assignUsers);
    }
}
