namespace Obbenix.Fa.Shared.Routes;

/// <summary>
/// Contains routes for api controllers.
/// </summary>
public static class ObbenixRoutes
{
	/// <summary>
	/// Finance API v1 path prefix. Used to strip the base address for Aspire service discovery.
	/// </summary>
	public const string FinanceApiV1 = "/api/finance/v1";

	/// <summary>
	/// Contains routes for tenant specification.
	/// </summary>
	public static class Tenants
	{
		#region Fields

		/// <summary>
		/// Segment name only; combined with FinanceApiV1 it gives "/api/finance/v1/tenants", which
		/// is the same path that Legacy.Tenants builds its own root from.
		/// </summary>
		private const string TenantsEndpoint = "tenants";
		/// <summary>
		/// Both this and GetAll must be compile-time constants, because every piece of a const
		/// interpolated string has to be const as well. Changing one of them to static readonly
		/// would stop all the dependent constants from compiling.
		/// </summary>
		private const string Root = $"{FinanceApiV1}/{TenantsEndpoint}";

		/// <summary>
		/// Gets the route to get all tenants.
		/// </summary>
		public const string GetAll = $"{FinanceApiV1}/{TenantsEndpoint}";

		/// <summary>
		/// Endpoint for listing all tenants.
		/// </summary>
		public static readonly RouteEndpoint All = new(
			fullPath: GetAll);

		#endregion
	}

	/// <summary>
	/// Contains routes for cockpit specification.
	/// </summary>
	public static class Cockpit
	{
		#region Fields

		/// <summary>
		/// Singular base for cockpit routes, giving for example "/api/finance/v1/cockpit/balance".
		/// Every route in Category, Dashboard and Favourites is built from this, so renaming it
		/// changes all of those paths together.
		/// </summary>
		private const string Root = $"{FinanceApiV1}/cockpit";
		/// <summary>
		/// Plural base, used only by the routes that assign cockpits to tenants, for example
		/// "/api/finance/v1/cockpits/balance/{cockpitId:guid}/tenants". Routes on this base do not
		/// share a prefix with the singular cockpit routes.
		/// </summary>
		private const string RootPlural = $"{FinanceApiV1}/cockpits";
		/// <summary>
		/// Column routes sit directly under the API prefix, not under the cockpit root. For
		/// example, GetDefault resolves to "/api/finance/v1/custom-columns/default".
		/// </summary>
		private const string ColumnRoot = $"{FinanceApiV1}/custom-columns";
		/// <summary>
		/// This is a separate tree from ColumnRoot + "/default". Deleting a default column goes to
		/// "/api/finance/v1/default/custom-columns/{id:guid}", while reading one goes to
		/// "/api/finance/v1/custom-columns/default/{id:guid}".
		/// </summary>
		private const string DefaultColumnRoot = $"{FinanceApiV1}/default/custom-columns";
		/// <summary>
		/// Used only by CostCenterPosting, giving "/api/finance/v1/cost-center/posting". It is
		/// separate from the dashboard's "/api/finance/v1/cockpit/cost-center" routes.
		/// </summary>
		private const string CostCenterRoot = $"{FinanceApiV1}/cost-center";

		#endregion

		/// <summary>
		/// Contains routes for cockpit category specification.
		/// </summary>
		public static class Category
		{
			#region Fields

			/// <summary>
			/// Gets the route for getting all categories.
			/// </summary>
			public const string GetAll = $"{Root}/category/all";

			/// <summary>
			/// Gets the route for getting all assigned categories for the current tenant.
			/// </summary>
			public const string GetAssigned = $"{Root}/category/assigned";

			/// <summary>
			/// Gets the route for getting a cockpit category by its unique identifier.
			/// </summary>
			public const string GetById = $"{Root}/category/{{categoryId:guid}}";

			/// <summary>
			/// Gets the route for creating a new cockpit category.
			/// </summary>
			public const string Post = $"{Root}/category";

			/// <summary>
			/// Gets the route for updating a cockpit category.
			/// </summary>
			public const string PutById = $"{Root}/category/{{categoryId:guid}}";

			/// <summary>
			/// Gets the route for deleting a cockpit category by its unique identifier.
			/// </summary>
			public const string DeleteById = $"{Root}/category/{{categoryId:guid}}";

			/// <summary>
			/// Route endpoint for getting all cockpit categories.
			/// </summary>
			public static readonly RouteEndpoint All = new(
				fullPath: GetAll);

			/// <summary>
			/// Route endpoint for getting all assigned cockpit categories.
			/// </summary>
			public static readonly RouteEndpoint Assigned = new(
				fullPath: GetAssigned);

			/// <summary>
			/// Route endpoint for getting a cockpit category by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ById = new(
				fullPathTemplate: GetById);

			/// <summary>
			/// Base route endpoint for cockpit category operations.
			/// </summary>
			public static readonly RouteEndpoint Base = new(
				fullPath: Post);

			#endregion
		}

		/// <summary>
		/// Contains routes for cockpit dashboard specification.
		/// </summary>
		public static class Dashboard
		{
			#region Fields

			/// <summary>
			/// Gets the route for getting all cockpit.
			/// </summary>
			public const string GetAll = $"{Root}/all";

			/// <summary>
			/// Gets the route for getting cockpit for a tenant.
			/// </summary>
			public const string GetForTenant = $"{Root}/tenants/{{tenantId:guid}}";

			/// <summary>
			/// Gets the route for getting cockpit for a category.
			/// </summary>
			public const string GetForCategory = $"{Root}/categories/{{categoryId:guid}}";

			/// <summary>
			/// Gets the route for getting the cockpit type by its unique identifier.
			/// </summary>
			public const string GetType = $"{Root}/{{cockpitId:guid}}/type";

			/// <summary>
			/// Gets the route for deleting a cockpit by its unique identifier.
			/// </summary>
			public const string DeleteById = $"{Root}/{{cockpitId:guid}}";

			/// <summary>
			/// Gets the route for getting a cost center cockpit.
			/// </summary>
			public const string GetCostCenter = $"{Root}/cost-center/{{cockpitId:guid}}";

			/// <summary>
			/// Gets the route for creating a cost center cockpit.
			/// </summary>
			public const string PostCostCenter = $"{Root}/cost-center";

			/// <summary>
			/// Gets the route for updating a cost center cockpit.
			/// </summary>
			public const string PutCostCenter = $"{Root}/cost-center";

			/// <summary>
			/// Gets the route for cloning a cost center cockpit.
			/// </summary>
			public const string CloneCostCenter = $"{Root}/cost-center/clone";

			/// <summary>
			/// Gets the route for getting cost center data for a cockpit.
			/// </summary>
			public const string GetCostCenterData = $"{Root}/cost-center/{{cockpitId:guid}}/date/{{dateFrom}}/{{dateUntil}}";

			/// <summary>
			/// Gets the route for exporting cockpits for a tenant.
			/// </summary>
			public const string ExportForTenant = $"{Root}/export/{{tenantId:guid}}";

			/// <summary>
			/// Gets the route for importing cockpits for a tenant.
			/// </summary>
			public const string ImportForTenant = $"{Root}/import/{{tenantId:guid}}";

			/// <summary>
			/// Gets the route for getting a balance cockpit.
			/// </summary>
			public const string GetBalance = $"{Root}/balance/{{cockpitId:guid}}";

			/// <summary>
			/// Gets the route for creating a balance cockpit.
			/// </summary>
			public const string PostBalance = $"{Root}/balance";

			/// <summary>
			/// Gets the route for updating a balance cockpit.
			/// </summary>
			public const string PutBalance = $"{Root}/balance";

			/// <summary>
			/// Gets the route for cloning a balance cockpit.
			/// </summary>
			public const string CloneBalance = $"{Root}/balance/clone";

			/// <summary>
			/// Gets the route for getting balance cockpit data for COA.
			/// </summary>
			public const string GetBalanceCoa = $"{Root}/balance/{{cockpitId:guid}}/coa";

			/// <summary>
			/// Gets the route for getting balance cockpit data for COA by fiscal year.
			/// </summary>
			public const string GetBalanceCoaByFiscalYear = $"{Root}/balance/{{cockpitId:guid}}/coa/fiscal-years/{{fiscalYear}}";

			/// <summary>
			/// Gets the route for assigning a balance cockpit to tenants.
			/// </summary>
			public const string AssignBalance = $"{RootPlural}/balance/{{cockpitId:guid}}/tenants";

			/// <summary>
			/// Gets the route for assigning a cost center cockpit to tenants.
			/// </summary>
			public const string AssignCostCenter = $"{RootPlural}/cost-center/{{cockpitId:guid}}/tenants";

			/// <summary>
			/// Route endpoint for getting all cockpits.
			/// </summary>
			public static readonly RouteEndpoint All = new(
				fullPath: GetAll);

			/// <summary>
			/// Route endpoint for getting cockpits for a tenant.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ForTenant = new(
				fullPathTemplate: GetForTenant);

