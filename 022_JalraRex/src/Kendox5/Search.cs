namespace JalraRex.Kendox5 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Search")]
    public interface Search {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/Search", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Search/SearchServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fa" +
            "ult")]
        JalraRex.Kendox5.SearchResultContract Search(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string[] resultProperties, string resumePoint, string customSecurityToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/Search", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SearchResultContract> SearchAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string[] resultProperties, string resumePoint, string customSecurityToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchIds", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchIdsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Search/SearchIdsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fa" +
            "ult")]
        JalraRex.Kendox5.SearchResultIdsContract SearchIds(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string resumePoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchIds", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchIdsResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SearchResultIdsContract> SearchIdsAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string resumePoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchAutoSuggest", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchAutoSuggestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Search/SearchAutoSuggestServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fa" +
            "ult")]
        string[] SearchAutoSuggest(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string inputValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchAutoSuggest", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchAutoSuggestResponse")]
        System.Threading.Tasks.Task<string[]> SearchAutoSuggestAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string inputValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchCount", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Search/SearchCountServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fa" +
            "ult")]
        long SearchCount(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchCount", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchCountResponse")]
        System.Threading.Tasks.Task<long> SearchCountAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchProposal", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchProposalResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Search/SearchProposalServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fa" +
            "ult")]
        string[] SearchProposal(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string propertyTypeId, string inputValue, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchProposal", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchProposalResponse")]
        System.Threading.Tasks.Task<string[]> SearchProposalAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string propertyTypeId, string inputValue, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchProposalGlobal", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchProposalGlobalResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Search/SearchProposalGlobalServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fa" +
            "ult")]
        JalraRex.Kendox5.ProposalResultContract[] SearchProposalGlobal(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string propertyTypeId, string inputValue, int maxCount, string searchCulture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Search/SearchProposalGlobal", ReplyAction="http://www.kendox.com/InfoShare/Search/SearchProposalGlobalResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.ProposalResultContract[]> SearchProposalGlobalAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string propertyTypeId, string inputValue, int maxCount, string searchCulture);
    }
}
