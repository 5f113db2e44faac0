namespace IxtaVik
{
	/// <summary>
	/// The topics of the program's help file that a window or control opens with F1; the topic's
	/// name is its help keyword.
	/// </summary>
	public enum TzHelpTopic
	{
		CE_ObbenixInstancesWizard,
		PUserManagementControlUsers,
		PUserManagementControlGroups,
		PUserManagementControlLicenses,
		hlp_DMS_Automation,
		Tasks_Setup_BankListSync,
		Tasks_Setup_DMSTransactionSynchronization,
		tsHelpWhatIsXMLWizard,
		XMLBackupAutomation,
	}
}