			/// <summary>
			/// Route endpoint for getting cockpits for a category.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ForCategory = new(
				fullPathTemplate: GetForCategory);

			/// <summary>
			/// Route endpoint for getting the cockpit type.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Type = new(
				fullPathTemplate: GetType);

			/// <summary>
			/// Route endpoint for deleting a cockpit.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Delete = new(
				fullPathTemplate: DeleteById);

			/// <summary>
			/// Route endpoint for getting a cost center cockpit.
			/// </summary>
			public static readonly RouteEndpoint<Guid> CostCenter = new(
				fullPathTemplate: GetCostCenter);

			/// <summary>
			/// Base route endpoint for cost center cockpit operations.
			/// </summary>
			public static readonly RouteEndpoint CostCenterBase = new(
				fullPath: PostCostCenter);

			/// <summary>
			/// Route endpoint for cloning a cost center cockpit.
			/// </summary>
			public static readonly RouteEndpoint CostCenterClone = new(
				fullPath: CloneCostCenter);

			/// <summary>
			/// Route endpoint for getting cost center data.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string, string> CostCenterData = new(
				fullPathTemplate: GetCostCenterData);

			/// <summary>
			/// Route endpoint for exporting cockpits.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Export = new(
				fullPathTemplate: ExportForTenant);

			/// <summary>
			/// Route endpoint for importing cockpits.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Import = new(
				fullPathTemplate: ImportForTenant);

			/// <summary>
			/// Route endpoint for getting a balance cockpit.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Balance = new(
				fullPathTemplate: GetBalance);

			/// <summary>
			/// Base route endpoint for balance cockpit operations.
			/// </summary>
			public static readonly RouteEndpoint BalanceBase = new(
				fullPath: PostBalance);

			/// <summary>
			/// Route endpoint for cloning a balance cockpit.
			/// </summary>
			public static readonly RouteEndpoint BalanceClone = new(
				fullPath: CloneBalance);

			/// <summary>
			/// Route endpoint for getting COA data for a balance cockpit.
			/// </summary>
			public static readonly RouteEndpoint<Guid> BalanceCoa = new(
				fullPathTemplate: GetBalanceCoa);

			/// <summary>
			/// Route endpoint for getting COA data for a balance cockpit by fiscal year.
			/// </summary>
			public static readonly RouteEndpoint<Guid, int> BalanceCoaByFiscalYear = new(
				fullPathTemplate: GetBalanceCoaByFiscalYear);

			/// <summary>
			/// Route endpoint for assigning a balance cockpit to tenants.
			/// </summary>
			public static readonly RouteEndpoint<Guid> BalanceAssign = new(
				fullPathTemplate: AssignBalance);

			/// <summary>
			/// Route endpoint for assigning a cost center cockpit to tenants.
			/// </summary>
			public static readonly RouteEndpoint<Guid> CostCenterAssign = new(
				fullPathTemplate: AssignCostCenter);

			#endregion
		}

		/// <summary>
		/// Contains routes for cockpit favourites.
		/// </summary>
		public static class Favourites
		{
			#region Fields

			/// <summary>
			/// Gets the route to get favourite status for a user.
			/// </summary>
			public const string Get = $"{Root}/{{cockpitId:guid}}/favourites";

			/// <summary>
			/// Gets the route to add a favourite.
			/// </summary>
			public const string Post = $"{Root}/{{cockpitId:guid}}/favourites";

			/// <summary>
			/// Gets the route to remove a favourite.
			/// </summary>
			public const string Delete = $"{Root}/{{cockpitId:guid}}/favourites";

			/// <summary>
			/// Base route endpoint for favourites operations.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Base = new(
				fullPathTemplate: Post);

			#endregion
		}

		/// <summary>
		/// Contains routes for dashboard column specification.
		/// </summary>
		public static class Column
		{
			#region Fields

			/// <summary>
			/// Gets the route for getting all default dashboard columns.
			/// </summary>
			public const string GetAll = $"{ColumnRoot}/all";

			/// <summary>
			/// Gets the route for getting a columns by their unique identifier.
			/// </summary>
			public const string GetById = $"{ColumnRoot}/{{id:guid}}";

			/// <summary>
			/// Gets the route for getting all default dashboard columns.
			/// </summary>
			public const string GetDefault = $"{ColumnRoot}/default";

			/// <summary>
			/// Gets the route for getting all default dashboard columns by their columns ID.
			/// </summary>
			public const string GetDefaultById = $"{ColumnRoot}/default/{{id:guid}}";

			/// <summary>
			/// Gets the route for creating a new columns.
			/// </summary>
			public const string Post = $"{ColumnRoot}";

			/// <summary>
			/// Gets the route for saving multiple columns for cockpits.
			/// </summary>
			public const string Put = $"{ColumnRoot}";

			/// <summary>
			/// Gets the route for adding multiple columns for a cockpit.
			/// </summary>
			public const string PostForCockpit = $"{ColumnRoot}/{{cockpitId:guid}}";

			/// <summary>
			/// Gets the route for deleting a column by its unique identifier.
			/// </summary>
			public const string DeleteById = $"{ColumnRoot}/{{id:guid}}";

			/// <summary>
			/// Gets the route for deleting a default column by its unique identifier.
			/// </summary>
			public const string DeleteDefaultById = $"{DefaultColumnRoot}/{{id:guid}}";

			/// <summary>
			/// Route endpoint for getting all columns.
			/// </summary>
			public static readonly RouteEndpoint All = new(
				fullPath: GetAll);

			/// <summary>
			/// Route endpoint for getting a column by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ById = new(
				fullPathTemplate: GetById);

			/// <summary>
			/// Route endpoint for getting default columns.
			/// </summary>
			public static readonly RouteEndpoint Default = new(
				fullPath: GetDefault);

			/// <summary>
			/// Route endpoint for getting a default column by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> DefaultById = new(
				fullPathTemplate: GetDefaultById);

			/// <summary>
			/// Base route endpoint for column operations.
			/// </summary>
			public static readonly RouteEndpoint Base = new(
				fullPath: Post);

			/// <summary>
			/// Route endpoint for cockpit column operations.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ForCockpit = new(
				fullPathTemplate: PostForCockpit);

			/// <summary>
			/// Route endpoint for deleting a default column.
			/// </summary>
			public static readonly RouteEndpoint<Guid> DeleteDefault = new(
				fullPathTemplate: DeleteDefaultById);

			#endregion
		}

		/// <summary>
		/// Contains routes for cost center posting specification.
		/// </summary>
		public static class CostCenterPosting
		{
			#region Fields

			/// <summary>
			/// Gets the route for getting cost center posting settings.
			/// </summary>
			public const string Get = $"{CostCenterRoot}/posting";

			/// <summary>
			/// Gets the route for saving cost center posting settings.
			/// </summary>
			public const string Put = $"{CostCenterRoot}/posting";

			/// <summary>
			/// Route endpoint for cost center posting.
			/// </summary>
			public static readonly RouteEndpoint Base = new(
				fullPath: Get);

			#endregion
		}
	}

	/// <summary>
	/// Contains routes for the Finance system.
	/// </summary>
	public static class Legacy
	{
		#region Fields

		/// <summary>
		/// Legacy routes add no segment of their own, so they share the same path space as the
		/// cockpit, reporting and VAT routes under FinanceApiV1.
		/// </summary>
		private const string Root = FinanceApiV1;

		#endregion

		/// <summary>
		/// Contains routes for endpoints provided by the Finance system.
		/// </summary>
		public static class Tenants
		{
			#region Fields

			/// <summary>
			/// Expands to "/api/finance/v1/tenants", the same string as
			/// ObbenixRoutes.Tenants.GetAll. The routes here only add an id or "import-data" after
			/// it.
			/// </summary>
			private const string TenantsRoot = $"{Root}/tenants";

			/// <summary>
			/// Gets the route for get an existing tenant.
			/// </summary>
			public const string GetById = $"{TenantsRoot}/{{tenantId:guid}}";

			/// <summary>
			/// Gets the route for get an existing tenant.
			/// </summary>
			public const string GetProvisioningStatusById = $"{TenantsRoot}/{{tenantId:guid}}/provisioning-status";

			/// <summary>
			/// Gets the route for deleting an tenant by its unique identifier and all associated data including
			/// files on disk.
			/// </summary>
			public const string Delete = $"{TenantsRoot}/{{tenantId:guid}}";

			/// <summary>
			/// Gets the route for exporting tenant data.
			/// </summary>
			public const string GetImport = $"{TenantsRoot}/{{tenantId:guid}}/import-data";

			/// <summary>
			/// Gets the route for importing tenant data.
			/// </summary>
			public const string PostImport = $"{TenantsRoot}/import-data";

			/// <summary>
			/// Route endpoint for getting a legacy tenant by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ById = new(
				fullPathTemplate: GetById);

			/// <summary>
			/// Route endpoint for getting a legacy tenant provisioning status by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ProvisioningStatusById = new(
				fullPathTemplate: GetProvisioningStatusById);

			/// <summary>
			/// Route endpoint for removing a legacy tenant by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Remove = new(
				fullPathTemplate: Delete);

			/// <summary>
			/// Route endpoint for importing a tenant for a given ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Import = new(
				fullPathTemplate: GetImport);

			/// <summary>
			/// Route endpoint for importing a tenant data.
			/// </summary>
			public static readonly RouteEndpoint ImportPost = new(
				fullPath: PostImport);

			#endregion
		}

		/// <summary>
		/// Contains routes for endpoints provided by the Finance system.
		/// </summary>
		public static class Gl
		{
			#region Fields

			/// <summary>
			/// Every root below hangs directly off FinanceApiV1. For example, GetPostings is
			/// exactly "/api/finance/v1/postings".
			/// </summary>
			private const string PostingsRoot = $"{Root}/postings";
			/// <summary>
			/// Transaction templates use "{transactionId}" with no ":guid" constraint, unlike the
			/// VAT report templates built on this same root.
			/// </summary>
			private const string TransactionRoot = $"{Root}/transactions";
			/// <summary>
			/// GetBudgetById takes a "{fiscalYearId}" parameter, and its typed endpoint is
			/// RouteEndpoint&lt;int&gt;, not Guid.
			/// </summary>
			private const string BudgetsRoot = $"{Root}/budgets";
			/// <summary>
			/// Singular "coa" serves the "all" and "tree" routes. It is distinct from CoasRoot, so
			/// "/coa/all" and "/coas" are two different paths.
			/// </summary>
			private const string CoaRoot = $"{Root}/coa";
			/// <summary>
			/// Plural "coas" serves the routes whose comments mark them as legacy.
			/// GetCoasLegacyById is typed with an int id.
			/// </summary>
			private const string CoasRoot = $"{Root}/coas";
			/// <summary>
			/// GetAccountPostings is typed RouteEndpoint&lt;int&gt;, so the account id is formatted
			/// as a number in "/api/finance/v1/accounts/{accountId}/postings".
			/// </summary>
			private const string AccountRoot = $"{Root}/accounts";
			/// <summary>
			/// Only GetAllReminders uses this root, which gives "/api/finance/v1/reminder/levels".
			/// That is a different path from ReminderLevelsRoot below.
			/// </summary>
			private const string ReminderRoot = $"{Root}/reminder";
			/// <summary>
			/// Hyphenated "reminder-levels" gives "/api/finance/v1/reminder-levels". It is not the
			/// same path as "reminder/levels" above.
			/// </summary>
			private const string ReminderLevelsRoot = $"{Root}/reminder-levels";
			/// <summary>
			/// Reading and saving reminder texts share this one path and differ only by HTTP
			/// method.
			/// </summary>
			private const string ReminderTextsRoot = $"{Root}/reminder-texts";

			/// <summary>
			/// Gets the route for get a paginated, sorted and filtered list of journaled entries.
			/// </summary>
			public const string GetPostings = PostingsRoot;

			/// <summary>
			/// Gets the route for mutating a posting's date.
			/// </summary>
			public const string MutateDatePostings = $"{PostingsRoot}/mutation/date";

			/// <summary>
			/// Gets the route for mutating a posting's VAT identifier.			
			/// </summary>
			public const string MutateVatPostings = $"{PostingsRoot}/mutation/vat";

			/// <summary>
			/// Gets the route for mutating a posting's account.			
			/// </summary>
			public const string MutateAccountPostings = $"{PostingsRoot}/mutation/account";

			/// <summary>
			/// Gets the route for mutating a posting's document group.
			/// </summary>
			public const string MutateDocGroupPostings = $"{PostingsRoot}/mutation/doc-group";
						
			/// <summary>
			/// Gets the route for mutating a posting's text.			
			/// </summary>			
			public const string MutateTextPostings = $"{PostingsRoot}/mutation/text";

			/// <summary>
			/// Gets the route for store a simple compound transaction in the journal.
			/// </summary>
			public const string PostSimpleTransaction = $"{TransactionRoot}/simple";

			/// <summary>
			/// Gets the route for remove a posted VAT report transaction from the journal.
			/// </summary>
			public const string DeleteVatReportTransaction = $"{TransactionRoot}/vat-report/transactions/{{transactionId}}";

			/// <summary>
			/// Gets the route for get transactions by transaction identifier.			
			/// </summary>
			public const string GetTransaction = $"{TransactionRoot}/{{transactionId}}";

			/// <summary>
			/// Gets the route for get a list of budgets.			
			/// </summary>
			public const string GetBudgets = $"{BudgetsRoot}";

			/// <summary>
			/// Gets the route for get budget by fiscal year.			
			/// </summary>
			public const string GetBudgetById = $"{BudgetsRoot}/{{fiscalYearId}}";

			/// <summary>
			/// Gets the route for get all chart-of-accounts.
			/// </summary>
			public const string GetAllCoas = $"{CoaRoot}/all";

			/// <summary>
			/// Gets the route for report-aware chart-of-account tree for a legacy fiscal year.
			/// </summary>
			public const string GetCoaTree = $"{CoaRoot}/tree/{{fiscalYear}}";

			/// <summary>
			/// Legacy route for get all chart-of-accounts.			
			/// </summary>
			public const string GetCoasLegacy = $"{CoasRoot}";

			/// <summary>
			/// Legacy route for get chart-of-accounts by ID.
			/// </summary>
			public const string GetCoasLegacyById = $"{CoasRoot}/{{coaId}}";

			/// <summary>
			/// Gets the route for get all accounts.
			/// </summary>
			public const string GetAllAccounts = $"{AccountRoot}";

			/// <summary>
			/// Gets the route for get account postings.			
			/// </summary>
			public const string GetAccountPostings = $"{AccountRoot}/{{accountId}}/postings";

			/// <summary>
			/// Gets the route for get all reminders.			
			/// </summary>
			public const string GetAllReminders = $"{ReminderRoot}/levels";

			/// <summary>
			/// Gets the route for get all reminder levels.
			/// </summary>
			public const string GetAllReminderLevels = $"{ReminderLevelsRoot}";

			/// <summary>
			/// Gets the route for get all reminder texts.
			/// </summary>
			public const string GetReminderTexts = $"{ReminderTextsRoot}";

			/// <summary>
			/// Gets the route for saving reminder texts.
			/// </summary>
			public const string PostReminderTexts = $"{ReminderTextsRoot}";

			/// <summary>
			/// Gets the route for getting a VAT report as a compound transaction draft.
			/// </summary>
			public const string GetVatReportCompoundTransaction = $"{TransactionRoot}/vat-report/compound/{{reportId:guid}}";

			/// <summary>
			/// Gets the route for getting a VAT report as a payable-invoice transaction draft.
			/// </summary>
			public const string GetVatReportPayableInvoiceTransaction = $"{TransactionRoot}/vat-report/payable-invoice/{{reportId:guid}}";

			/// <summary>
			/// Legacy route endpoint for postings.
			/// </summary>
			public static readonly RouteEndpoint Postings = new(
				fullPath: GetPostings);

			/// <summary>
			/// Legacy route endpoint for posting date mutation.
			/// </summary>
			public static readonly RouteEndpoint MutateDate = new(
				fullPath: MutateDatePostings);

			/// <summary>
			/// Legacy route endpoint for posting VAT mutation.
			/// </summary>
			public static readonly RouteEndpoint MutateVat = new(
				fullPath: MutateVatPostings);

			/// <summary>
			/// Legacy route endpoint for posting account mutation.
			/// </summary>
			public static readonly RouteEndpoint MutateAccount = new(
				fullPath: MutateAccountPostings);

			/// <summary>
			/// Legacy route endpoint for posting document group mutation.
			/// </summary>
			public static readonly RouteEndpoint MutateDocGroup = new(
				fullPath: MutateDocGroupPostings);

			/// <summary>
			/// Legacy route endpoint for posting text mutation.
			/// </summary>
			public static readonly RouteEndpoint MutateText = new(
				fullPath: MutateTextPostings);

			/// <summary>
			/// Legacy route endpoint for simple transaction posting.
			/// </summary>
			public static readonly RouteEndpoint SimpleTransaction = new(
				fullPath: PostSimpleTransaction);

			/// <summary>
			/// Legacy route endpoint for VAT report transaction deletion.
			/// </summary>
			public static readonly RouteEndpoint<Guid> DeleteVatTransaction = new(
				fullPathTemplate: DeleteVatReportTransaction);

			/// <summary>
			/// Legacy route endpoint for transaction by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Transaction = new(
				fullPathTemplate: GetTransaction);

			/// <summary>
			/// Legacy route endpoint for VAT report compound transaction.
			/// </summary>
			public static readonly RouteEndpoint<Guid> VatReportCompound = new(
				fullPathTemplate: GetVatReportCompoundTransaction);

			/// <summary>
			/// Legacy route endpoint for VAT report payable-invoice transaction.
			/// </summary>
			public static readonly RouteEndpoint<Guid> VatReportPayable = new(
				fullPathTemplate: GetVatReportPayableInvoiceTransaction);

			/// <summary>
			/// Legacy route endpoint for budgets.
			/// </summary>
			public static readonly RouteEndpoint Budgets = new(
				fullPath: GetBudgets);

			/// <summary>
			/// Legacy route endpoint for budget by fiscal year.
			/// </summary>
			public static readonly RouteEndpoint<int> BudgetById = new(
				fullPathTemplate: GetBudgetById);

			/// <summary>
			/// Legacy route endpoint for all COAs.
			/// </summary>
			public static readonly RouteEndpoint AllCoas = new(
				fullPath: GetAllCoas);

			/// <summary>
			/// Legacy route endpoint for COAs.
			/// </summary>
			public static readonly RouteEndpoint CoasLegacy = new(
				fullPath: GetCoasLegacy);

			/// <summary>
			/// Legacy route endpoint for COA by ID.
			/// </summary>
			public static readonly RouteEndpoint<int> CoasLegacyById = new(
				fullPathTemplate: GetCoasLegacyById);

			/// <summary>
			/// Legacy route endpoint for report-aware COA tree by fiscal year.
			/// </summary>
			public static readonly RouteEndpoint<int> CoaTree = new(
				fullPathTemplate: GetCoaTree);

			/// <summary>
			/// Legacy route endpoint for all accounts.
			/// </summary>
			public static readonly RouteEndpoint AllAccounts = new(
				fullPath: GetAllAccounts);

			/// <summary>
			/// Legacy route endpoint for account postings.
			/// </summary>
			public static readonly RouteEndpoint<int> AccountPostings = new(
				fullPathTemplate: GetAccountPostings);

			/// <summary>
			/// Legacy route endpoint for all reminders.
			/// </summary>
			public static readonly RouteEndpoint AllReminders = new(
				fullPath: GetAllReminders);

			/// <summary>
			/// Legacy route endpoint for all reminder levels.
			/// </summary>
			public static readonly RouteEndpoint AllReminderLevels = new(
				fullPath: GetAllReminderLevels);

			/// <summary>
			/// Legacy route endpoint for reminder texts.
			/// </summary>
			public static readonly RouteEndpoint ReminderTexts = new(
				fullPath: GetReminderTexts);

			#endregion
		}

		/// <summary>
		/// Contains routes for user access specification.
		/// </summary>
		public static class UserAccess
		{
			#region Fields

			/// <summary>
			/// Expands to "/api/finance/v1/user-access". The only route built on it is
			/// "me/permissions".
			/// </summary>
			private const string RootEndpoint = $"{Root}/user-access";

			/// <summary>
			/// Gets the route for retrieving the permissions of the authenticated user.
			/// </summary>
			public const string GetMyPermissions = $"{RootEndpoint}/me/permissions";

			/// <summary>
			/// Endpoint for retrieving the permissions of the authenticated user.
			/// </summary>
			public static readonly RouteEndpoint MyPermissions = new(
				fullPath: GetMyPermissions);

			#endregion
		}

		/// <summary>
		/// Contains routes for authentication specification.
		/// </summary>
		public static class Auth
		{
			#region Fields

			/// <summary>
			/// The token route resolves to "/api/finance/v1/connect/token", under the same prefix
			/// as the rest of the API.
			/// </summary>
			private const string RootEndpoint = $"{Root}/connect";

			/// <summary>
			/// Gets the route for authenticating a user.
			/// </summary>
			public const string PostToken = $"{RootEndpoint}/token";

			/// <summary>
			/// Endpoint for authenticating a user.
			/// </summary>
			public static readonly RouteEndpoint Token = new(
				fullPath: PostToken);

			#endregion
		}
	}

	/// <summary>
	/// Contains routes for reporting module specification.
	/// </summary>
	public static class Reporting
	{
		#region Fields

		/// <summary>
		/// Segment name only. Every Reporting nested class prefixes its routes with the Root that
		/// is built from it.
		/// </summary>
		private const string ReportingEndpoint = "reporting";
		/// <summary>
		/// Expands to "/api/finance/v1/reporting". Reports, Presets, ReportJobs, Attachments and
		/// Import each add their own segment after it.
		/// </summary>
		private const string Root = $"{FinanceApiV1}/{ReportingEndpoint}";

		#endregion

		/// <summary>
		/// Favorites routes.
		/// </summary>
		public static class Favorites
		{
			#region Fields

			/// <summary>
			/// Gets the route for getting all reporting favorites for the current user.
			/// </summary>
			public const string GetFavorites = $"{Root}/favorites";

			/// <summary>
			/// Gets the route for getting the favorite categories for the current user.
			/// </summary>
			public const string GetFavoriteCategories = $"{Root}/favorites/categories";

			/// <summary>
			/// Endpoint for getting all favorites.
			/// </summary>
			public static readonly RouteEndpoint FavoritesEndpoint = new(
				fullPath: GetFavorites);

			/// <summary>
			/// Endpoint for getting favorite categories.
			/// </summary>
			public static readonly RouteEndpoint CategoriesEndpoint = new(
				fullPath: GetFavoriteCategories);

			#endregion
		}

		/// <summary>
		/// Available items routes.
		/// </summary>
		public static class AvailableItems
		{
			#region Fields

			/// <summary>
			/// Gets the route for getting available report jobs with CSV fields.
			/// </summary>
			public const string Get = $"{Root}/available-items";

			/// <summary>
			/// Endpoint for getting available items.
			/// </summary>
			public static readonly RouteEndpoint Endpoint = new(
				fullPath: Get);

			#endregion
		}

		/// <summary>
		/// Reports routes.
		/// </summary>
		public static class Reports
		{
			#region Fields

			/// <summary>
			/// Kept as a separate constant so that ReportsRoot stays a compile-time constant built
			/// from const parts.
			/// </summary>
			private const string Rep = "reports";
			/// <summary>
			/// Expands to "/api/finance/v1/reporting/reports". Many routes here reuse one path for
			/// GET, POST, PUT and DELETE, such as "{reportId}/favorites", and differ only by HTTP
			/// method.
			/// </summary>
			private const string ReportsRoot = $"{Root}/{Rep}";
			/// <summary>
			/// Shared segment for the report migration-data routes. For example,
			/// GetCustomMigrationDataAll is ".../reports/migration-data/custom/all". That sits
			/// beside ".../migration-data/custom/{reportId}", so the literal "all" and "categories"
			/// segments share a position with the parameter.
			/// </summary>
			private const string MigrationData = "migration-data";

			/// <summary>
			/// Gets the route for resetting the standard reports.
			/// </summary>
			public const string PostResetStandardReports = $"{ReportsRoot}/reset-standard-reports";

			/// <summary>
			/// Gets the route for getting default reports.
			/// </summary>
			public const string GetDefaults = $"{ReportsRoot}/defaults";

			/// <summary>
			/// Gets the route for getting custom reports.
			/// </summary>
			public const string GetCustom = $"{ReportsRoot}/custom";

			/// <summary>
			/// Gets the route for getting all reports.
			/// </summary>
			public const string GetAll = $"{ReportsRoot}/all";

			/// <summary>
			/// Gets the route for getting favorite reports.
			/// </summary>
			public const string GetFavorites = $"{ReportsRoot}/favorites";

			/// <summary>
			/// Gets the route for getting report types.
			/// </summary>
			public const string GetTypes = $"{ReportsRoot}/types";

			/// <summary>
			/// Gets the route for getting report localizations including custom reports.
			/// </summary>
			public const string GetLocalizations = $"{ReportsRoot}/localizations";

			/// <summary>
			/// Gets the route for getting vat review reports (VAT report types and localized types).
			/// </summary>
			public const string GetVatReview = $"{ReportsRoot}/vat-review";

			/// <summary>
			/// Gets the route for getting the report by ID.
			/// </summary>
			public const string GetById = $"{ReportsRoot}/{{reportId}}";

			/// <summary>
			/// Gets the route for getting report body by ID.
			/// </summary>
			public const string GetBodyById = $"{ReportsRoot}/{{reportId}}/body";

			/// <summary>
			/// Gets the route for getting report settings by ID.
			/// </summary>
			public const string GetSettingsById = $"{ReportsRoot}/{{reportId}}/settings";

			/// <summary>
			/// Gets the route for getting report visibility by ID.
			/// </summary>
			public const string GetVisibilityById = $"{ReportsRoot}/{{reportId}}/visibility";

			/// <summary>
			/// Gets the route for getting report localizations names by ID.
			/// </summary>
			public const string GetLocalizationsById = $"{ReportsRoot}/{{reportId}}/localizations";

			/// <summary>
			/// Gets the route for applying a default reports.
			/// </summary>
			public const string PostDefaults = $"{ReportsRoot}/defaults";

			/// <summary>
			/// Gets the route for creating a new custom report.
			/// </summary>
			public const string PostCustom = $"{ReportsRoot}/custom";

			/// <summary>
			/// Gets the route to update the name of a report body.
			/// </summary>
			public const string PostBodyById = $"{ReportsRoot}/{{reportId}}/body";

			/// <summary>
			/// Gets the route to clone an existing custom report.
			/// </summary>
			public const string PostCloneById = $"{ReportsRoot}/{{reportId}}/clone/";

			/// <summary>
			/// Gets the route for moving a default report visibility.
			/// </summary>
			public const string PostVisibilityById = $"{ReportsRoot}/{{reportId}}/visibility";

			/// <summary>
			/// Gets the route for localizing the report body of pre-defined reports.
			/// </summary>
			public const string PostDefaultsLocalizations = $"{ReportsRoot}/defaults/localizations";

			/// <summary>
			/// Gets the route for creating localizations for a custom report.
			/// </summary>
			public const string PostCustomLocalizations = $"{ReportsRoot}/custom/localizations";
			
			/// <summary>
			/// Gets the route for importing the migration data.
			/// </summary>
			public const string PostDefaultsMigrationData = $"{ReportsRoot}/defaults/migration-data";

			/// <summary>
			/// Gets the route to update the report settings.
			/// </summary>
			public const string PutSettingsById = $"{ReportsRoot}/{{reportId}}/settings";

			/// <summary>
			/// Gets the route for deleting a favorite report by ID.
			/// </summary>
			public const string DeleteById = $"{ReportsRoot}/{{reportId}}";

			/// <summary>
			/// Admin list of all custom reports.
			/// </summary>
			public const string GetAdminList = $"{ReportsRoot}/admin";

			/// <summary>
			/// Admin bulk delete of custom reports.
			/// </summary>
			public const string PostAdminBulkDelete = $"{ReportsRoot}/admin/bulk-delete";

			/// <summary>
			/// Gets the route for deleting a report visibility by report ID.
			/// </summary>
			public const string DeleteVisibilityById = $"{ReportsRoot}/{{reportId}}/visibility";

			/// <summary>
			/// Gets the route for determining whether report is favorite by ID.
			/// </summary>
			public const string GetFavoritesById = $"{ReportsRoot}/{{reportId}}/favorites";

			/// <summary>
			/// Gets the route for toggling a favorite report by ID.
			/// </summary>
			public const string PostFavoritesById = $"{ReportsRoot}/{{reportId}}/favorites";

			/// <summary>
			/// Gets the route for toggling a favorite report on by ID.
			/// </summary>
			public const string DeleteFavoritesById = $"{ReportsRoot}/{{reportId}}/favorites";

			/// <summary>
			/// Gets the route for toggling Auto Refresh on by ID.
			/// </summary>
			public const string PostAutoRefreshById = $"{ReportsRoot}/{{reportId}}/auto-refresh";

			/// <summary>
			/// Gets the route for toggling Auto Refresh off by ID.
			/// </summary>
			public const string DeleteAutoRefreshById = $"{ReportsRoot}/{{reportId}}/auto-refresh";
			
			/// <summary>
			/// Gets the route for retrieving a report preview.
			/// </summary>
			public const string PostPreviewById = $"{ReportsRoot}/{{reportId}}/preview/";

			/// <summary>
			/// Gets the route for retrieving customer document options.
			/// </summary>
			public const string GetCustomerDocumentOptions = $"{ReportsRoot}/customer-document/options";

			/// <summary>
			/// Gets the route for saving customer document options.
			/// </summary>
			public const string PostCustomerDocumentOptions = $"{ReportsRoot}/customer-document/options/";

			/// <summary>
			/// Gets the route for getting report strings for a report.
			/// </summary>
			public const string GetReportStringsById = $"{ReportsRoot}/{{reportId}}/report-strings";

			/// <summary>
			/// Gets the route for getting localized report strings for a report.
			/// </summary>
			public const string GetReportStringsLocalized = $"{ReportsRoot}/{{reportId}}/report-strings/localized";

			/// <summary>
			/// Gets the route for updating report strings for a report.
			/// </summary>
			public const string PostReportStringsById = $"{ReportsRoot}/{{reportId}}/report-strings";

			/// <summary>
			/// Gets the migration data for default reports.
			/// </summary>
			public const string GetDefaultsMigrationData = $"{ReportsRoot}/{MigrationData}/defaults";

			/// <summary>
			/// Gets the route for retrieving all custom report body entities for a specific tenant.
			/// </summary>
			public const string GetCustomMigrationDataAllForTenant  = $"{ReportsRoot}/{MigrationData}/custom";

			/// <summary>
			/// Gets the route for retrieving all custom report body entities across all tenants.
			/// </summary>
			public const string GetCustomMigrationDataAll = $"{ReportsRoot}/{MigrationData}/custom/all";

			/// <summary>
			/// Gets the route for getting a reports migration data by ID.
			/// </summary>
			public const string GetByIdMigrationData = $"{ReportsRoot}/{MigrationData}/custom/{{reportId}}";

			/// <summary>
			/// Gets the route for getting a reports migration data by filter, page info and tenant ID.
			/// </summary>
			public const string PostCustomMigrationData = $"{ReportsRoot}/{MigrationData}/custom";
			
			/// <summary>
			/// Gets the route for retrieving custom report body entities for a specific tenant filtered by category.
			/// </summary>
			public const string GetCustomMigrationData  = $"{ReportsRoot}/{MigrationData}/custom/categories/{{categoryName}}";

			/// <summary>
			/// Gets the route for retrieving report categories.
			/// </summary>
			public const string GetReportCategories = $"{ReportsRoot}/categories";

			/// <summary>
			/// Gets the route for retrieving group-scoped visibility settings for reports of the current tenant.
			/// </summary>
			public const string GetGroupVisibilityByKey = $"{ReportsRoot}/group-visibility/{{userGroupKey}}";

			/// <summary>
			/// Gets the route for updating the hidden reports for a specific user group.
			/// </summary>
			public const string PostGroupHiddenReportsByKey = $"{ReportsRoot}/group-visibility/{{userGroupKey}}";

			/// <summary>
			/// Gets the route for retrieving the next free preset copy name.
			/// </summary>
			public const string PresetGetNextName = $"{ReportsRoot}/{{reportId}}/presets/next-name";

			/// <summary>
			/// Gets the route for retrieving the next free preset copy name for a given source preset.
			/// </summary>
			public const string PresetPostNextCopyName = $"{ReportsRoot}/{{reportId}}/presets/next-copy-name";

			/// <summary>
			/// Gets the route for retrieving localized system preset names.
			/// </summary>
			public const string PresetGetLocalizedNames = $"{ReportsRoot}/{{reportId}}/presets/localized-names";

			/// <summary>
			/// Gets the route for creating a copy of an existing custom preset.
			/// </summary>
			public const string PresetPostCreate = $"{ReportsRoot}/{{reportId}}/presets/date/{{date}}";

			/// <summary>
			/// Gets the route for applying a default preset reset.
			/// </summary>
			public const string PresetPostApplyReset = $"{ReportsRoot}/{{reportId}}/presets/date/{{date}}/default/reset";

			/// <summary>
			/// Gets the route for applying a default preset overwrite.
			/// </summary>
			public const string PresetPostApplyOverwrite = $"{ReportsRoot}/{{reportId}}/presets/date/{{date}}/default/overwrite/{{presetId}}";

			/// <summary>
			/// Gets the route for renaming a custom preset.
			/// </summary>
			public const string PresetPutRename = $"{ReportsRoot}/{{reportId}}/presets/{{presetId}}";

			/// <summary>
			/// Gets the route for deleting a custom preset.
			/// </summary>
			public const string PresetDeleteById = $"{ReportsRoot}/{{reportId}}/presets/{{presetId}}";

			/// <summary>
			/// Gets the route for saving values for a specific preset and date.
			/// </summary>
			public const string PresetPostSaveValue = $"{ReportsRoot}/{{reportId}}/presets/{{presetId}}/value/date/{{date}}";

			/// <summary>
			/// Gets the route for saving values for the default preset and date.
			/// </summary>
			public const string PresetPostSaveValueDefault = $"{ReportsRoot}/{{reportId}}/presets/value/date/{{date}}";

			/// <summary>
			/// Gets the route for retrieving aggregated default preset values for a specific date.
			/// </summary>
			public const string PresetGetDefaultValue = $"{ReportsRoot}/{{reportId}}/presets/value/date/{{date}}";

			/// <summary>
			/// Gets the route for retrieving localized aggregated default preset values for a specific date.
			/// </summary>
			public const string PresetGetDefaultValueLocalized = $"{ReportsRoot}/{{reportId}}/presets/value/date/{{date}}/localized";

			/// <summary>
			/// Endpoint for default reports.
			/// </summary>
			public static readonly RouteEndpoint Defaults = new(
				fullPath: GetDefaults);

			/// <summary>
			/// Endpoint for creating a custom report.
			/// </summary>
			public static readonly RouteEndpoint Custom = new(
				fullPath: PostCustom);

			/// <summary>
			/// Endpoint for listing all reports.
			/// </summary>
			public static readonly RouteEndpoint All = new(
				fullPath: GetAll);

			/// <summary>
			/// Endpoint for listing favorite reports.
			/// </summary>
			public static readonly RouteEndpoint Favorites = new(
				fullPath: GetFavorites);

			/// <summary>
			/// Endpoint for retrieving report types.
			/// </summary>
			public static readonly RouteEndpoint Types = new(
				fullPath: GetTypes);

			/// <summary>
			/// Endpoint for retrieving report localizations including custom reports.
			/// </summary>
			public static readonly RouteEndpoint Localizations = new(
				fullPath: GetLocalizations);

			/// <summary>
			/// Endpoint for retrieving vat review reports.
			/// </summary>
			public static readonly RouteEndpoint VatReview = new(
				fullPath: GetVatReview);

			/// <summary>
			/// Endpoint for getting or deleting report by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ById = new(
				fullPathTemplate: DeleteById);

			/// <summary>
			/// Endpoint for getting report body by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Body = new(
				fullPathTemplate: GetBodyById);

			/// <summary>
			/// Endpoint for getting or updating report settings by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Settings = new(
				fullPathTemplate: PutSettingsById);

			/// <summary>
			/// Endpoint for getting or updating report visibility by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Visibility = new(
				fullPathTemplate: PostVisibilityById);

			/// <summary>
			/// Endpoint for cloning a custom report.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Clone = new(
				fullPathTemplate: PostCloneById);

			/// <summary>
			/// Endpoint for favoriting, unfavoriting or determining whether report is favorite by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> FavoritesById = new(
				fullPathTemplate: PostFavoritesById);

			/// <summary>
			/// Endpoint for toggling auto refresh by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> AutoRefresh = new(
				fullPathTemplate: PostAutoRefreshById);

			/// <summary>
			/// Endpoint for retrieving a report preview.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Preview = new(
				fullPathTemplate: PostPreviewById);

			/// <summary>
			/// Endpoint for getting or localizing report reporting localization.
			/// </summary>
			public static readonly RouteEndpoint<Guid> LocalizationsById = new(
				fullPathTemplate: GetLocalizationsById);

			/// <summary>
			/// Endpoint for creating localizations.
			/// </summary>
			public static readonly RouteEndpoint DefaultsLocalizations = new(
				fullPath: PostDefaultsLocalizations);

			/// <summary>
			/// Endpoint for creating localization for custom reports.
			/// </summary>
			public static readonly RouteEndpoint CustomLocalizations = new(
				fullPath: PostCustomLocalizations);

			/// <summary>
			/// Endpoint for reporting defaults migration data.
			/// </summary>
			public static readonly RouteEndpoint DefaultsMigrationData = new(
				fullPath: PostDefaultsMigrationData);

			/// <summary>
			/// Endpoint for retrieving customer document options.
			/// </summary>
			public static readonly RouteEndpoint CustomerDocumentOptions = new(
				fullPath: GetCustomerDocumentOptions);

			/// <summary>
			/// Endpoint for retrieving report strings for a report.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ReportStringsById = new(
				fullPathTemplate: GetReportStringsById);

			/// <summary>
			/// Endpoint for localized report strings for a report.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ReportStringsLocalized = new(
				fullPathTemplate: GetReportStringsLocalized);

			/// <summary>
			/// Endpoint for reporting migration data defaults.
			/// </summary>
			public static readonly RouteEndpoint MigrationDataDefaults = new(
				fullPath: GetDefaultsMigrationData);

			/// <summary>
			/// Endpoint for retrieving all custom report body entities for a specific tenant.
			/// </summary>
			public static readonly RouteEndpoint MigrationDataCustomAll = new(
				fullPath: GetCustomMigrationDataAllForTenant);

			/// <summary>
			/// Endpoint for retrieving all custom report body entities across all tenants.
			/// </summary>
			public static readonly RouteEndpoint MigrationDataCustomAllTenants = new(
				fullPath: GetCustomMigrationDataAll);

			/// <summary>
			/// Endpoint for retrieving report migration data by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> MigrationDataById = new(
				fullPathTemplate: GetByIdMigrationData);

			/// <summary>
			/// Endpoint for retrieving custom report body entities for a specific tenant filtered by category.
			/// </summary>
			public static readonly RouteEndpoint<string> MigrationDataByCategory = new(
				fullPathTemplate: GetCustomMigrationData);

			/// <summary>
			/// Endpoint for retrieving report categories.
			/// </summary>
			public static readonly RouteEndpoint Categories = new(
				fullPath: GetReportCategories);

			/// <summary>
			/// Endpoint for retrieving and updating group visibility settings keyed by user group key.
			/// </summary>
			public static readonly RouteEndpoint<string> GroupVisibility = new(
				fullPathTemplate: GetGroupVisibilityByKey);

			/// <summary>
			/// Endpoint for the admin list of all custom reports.
			/// </summary>			
			public static readonly RouteEndpoint AdminList = new (
				fullPath: $"{GetAdminList}");
			
			/// <summary>
			/// Endpoint for the admin bulk delete of custom reports.
			/// </summary>			
			public static readonly RouteEndpoint AdminBulkDelete = new (
				fullPath: $"{PostAdminBulkDelete}");

			/// <summary>
			/// Preset: next free preset name.
			/// </summary>
			public static readonly RouteEndpoint<Guid> NextName = new(
				fullPathTemplate: PresetGetNextName);

			/// <summary>
			/// Preset: next free preset copy name for a source preset.
			/// </summary>
			public static readonly RouteEndpoint<Guid> NextCopyName = new(
				fullPathTemplate: PresetPostNextCopyName);

			/// <summary>
			/// Preset: localized system preset names.
			/// </summary>
			public static readonly RouteEndpoint<Guid> LocalizedNames = new(
				fullPathTemplate: PresetGetLocalizedNames);

			/// <summary>
			/// Preset: create preset from existing custom preset.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> Create = new(
				fullPathTemplate: PresetPostCreate);

			/// <summary>
			/// Preset: apply default reset.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> ApplyReset = new(
				fullPathTemplate: PresetPostApplyReset);

			/// <summary>
			/// Preset: apply default overwrite.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string, Guid> ApplyOverwrite = new(
				fullPathTemplate: PresetPostApplyOverwrite);

			/// <summary>
			/// Preset: rename custom preset.
			/// </summary>
			public static readonly RouteEndpoint<Guid, Guid> Rename = new(
				fullPathTemplate: PresetPutRename);

			/// <summary>
			/// Preset: delete custom preset.
			/// </summary>
			public static readonly RouteEndpoint<Guid, Guid> PresetDelete = new(
				fullPathTemplate: PresetDeleteById);

			/// <summary>
			/// Preset: save values for preset and date.
			/// </summary>
			public static readonly RouteEndpoint<Guid, Guid, string> SaveValue = new(
				fullPathTemplate: PresetPostSaveValue);

			/// <summary>
			/// Preset: get aggregated default values for a date.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> DefaultValue = new(
				fullPathTemplate: PresetGetDefaultValue);

			/// <summary>
			/// Preset: get localized aggregated default values for a date.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> DefaultValueLocalized = new(
				fullPathTemplate: PresetGetDefaultValueLocalized);

			#endregion
		}

		/// <summary>
		/// Presets routes.
		/// </summary>
		public static class Presets
		{
			#region Fields

			/// <summary>
			/// Kept as a separate constant so that PresetsRoot stays a compile-time constant.
			/// </summary>
			private const string Pre = "presets";
			/// <summary>
			/// Expands to "/api/finance/v1/reporting/presets", with the preset id first. The
			/// report-scoped preset routes in Reports take the form
			/// ".../reports/{reportId}/presets/..." instead.
			/// </summary>
			private const string PresetsRoot = $"{Root}/{Pre}";

			/// <summary>
			/// Gets the route for retrieving preset value for a specific preset  and date. 
			/// </summary>
			public const string GetValue = $"{PresetsRoot}/{{presetId}}/value/date/{{date}}";

			/// <summary>
			/// Gets the route for retrieving localized preset values for a specific preset  and date. 
			/// </summary>
			public const string GetValueLocalized = $"{PresetsRoot}/{{presetId}}/value/date/{{date}}/localized";

			/// <summary>
			/// Endpoint for retrieving preset value by ID for a given date.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> Value = new(
				fullPathTemplate: GetValue);
			
			/// <summary>
			/// Endpoint for retrieving localized preset value by ID for a given date.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> ValueLocalized = new(
				fullPathTemplate: GetValueLocalized);
			
			#endregion
		}

		/// <summary>
		/// Report Jobs routes.
		/// </summary>
		public static class ReportJobs
		{
			#region Fields

			/// <summary>
			/// Kept as a separate constant so that ReportJobsRoot stays a compile-time constant.
			/// </summary>
			private const string RepJobs = "report-jobs";
			/// <summary>
			/// Expands to "/api/finance/v1/reporting/report-jobs". Literal children such as
			/// "favorites", "settings", "export" and "categories" share a position with
			/// "{reportJobId}", which has no ":guid" constraint.
			/// </summary>
			private const string ReportJobsRoot = $"{Root}/{RepJobs}";

			/// <summary>
			/// Gets the route for retrieving all report jobs.
			/// </summary>
			public const string GetAll = $"{ReportJobsRoot}";

			/// <summary>
			/// Gets the route for retrieving favorite report jobs.
			/// </summary>
			public const string GetFavorites = $"{ReportJobsRoot}/favorites";

			/// <summary>
			/// Gets the route for retrieving global report job settings.
			/// </summary>
			public const string GetSettings = $"{ReportJobsRoot}/settings";

			/// <summary>
			/// Gets the route for retrieving a report job by ID.
			/// </summary>
			public const string GetById = $"{ReportJobsRoot}/{{reportJobId}}";

			/// <summary>
			/// Gets the route for retrieving report job settings by ID.
			/// </summary>
			public const string GetSettingsById = $"{ReportJobsRoot}/{{reportJobId}}/settings";

			/// <summary>
			/// Gets the route for creating a new report job.
			/// </summary>
			public const string PostCreate = $"{ReportJobsRoot}";

			/// <summary>
			/// Gets the route for updating the order of report job items.
			/// </summary>
			public const string PostItemsOrder = $"{ReportJobsRoot}/{{reportJobId}}/items/order";

			/// <summary>
			/// Gets the route for updating the description of a report job item.
			/// </summary>
			public const string PostItemDescription = $"{ReportJobsRoot}/{{reportJobId}}/items/{{itemId}}/description";

			/// <summary>
			/// Gets the route for toggling auto refresh on a report job item.
			/// </summary>
			public const string PostItemAutoRefresh = $"{ReportJobsRoot}/{{reportJobId}}/items/{{itemId}}/auto-refresh";

			/// <summary>
			/// Gets the route for updating report job settings.
			/// </summary>
			public const string PutSettings = $"{ReportJobsRoot}/{{reportJobId}}/settings";

			/// <summary>
			/// Gets the route for updating report job items.
			/// </summary>
			public const string PutItems = $"{ReportJobsRoot}/{{reportJobId}}/items";

			/// <summary>
			/// Gets the route for deleting a report job by ID.
			/// </summary>
			public const string DeleteById = $"{ReportJobsRoot}/{{reportJobId}}";

			/// <summary>
			/// Gets the route for checking if a report job is a favorite by ID.
			/// </summary>
			public const string GetFavoritesById = $"{ReportJobsRoot}/{{reportJobId}}/favorites";

			/// <summary>
			/// Gets the route for marking a report job as a favorite by ID.
			/// </summary>
			public const string PostFavoritesById = $"{ReportJobsRoot}/{{reportJobId}}/favorites";

			/// <summary>
			/// Gets the route for unmarking a report job as a favorite by ID.
			/// </summary>
			public const string DeleteFavoritesById = $"{ReportJobsRoot}/{{reportJobId}}/favorites";

			/// <summary>
			/// Gets the route for retrieving a preview of a report job by ID.
			/// </summary>
			public const string GetPreviewById = $"{ReportJobsRoot}/{{reportJobId}}/preview/";

			/// <summary>
			/// Gets the route for retrieving a preview of a report job item.
			/// </summary>
			public const string GetItemPreview = $"{ReportJobsRoot}/{{reportJobId}}/items/{{itemId}}/preview/";

			/// <summary>
			/// Gets the route for cloning an existing report job.
			/// </summary>
			public const string PostClone = $"{ReportJobsRoot}/{{reportJobId}}/clone";

			/// <summary>
			/// Gets the route for exporting a report job.
			/// </summary>
			public const string GetExport = $"{ReportJobsRoot}/{{reportJobId}}/export";

			/// <summary>
			/// Gets the route for exporting all report jobs.
			/// </summary>
			public const string GetExportAllForTenant = $"{ReportJobsRoot}/export";

			/// <summary>
			/// Gets the route for exporting all report jobs across all tenants.
			/// </summary>
			public const string GetExportAll = $"{ReportJobsRoot}/export/all";

			/// <summary>
			/// Gets the route for importing report jobs.
			/// </summary>
			public const string PostImport = $"{ReportJobsRoot}/import";

			/// <summary>
			/// Gets the route for applying a preset reset.
			/// </summary>
			public const string PostApplyPresetReset = $"{ReportJobsRoot}/presets/{{presetId}}/date/{{date}}/default/reset";

			/// <summary>
			/// Gets the route for applying a preset overwrite.
			/// </summary>
			public const string PostApplyPresetOverwrite = $"{ReportJobsRoot}/presets/{{presetId}}/overwrite/{{newPresetId}}";

			/// <summary>
			/// Gets the route for retrieving report job categories.
			/// </summary>
			public const string GetReportJobCategories = $"{ReportJobsRoot}/categories";

			/// <summary>
			/// Gets the route for retrieving preset value for a specific preset and date.
			/// </summary>
			public const string GetJobValue = $"{ReportJobsRoot}/presets/{{presetId}}/value/date/{{date}}";

			/// <summary>
			/// Gets the route for retrieving localized preset values for a specific preset and date.
			/// </summary>
			public const string GetJobValueLocalized = $"{ReportJobsRoot}/presets/{{presetId}}/value/date/{{date}}/localized";

			/// <summary>
			/// Gets the route for saving preset value for a specific preset and date.
			/// </summary>
			public const string PutJobPresetValue = $"{ReportJobsRoot}/presets/{{presetId}}/value/date/{{date}}";

			/// <summary>
			/// Endpoint for getting all report jobs.
			/// </summary>
			public static readonly RouteEndpoint All = new(
				fullPath: GetAll);

			/// <summary>
			/// Endpoint for getting favorite report jobs.
			/// </summary>
			public static readonly RouteEndpoint Favorites = new(
				fullPath: GetFavorites);

			/// <summary>
			/// Endpoint for getting global report job settings.
			/// </summary>
			public static readonly RouteEndpoint Settings = new(
				fullPath: GetSettings);

			/// <summary>
			/// Endpoint for getting a report job by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ById = new(
				fullPathTemplate: GetById);

			/// <summary>
			/// Endpoint for getting report job settings by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> SettingsById = new(
				fullPathTemplate: GetSettingsById);

			/// <summary>
			/// Endpoint for updating the order of report job items.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ItemsOrder = new(
				fullPathTemplate: PostItemsOrder);

			/// <summary>
			/// Endpoint for updating the description of a report job item.
			/// </summary>
			public static readonly RouteEndpoint<Guid, Guid> ItemDescription = new(
				fullPathTemplate: PostItemDescription);

			/// <summary>
			/// Endpoint for toggling auto refresh on a report job item.
			/// </summary>
			public static readonly RouteEndpoint<Guid, Guid> ItemAutoRefresh = new(
				fullPathTemplate: PostItemAutoRefresh);

			/// <summary>
			/// Endpoint for updating report job items.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Items = new(
				fullPathTemplate: PutItems);

			/// <summary>
			/// Endpoint for deleting a report job.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Delete = new(
				fullPathTemplate: DeleteById);

			/// <summary>
			/// Endpoint for getting or toggling report job as a favorite by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> FavoritesById = new(
				fullPathTemplate: PostFavoritesById);

			/// <summary>
			/// Endpoint for retrieving a preview of a report job by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Preview = new(
				fullPathTemplate: GetPreviewById);

			/// <summary>
			/// Endpoint for retrieving a preview of a report job item.
			/// </summary>
			public static readonly RouteEndpoint<Guid, Guid> ItemPreview = new(
				fullPathTemplate: GetItemPreview);

			/// <summary>
			/// Endpoint for cloning an existing report job.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Clone = new(
				fullPathTemplate: PostClone);

			/// <summary>
			/// Endpoint for exporting a report job.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Export = new(
				fullPathTemplate: GetExport);

			/// <summary>
			/// Endpoint for exporting all report jobs.
			/// </summary>
			public static readonly RouteEndpoint ExportAll = new(
				fullPath: GetExportAllForTenant);

			/// <summary>
			/// Endpoint for exporting the all report jobs across all tenants.
			/// </summary>
			public static readonly RouteEndpoint ExportAllTenants = new(
				fullPath: GetExportAll);

			/// <summary>
			/// Endpoint for importing report jobs.
			/// </summary>
			public static readonly RouteEndpoint Import = new(
				fullPath: PostImport);

			/// <summary>
			/// Endpoint for applying a preset reset.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> ApplyPresetReset = new(
				fullPathTemplate: PostApplyPresetReset);

			/// <summary>
			/// Endpoint for applying a preset overwrite.
			/// </summary>
			public static readonly RouteEndpoint<Guid, Guid> ApplyPresetOverwrite = new(
				fullPathTemplate: PostApplyPresetOverwrite);

			/// <summary>
			/// Endpoint for retrieving report job categories.
			/// </summary>
			public static readonly RouteEndpoint ReportJobCategories = new(
				fullPath: GetReportJobCategories);

			/// <summary>
			/// Endpoint for retrieving preset value for a specific preset and date.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> JobValue = new(
				fullPathTemplate: GetJobValue);

			/// <summary>
			/// Endpoint for retrieving localized preset values for a specific preset and date.
			/// </summary>
			public static readonly RouteEndpoint<Guid, string> JobValueLocalized = new(
				fullPathTemplate: GetJobValueLocalized);

			#endregion
		}

		/// <summary>
		/// Attachments routes.
		/// </summary>
		public static class Attachments
		{
			#region Fields

			/// <summary>
			/// Kept as a separate constant so that AttachRoot stays a compile-time constant.
			/// </summary>
			private const string Attach = "attachments";

			/// <summary>
			/// Expands to "/api/finance/v1/reporting/attachments". Reading, updating and deleting
			/// an attachment share "{attachmentId}" paths and differ only by HTTP method.
			/// </summary>
			private const string AttachRoot = $"{Root}/{Attach}";

			/// <summary>
			/// Gets the route for retrieving all attachments.
			/// </summary>
			public const string GetAll = $"{AttachRoot}";

			/// <summary>
			/// Gets the route for getting favorite attachments.
			/// </summary>
			public const string GetFavorites = $"{AttachRoot}/favorites";

			/// <summary>
			/// Gets the route for retrieving attachments titles.
			/// </summary>
			public const string GetTitles = $"{AttachRoot}/titles";

			/// <summary>
			/// Gets the route for retrieving all templates.
			/// </summary>
			public const string GetTemplates = $"{AttachRoot}/templates";

			/// <summary>
			/// Gets the route for retrieving attachment categories.
			/// </summary>
			public const string GetCategories = $"{AttachRoot}/categories";

			/// <summary>
			/// Gets the route for a specific attachment.
			/// </summary>
			public const string GetById = $"{AttachRoot}/{{attachmentId}}";

			/// <summary>
			/// Gets the route for retrieving a specific template.
			/// </summary>
			public const string GetTemplateById = $"{AttachRoot}/{{attachmentId}}/template";

			/// <summary>
			/// Gets the route for retrieving attachment settings by ID.
			/// </summary>
			public const string GetSettingsById = $"{AttachRoot}/{{attachmentId}}/settings";

			/// <summary>
			/// Gets the route for retrieving an specific attachment body.
			/// </summary>
			public const string GetBodyById = $"{AttachRoot}/{{attachmentId}}/body";

			/// <summary>
			/// Gets the route for retrieving an specific visibility.
			/// </summary>
			public const string GetVisibilityById = $"{AttachRoot}/{{attachmentId}}/visibility";

			/// <summary>
			/// Gets the route for creating a new attachment or template.
			/// </summary>
			public const string PostCreate = $"{AttachRoot}";

			/// <summary>
			/// Gets the route for cloning an existing attachment or template.
			/// </summary>
			public const string PostClone = $"{AttachRoot}/{{attachmentId}}/clone";

			/// <summary>
			/// Gets the route for adding visibility for an attachment.
			/// </summary>
			public const string PostVisibilityById = $"{AttachRoot}/{{attachmentId}}/visibility";

			/// <summary>
			/// Gets the route for updating the body of an attachment.
			/// </summary>
			public const string PostBodyById = $"{AttachRoot}/{{attachmentId}}/body";

			/// <summary>
			/// Gets the route for retrieving a preview of an attachment.
			/// </summary>
			public const string PostPreview = $"{AttachRoot}/{{attachmentId}}/preview/";

			/// <summary>
			/// Gets the route for updating an existing template.
			/// </summary>
			public const string PutTemplateById = $"{AttachRoot}/{{attachmentId}}/template";

			/// <summary>
			/// Gets the route for updating report attachment settings by ID.
			/// </summary>
			public const string PutSettingsById = $"{AttachRoot}/{{attachmentId}}/settings";

			/// <summary>
			/// Gets the route for deleting a attachment by ID.
			/// </summary>
			public const string DeleteById = $"{AttachRoot}/{{attachmentId}}";
			
			/// <summary>
			/// Admin list of all custom attachments.
			/// </summary>
			public const string GetAdminList = $"{AttachRoot}/admin";

			/// <summary>
			/// Admin bulk delete of custom attachments.
			/// </summary>
			public const string PostAdminBulkDelete = $"{AttachRoot}/admin/bulk-delete";
			
			/// <summary>
			/// Gets the route for deleting a attachment visibility.
			/// </summary>
			public const string DeleteVisibilityById = $"{AttachRoot}/{{attachmentId}}/visibility";

			/// <summary>
			/// Gets the route for determining whether attachment is favorite by ID.
			/// </summary>
			public const string GetAttachFavorites = $"{AttachRoot}/{{attachmentId}}/favorites";

			/// <summary>
			/// Gets the route for toggling a favorite attachment by ID.
			/// </summary>
			public const string PostAttachFavorites = $"{AttachRoot}/{{attachmentId}}/favorites";

			/// <summary>
			/// Gets the route for toggling a favorite attachment on by ID.
			/// </summary>
			public const string DeleteAttachFavorites = $"{AttachRoot}/{{attachmentId}}/favorites";

			/// <summary>
			/// Gets the route for toggling Auto Refresh on by ID.
			/// </summary>
			public const string PostAutoRefreshById = $"{AttachRoot}/{{attachmentId}}/auto-refresh";

			/// <summary>
			/// Gets the route for toggling Auto Refresh off by ID.
			/// </summary>
			public const string DeleteAutoRefreshById = $"{AttachRoot}/{{attachmentId}}/auto-refresh";
			/// <summary>
			/// Same segment text as the Reports migration-data constant but in its own scope. Here
			/// the by-id route puts the id before the segment:
			/// ".../attachments/{attachmentId}/migration-data".
			/// </summary>
			private const string MigrationData = "migration-data";

			/// <summary>
			/// Gets the route for retrieving all attachments migration data for a specific tenant.
			/// </summary>
			public const string GetMigrationDataAllForTenant = $"{AttachRoot}/{MigrationData}";

			/// <summary>
			/// Gets the route for retrieving all attachments migration data across all tenants.
			/// </summary>
			public const string GetMigrationDataAll = $"{AttachRoot}/{MigrationData}/all";

			/// <summary>
			/// Gets the route for retrieving attachments migration data by ID.
			/// </summary>
			public const string GetMigrationDataById = $"{AttachRoot}/{{attachmentId}}/{MigrationData}";

			/// <summary>
			/// Gets the route for retrieving attachments migration data by category.
			/// </summary>
			public const string GetMigrationDataByCategory = $"{AttachRoot}/{MigrationData}/categories/{{categoryName}}";

			/// <summary>
			/// Gets the route for retrieving attachments migration data by filter, page info and tenant ID.
			/// </summary>
			public const string PostMigrationData = $"{AttachRoot}/{MigrationData}";
			
			/// <summary>
			/// Endpoint for retrieving all attachments.
			/// </summary>
			public static readonly RouteEndpoint All = new(
				fullPath: GetAll);

			/// <summary>
			/// Endpoint for getting favorite report attachments.
			/// </summary>
			public static readonly RouteEndpoint FavoritesEndpoint = new(
				fullPath: GetFavorites);

			/// <summary>
			/// Endpoint for getting attachments titles.
			/// </summary>
			public static readonly RouteEndpoint Titles = new(
				fullPath: GetTitles);

			/// <summary>
			/// Endpoint for getting all templates.
			/// </summary>
			public static readonly RouteEndpoint Templates = new(
				fullPath: GetTemplates);

			/// <summary>
			/// Endpoint for retrieving attachment categories.
			/// </summary>
			public static readonly RouteEndpoint Categories = new(
				fullPath: GetCategories);

			/// <summary>
			/// Endpoint for getting an attachment.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ById = new(
				fullPathTemplate: DeleteById);

			/// <summary>
			/// Endpoint for getting a template.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Template = new(
				fullPathTemplate: GetTemplateById);

			/// <summary>
			/// Endpoint for getting or updating a report attachment settings by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Settings = new(
				fullPathTemplate: PutSettingsById);

			/// <summary>
			/// Endpoint for getting or updating an attachment body.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Body = new(
				fullPathTemplate: GetBodyById);

			/// <summary>
			/// Endpoint for getting or updating an attachment visibility.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Visibility = new(
				fullPathTemplate: GetVisibilityById);

			/// <summary>
			/// Endpoint for cloning an attachment or template.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Clone = new(
				fullPathTemplate: PostClone);

			/// <summary>
			/// Endpoint for retrieving a preview of an attachment.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Preview = new(
				fullPathTemplate: PostPreview);

			/// <summary>
			/// Endpoint for deleting an attachment.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Delete = new(
				fullPathTemplate: DeleteById);

			/// <summary>
			/// Endpoint for getting or toggling attachment as a favorite by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> FavoritesById = new(
				fullPathTemplate: PostAttachFavorites);

			/// <summary>
			/// Endpoint for toggling auto refresh by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> AutoRefreshById = new(
				fullPathTemplate: PostAutoRefreshById);

			/// <summary>
			/// Endpoint for retrieving all attachment migration data for a specific tenant.
			/// </summary>
			public static readonly RouteEndpoint MigrationDataAll = new(
				fullPath: GetMigrationDataAllForTenant);

			/// <summary>
			/// Endpoint for retrieving all attachment migration data across all tenants.
			/// </summary>
			public static readonly RouteEndpoint MigrationDataAllTenants = new(
				fullPath: GetMigrationDataAll);

			/// <summary>
			/// Endpoint for retrieving report migration data by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> MigrationDataById = new(
				fullPathTemplate: GetMigrationDataById);

			/// <summary>
			/// Endpoint for retrieving attachment migration data by category.
			/// </summary>
			public static readonly RouteEndpoint<string> MigrationDataByCategory = new(
				fullPathTemplate: GetMigrationDataByCategory);

			/// <summary>
			/// Endpoint for the admin list of all custom attachments.
			/// </summary>			
			public static readonly RouteEndpoint AdminList = new (
				fullPath: $"{GetAdminList}");
			
			/// <summary>
			/// Endpoint for the admin bulk delete of custom attachments.
			/// </summary>			
			public static readonly RouteEndpoint AdminBulkDelete = new (
				fullPath: $"{PostAdminBulkDelete}");

			#endregion
		}

		/// <summary>
		/// Import routes.
		/// </summary>
		public static class Import
		{
			#region Fields

			/// <summary>
			/// Expands to "/api/finance/v1/reporting/import". It is a separate path from the legacy
			/// tenant "import-data" routes and the cockpit "import/{tenantId}" route.
			/// </summary>
			private const string ImportRoot = $"{Root}/import";

			/// <summary>
			/// Gets the route for importing a document.
			/// </summary>
			public const string PostImport = $"{ImportRoot}";

			/// <summary>
			/// Gets the route for detecting taxonomy duplicates.
			/// </summary>
			public const string PostDetect = $"{ImportRoot}/detect";

			/// <summary>
			/// Endpoint for importing a document.
			/// </summary>
			public static readonly RouteEndpoint ImportEndpoint = new(
				fullPath: $"{PostImport}");

			/// <summary>
			/// Endpoint for detecting taxonomy duplicates.
			/// </summary>
			public static readonly RouteEndpoint Detect = new(
				fullPath: $"{PostDetect}");

			#endregion
		}
	}

	/// <summary>
	/// Contains routes for VAT module specification.
	/// </summary>
	public static class Vat
	{
		#region Fields

		/// <summary>
		/// Expands to "/api/finance/v1/vat". Control, Projection and Reports each add one segment
		/// after it.
		/// </summary>
		private const string Root = $"{FinanceApiV1}/vat";

		#endregion

		/// <summary>
		/// Contains routes for VAT control specification.
		/// </summary>
		public static class Control
		{
			#region Fields

			/// <summary>
			/// Every control route is a fixed path with no parameters. Any filtering must travel
			/// outside the path.
			/// </summary>
			private const string ControlRoot = $"{Root}/control";

			/// <summary>
			/// Gets the route for getting VAT control data.
			/// </summary>
			public const string Get = $"{ControlRoot}";

			/// <summary>
			/// Gets the route for getting VAT control postings.
			/// </summary>
			public const string GetPostings = $"{ControlRoot}/postings";

			/// <summary>
			/// Gets the route for getting VAT control difference postings.
			/// </summary>
			public const string GetDiffPostings = $"{ControlRoot}/postings/difference";

			/// <summary>
			/// Gets the route for getting VAT control ranges.
			/// </summary>
			public const string GetRanges = $"{ControlRoot}/ranges";

			/// <summary>
			/// Gets the route for exporting VAT control as CSV.
			/// </summary>
			public const string GetExport = $"{ControlRoot}/export";

			/// <summary>
			/// Endpoint for VAT control base operations.
			/// </summary>
			public static readonly RouteEndpoint Base = new(
				fullPath: Get);

			/// <summary>
			/// Endpoint for VAT control postings.
			/// </summary>
			public static readonly RouteEndpoint Postings = new(
				fullPath: GetPostings);

			/// <summary>
			/// Endpoint for VAT control difference postings.
			/// </summary>
			public static readonly RouteEndpoint DiffPostings = new(
				fullPath: GetDiffPostings);

			/// <summary>
			/// Endpoint for VAT control ranges.
			/// </summary>
			public static readonly RouteEndpoint Ranges = new(
				fullPath: GetRanges);

			/// <summary>
			/// Endpoint for VAT control export.
			/// </summary>
			public static readonly RouteEndpoint Export = new(
				fullPath: GetExport);

			#endregion
		}

		/// <summary>
		/// Contains routes for VAT projection specification.
		/// </summary>
		public static class Projection
		{
			#region Fields

			/// <summary>
			/// Reading the projection uses this path as is, and resetting appends "/reset".
			/// </summary>
			private const string ProjectionRoot = $"{Root}/projection";

			/// <summary>
			/// Gets the route for getting VAT projection data.
			/// </summary>
			public const string Get = $"{ProjectionRoot}";

			/// <summary>
			/// Gets the route for resetting the VAT projection.
			/// </summary>
			public const string Reset = $"{ProjectionRoot}/reset";

			/// <summary>
			/// Endpoint for VAT projection base operations.
			/// </summary>
			public static readonly RouteEndpoint Base = new(
				fullPath: Get);

			/// <summary>
			/// Endpoint for VAT projection reset.
			/// </summary>
			public static readonly RouteEndpoint ResetEndpoint = new(
				fullPath: Reset);

			#endregion
		}

		/// <summary>
		/// Contains routes for VAT reports specification.
		/// </summary>
		public static class Reports
		{
			#region Fields

			/// <summary>
			/// Report id templates here carry ":guid", for example
			/// "/api/finance/v1/vat/reports/{reportId:guid}/xml". Because of that constraint, the
			/// literal "unlocked" and "periods" paths cannot bind as an id.
			/// </summary>
			private const string ReportsRoot = $"{Root}/reports";

			/// <summary>
			/// Gets the route for getting all VAT reports.
			/// </summary>
			public const string Get = $"{ReportsRoot}";

			/// <summary>
			/// Gets the route for getting unlocked VAT reports.
			/// </summary>
			public const string GetUnlocked = $"{ReportsRoot}/unlocked";

			/// <summary>
			/// Gets the route for getting VAT report periods.
			/// </summary>
			public const string GetPeriods = $"{ReportsRoot}/periods";

			/// <summary>
			/// Gets the route for getting a specific VAT report.
			/// </summary>
			public const string GetById = $"{ReportsRoot}/{{reportId:guid}}";

			/// <summary>
			/// Gets the route for getting the XML of a VAT report.
			/// </summary>
			public const string GetXml = $"{ReportsRoot}/{{reportId:guid}}/xml";

			/// <summary>
			/// Gets the route for creating a VAT report.
			/// </summary>
			public const string Post = $"{ReportsRoot}";

			/// <summary>
			/// Gets the route for deleting a VAT report.
			/// </summary>
			public const string DeleteById = $"{ReportsRoot}/{{reportId:guid}}";

			/// <summary>
			/// Endpoint for VAT reports base operations.
			/// </summary>
			public static readonly RouteEndpoint Base = new(
				fullPath: Get);

			/// <summary>
			/// Endpoint for unlocked VAT reports.
			/// </summary>
			public static readonly RouteEndpoint Unlocked = new(
				fullPath: GetUnlocked);

			/// <summary>
			/// Endpoint for VAT report periods.
			/// </summary>
			public static readonly RouteEndpoint Periods = new(
				fullPath: GetPeriods);

			/// <summary>
			/// Endpoint for specific VAT report by ID.
			/// </summary>
			public static readonly RouteEndpoint<Guid> ById = new(
				fullPathTemplate: GetById);

			/// <summary>
			/// Endpoint for VAT report XML.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Xml = new(
				fullPathTemplate: GetXml);

			/// <summary>
			/// Endpoint for deleting VAT report.
			/// </summary>
			public static readonly RouteEndpoint<Guid> Delete = new(
				fullPathTemplate: DeleteById);

			#endregion
		}
	}
}
