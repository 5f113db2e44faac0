namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse, die für die Suche nach lokalisierten Zeichenfolgen usw. verwendet wird.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ".resx"-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ReportingLocalization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportingLocalization() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization.ReportingLocali" +
                            "zation", typeof(ReportingLocalization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy ähnelt.
        /// </summary>
        public static string _Copy {
            get {
                return ResourceManager.GetString("_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add_Filter ähnelt.
        /// </summary>
        public static string Add_Filter {
            get {
                return ResourceManager.GetString("Add_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add to favourites ähnelt.
        /// </summary>
        public static string AddToFavourites {
            get {
                return ResourceManager.GetString("AddToFavourites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Konten mit Zinsskala ähnelt.
        /// </summary>
        public static string All_Accounts_with_an_interest_scale {
            get {
                return ResourceManager.GetString("All_Accounts_with_an_interest_scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Kostenstellen ähnelt.
        /// </summary>
        public static string All_cost_centers {
            get {
                return ResourceManager.GetString("All_cost_centers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Abschreibungen ähnelt.
        /// </summary>
        public static string All_depreciation {
            get {
                return ResourceManager.GetString("All_depreciation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Parteien ähnelt.
        /// </summary>
        public static string All_parties {
            get {
                return ResourceManager.GetString("All_parties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Partner ähnelt.
        /// </summary>
        public static string All_Partner {
            get {
                return ResourceManager.GetString("All_Partner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Verbindlichkeitskonten ähnelt.
        /// </summary>
        public static string All_payables_accounts {
            get {
                return ResourceManager.GetString("All_payables_accounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Projekte ähnelt.
        /// </summary>
        public static string All_projects {
            get {
                return ResourceManager.GetString("All_projects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Forderungskonten ähnelt.
        /// </summary>
        public static string All_receivables_accounts {
            get {
                return ResourceManager.GetString("All_receivables_accounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Berichte ähnelt.
        /// </summary>
        public static string All_reports {
            get {
                return ResourceManager.GetString("All_reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All account ares ähnelt.
        /// </summary>
        public static string AllAccountAreas {
            get {
                return ResourceManager.GetString("AllAccountAreas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Apply preset ähnelt.
        /// </summary>
        public static string ApplyReportJobPreset {
            get {
                return ResourceManager.GetString("ApplyReportJobPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Assign tenants ähnelt.
        /// </summary>
        public static string AssignTenantsMenuItem {
            get {
                return ResourceManager.GetString("AssignTenantsMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Attachment ähnelt.
        /// </summary>
        public static string Attachment {
            get {
                return ResourceManager.GetString("Attachment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Attachment used in report jobs ähnelt.
        /// </summary>
        public static string Attachment_used_in_report_jobs {
            get {
                return ResourceManager.GetString("Attachment_used_in_report_jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Browse ähnelt.
        /// </summary>
        public static string AttachmentBrowse_Browse {
            get {
                return ResourceManager.GetString("AttachmentBrowse.Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string AttachmentBrowse_File {
            get {
                return ResourceManager.GetString("AttachmentBrowse.File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Attachments ähnelt.
        /// </summary>
        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die File_name ähnelt.
        /// </summary>
        public static string Attachments_FileName {
            get {
                return ResourceManager.GetString("Attachments_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        public static string AttachmentTemplate_None {
            get {
                return ResourceManager.GetString("AttachmentTemplate_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Title ähnelt.
        /// </summary>
        public static string AttachmentTemplate_Title {
            get {
                return ResourceManager.GetString("AttachmentTemplate_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Search ähnelt.
        /// </summary>
        public static string BarString_AccordionControlSearchBoxPromptText {
            get {
                return ResourceManager.GetString("BarString.AccordionControlSearchBoxPromptText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report properties ähnelt.
        /// </summary>
        public static string Blade_Properties {
            get {
                return ResourceManager.GetString("Blade_Properties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No budget ähnelt.
        /// </summary>
        public static string Budget_No_budget {
            get {
                return ResourceManager.GetString("Budget_No_budget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Budget to should be greater than budget from ähnelt.
        /// </summary>
        public static string BudgetToShouldBeMoreThanFrom {
            get {
                return ResourceManager.GetString("BudgetToShouldBeMoreThanFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Can not delete default category ähnelt.
        /// </summary>
        public static string Can_not_delete_default_category {
            get {
                return ResourceManager.GetString("Can_not_delete_default_category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Can not modify default category ähnelt.
        /// </summary>
        public static string Can_not_modify_default_category {
            get {
                return ResourceManager.GetString("Can_not_modify_default_category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cancel ähnelt.
        /// </summary>
        public static string CancelButtonName {
            get {
                return ResourceManager.GetString("CancelButtonName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All categories ähnelt.
        /// </summary>
        public static string Category_All {
            get {
                return ResourceManager.GetString("Category_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No category ähnelt.
        /// </summary>
        public static string Category_No_Category {
            get {
                return ResourceManager.GetString("Category_No_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Clone report ähnelt.
        /// </summary>
        public static string CloneReport {
            get {
                return ResourceManager.GetString("CloneReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Balance: ähnelt.
        /// </summary>
        public static string ColumnType_Balance {
            get {
                return ResourceManager.GetString("ColumnType_Balance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Budget: ähnelt.
        /// </summary>
        public static string ColumnType_Budget {
            get {
                return ResourceManager.GetString("ColumnType_Budget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cost center: ähnelt.
        /// </summary>
        public static string ColumnType_CostCenter {
            get {
                return ResourceManager.GetString("ColumnType_CostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cost center budget: ähnelt.
        /// </summary>
        public static string ColumnType_CostCenterBudget {
            get {
                return ResourceManager.GetString("ColumnType_CostCenterBudget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formula ähnelt.
        /// </summary>
        public static string ColumnType_Formula {
            get {
                return ResourceManager.GetString("ColumnType_Formula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Confirmation ähnelt.
        /// </summary>
        public static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy preset ähnelt.
        /// </summary>
        public static string CopyPreset {
            get {
                return ResourceManager.GetString("CopyPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cost center to should be greater than cost center from ähnelt.
        /// </summary>
        public static string CostCenterToShouldBeMoreThanFrom {
            get {
                return ResourceManager.GetString("CostCenterToShouldBeMoreThanFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create report ähnelt.
        /// </summary>
        public static string Create_report_option {
            get {
                return ResourceManager.GetString("Create_report_option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create folder ähnelt.
        /// </summary>
        public static string CreateFolder {
            get {
                return ResourceManager.GetString("CreateFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create report ähnelt.
        /// </summary>
        public static string CreateReport {
            get {
                return ResourceManager.GetString("CreateReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Custom reports ähnelt.
        /// </summary>
        public static string Custom_reports {
            get {
                return ResourceManager.GetString("Custom_reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CustomReports.json ähnelt.
        /// </summary>
        public static string CustomReports_json {
            get {
                return ResourceManager.GetString("CustomReports_json", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Customs ähnelt.
        /// </summary>
        public static string Customs {
            get {
                return ResourceManager.GetString("Customs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Account ähnelt.
        /// </summary>
        public static string DataView_Account {
            get {
                return ResourceManager.GetString("DataView_Account", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Amount ähnelt.
        /// </summary>
        public static string DataView_Amount {
            get {
                return ResourceManager.GetString("DataView_Amount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Confirmed ähnelt.
        /// </summary>
        public static string DataView_Confirmed {
            get {
                return ResourceManager.GetString("DataView_Confirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contra acc ähnelt.
        /// </summary>
        public static string DataView_Contra_Acc {
            get {
                return ResourceManager.GetString("DataView_Contra_Acc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cost center ähnelt.
        /// </summary>
        public static string DataView_Cost_Center {
            get {
                return ResourceManager.GetString("DataView_Cost_Center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Credit ähnelt.
        /// </summary>
        public static string DataView_Credit {
            get {
                return ResourceManager.GetString("DataView_Credit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Debit ähnelt.
        /// </summary>
        public static string DataView_Debit {
            get {
                return ResourceManager.GetString("DataView_Debit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doc ähnelt.
        /// </summary>
        public static string DataView_Doc {
            get {
                return ResourceManager.GetString("DataView_Doc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doc date ähnelt.
        /// </summary>
        public static string DataView_Doc_Date {
            get {
                return ResourceManager.GetString("DataView_Doc_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Foreign amount ähnelt.
        /// </summary>
        public static string DataView_Foreign_Amount {
            get {
                return ResourceManager.GetString("DataView_Foreign_Amount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invoice ähnelt.
        /// </summary>
        public static string DataView_Invoice {
            get {
                return ResourceManager.GetString("DataView_Invoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Party ähnelt.
        /// </summary>
        public static string DataView_Party {
            get {
                return ResourceManager.GetString("DataView_Party", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Text ähnelt.
        /// </summary>
        public static string DataView_Text {
            get {
                return ResourceManager.GetString("DataView_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VAT amount ähnelt.
        /// </summary>
        public static string DataView_VAT_Amount {
            get {
                return ResourceManager.GetString("DataView_VAT_Amount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VAT code ähnelt.
        /// </summary>
        public static string DataView_VAT_Code {
            get {
                return ResourceManager.GetString("DataView_VAT_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeepL auth key is empty ähnelt.
        /// </summary>
        public static string DeepL_Auth_Key_is_empty {
            get {
                return ResourceManager.GetString("DeepL_Auth_Key_is_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeepL timeout expired ähnelt.
        /// </summary>
        public static string DeepL_timeout_expired {
            get {
                return ResourceManager.GetString("DeepL_timeout_expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default preset ähnelt.
        /// </summary>
        public static string Default_preset {
            get {
                return ResourceManager.GetString("Default_preset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default reports ähnelt.
        /// </summary>
        public static string Default_reports {
            get {
                return ResourceManager.GetString("Default_reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DefaultReports.json ähnelt.
        /// </summary>
        public static string DefaultReports_json {
            get {
                return ResourceManager.GetString("DefaultReports_json", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Defaults ähnelt.
        /// </summary>
        public static string Defaults {
            get {
                return ResourceManager.GetString("Defaults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete ähnelt.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Attachment &quot;{0}&quot; will be deleted permanently ähnelt.
        /// </summary>
        public static string Delete_attachment_0 {
            get {
                return ResourceManager.GetString("Delete_attachment_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Would you like to delete the attachment &quot;{0}&quot; permanently? ähnelt.
        /// </summary>
        public static string Delete_attachment_0_confirmation {
            get {
                return ResourceManager.GetString("Delete_attachment_0_confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report job &quot;{0}&quot; will be deleted permanently ähnelt.
        /// </summary>
        public static string Delete_report_job_0 {
            get {
                return ResourceManager.GetString("Delete_report_job_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report job item(s) will be deleted permanently ähnelt.
        /// </summary>
        public static string Delete_report_job_items {
            get {
                return ResourceManager.GetString("Delete_report_job_items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Description ähnelt.
        /// </summary>
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit ähnelt.
        /// </summary>
        public static string DesignMenuItem {
            get {
                return ResourceManager.GetString("DesignMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter ähnelt.
        /// </summary>
        public static string dialogControl_Filter {
            get {
                return ResourceManager.GetString("dialogControl.Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save report ähnelt.
        /// </summary>
        public static string dialogControl_SaveReportFileDialog_Title {
            get {
                return ResourceManager.GetString("dialogControl_SaveReportFileDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Disabled ähnelt.
        /// </summary>
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add balance column ähnelt.
        /// </summary>
        public static string DynamicReportAddColumn_Balance {
            get {
                return ResourceManager.GetString("DynamicReportAddColumn_Balance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add budget column ähnelt.
        /// </summary>
        public static string DynamicReportAddColumn_Budget {
            get {
                return ResourceManager.GetString("DynamicReportAddColumn_Budget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add cost center column ähnelt.
        /// </summary>
        public static string DynamicReportAddColumn_CostCenter {
            get {
                return ResourceManager.GetString("DynamicReportAddColumn_CostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add cost center budget column ähnelt.
        /// </summary>
        public static string DynamicReportAddColumn_CostCenterBudget {
            get {
                return ResourceManager.GetString("DynamicReportAddColumn_CostCenterBudget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add formula column ähnelt.
        /// </summary>
        public static string DynamicReportAddColumn_Formula {
            get {
                return ResourceManager.GetString("DynamicReportAddColumn_Formula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit category ähnelt.
        /// </summary>
        public static string Edit_category {
            get {
                return ResourceManager.GetString("Edit_category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit report ähnelt.
        /// </summary>
        public static string Edit_report_option {
            get {
                return ResourceManager.GetString("Edit_report_option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit report localization for: ähnelt.
        /// </summary>
        public static string EditReport_0_Localization {
            get {
                return ResourceManager.GetString("EditReport_0_Localization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error ähnelt.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export ähnelt.
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export custom reports ähnelt.
        /// </summary>
        public static string ExportDialogServiceTitle {
            get {
                return ResourceManager.GetString("ExportDialogServiceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Favourites ähnelt.
        /// </summary>
        public static string Favourites {
            get {
                return ResourceManager.GetString("Favourites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Generating your report... ähnelt.
        /// </summary>
        public static string Generating_your_report {
            get {
                return ResourceManager.GetString("Generating_your_report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Getting data ({0} of {1})... ähnelt.
        /// </summary>
        public static string Getting_data___0__of__1_____ {
            get {
                return ResourceManager.GetString("Getting data ({0} of {1})...", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Height is out of off ähnelt.
        /// </summary>
        public static string Height_Is_Out_Off {
            get {
                return ResourceManager.GetString("Height_Is_Out_Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import ähnelt.
        /// </summary>
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The attachments was imported successfully. ähnelt.
        /// </summary>
        public static string Import_attachments_success {
            get {
                return ResourceManager.GetString("Import_attachments_success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import attachments ähnelt.
        /// </summary>
        public static string Import_attachments_title {
            get {
                return ResourceManager.GetString("Import_attachments_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import ähnelt.
        /// </summary>
        public static string Import_button {
            get {
                return ResourceManager.GetString("Import_button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ähnelt.
        /// </summary>
        public static string Import_close_button {
            get {
                return ResourceManager.GetString("Import_close_button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import completed ähnelt.
        /// </summary>
        public static string Import_completed_title {
            get {
                return ResourceManager.GetString("Import_completed_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The custom reports was imported successfully. ähnelt.
        /// </summary>
        public static string Import_custom_reports_success {
            get {
                return ResourceManager.GetString("Import_custom_reports_success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import custom reports ähnelt.
        /// </summary>
        public static string Import_custom_reports_title {
            get {
                return ResourceManager.GetString("Import_custom_reports_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default reports are not supported at this time. ähnelt.
        /// </summary>
        public static string Import_default_reports_not_supported {
            get {
                return ResourceManager.GetString("Import_default_reports_not_supported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You are not allowed to overwrite the report &apos;{0}&apos;. ähnelt.
        /// </summary>
        public static string Import_defaults_reports_disallowed {
            get {
                return ResourceManager.GetString("Import_defaults_reports_disallowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An error occurred while importing ähnelt.
        /// </summary>
        public static string Import_failed_title {
            get {
                return ResourceManager.GetString("Import_failed_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The import file contains no items to import ähnelt.
        /// </summary>
        public static string Import_file_has_no_items {
            get {
                return ResourceManager.GetString("Import_file_has_no_items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Items will be imported... ähnelt.
        /// </summary>
        public static string Import_importing_items {
            get {
                return ResourceManager.GetString("Import_importing_items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The file is not a valid import file for this item. ähnelt.
        /// </summary>
        public static string Import_invalid_import_file {
            get {
                return ResourceManager.GetString("Import_invalid_import_file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die item(s) will be imported. ähnelt.
        /// </summary>
        public static string Import_items_will_be_imported {
            get {
                return ResourceManager.GetString("Import_items_will_be_imported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No import could be made. ähnelt.
        /// </summary>
        public static string Import_no_items_could_be_imported {
            get {
                return ResourceManager.GetString("Import_no_items_could_be_imported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report job successfully imported. ähnelt.
        /// </summary>
        public static string Import_report_jobs_success {
            get {
                return ResourceManager.GetString("Import_report_jobs_success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import report job ähnelt.
        /// </summary>
        public static string Import_report_jobs_title {
            get {
                return ResourceManager.GetString("Import_report_jobs_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unknown file format could not be imported. ähnelt.
        /// </summary>
        public static string Import_unknown_file {
            get {
                return ResourceManager.GetString("Import_unknown_file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import custom reports ähnelt.
        /// </summary>
        public static string ImportDialogServiceTitle {
            get {
                return ResourceManager.GetString("ImportDialogServiceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importing attachments... ähnelt.
        /// </summary>
        public static string Importing_attachments {
            get {
                return ResourceManager.GetString("Importing_attachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importing report job ähnelt.
        /// </summary>
        public static string Importing_report_job {
            get {
                return ResourceManager.GetString("Importing_report_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importing reports ähnelt.
        /// </summary>
        public static string Importing_reports {
            get {
                return ResourceManager.GetString("Importing_reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invoice date ähnelt.
        /// </summary>
        public static string InvoiceReportOrder_InvoiceDate {
            get {
                return ResourceManager.GetString("InvoiceReportOrder_InvoiceDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        public static string InvoiceReportOrder_None {
            get {
                return ResourceManager.GetString("InvoiceReportOrder_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Party no vat reg. num. ähnelt.
        /// </summary>
        public static string InvoiceReportOrder_PartyFreeNum {
            get {
                return ResourceManager.GetString("InvoiceReportOrder_PartyFreeNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Party name ähnelt.
        /// </summary>
        public static string InvoiceReportOrder_PartyName {
            get {
                return ResourceManager.GetString("InvoiceReportOrder_PartyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Party no vat reg. num. ähnelt.
        /// </summary>
        public static string InvoiceReportOrder_PartyNum {
            get {
                return ResourceManager.GetString("InvoiceReportOrder_PartyNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Item not found ähnelt.
        /// </summary>
        public static string Item_not_found {
            get {
                return ResourceManager.GetString("Item_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The requested item was not found. ähnelt.
        /// </summary>
        public static string Item_not_found_description {
            get {
                return ResourceManager.GetString("Item_not_found_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loading... ähnelt.
        /// </summary>
        public static string Loading_ {
            get {
                return ResourceManager.GetString("Loading_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die localization ähnelt.
        /// </summary>
        public static string Localization {
            get {
                return ResourceManager.GetString("Localization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Localize ähnelt.
        /// </summary>
        public static string Localize {
            get {
                return ResourceManager.GetString("Localize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die English ähnelt.
        /// </summary>
        public static string LocLanguage_English {
            get {
                return ResourceManager.GetString("LocLanguage_English", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die French ähnelt.
        /// </summary>
        public static string LocLanguage_French {
            get {
                return ResourceManager.GetString("LocLanguage_French", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die German ähnelt.
        /// </summary>
        public static string LocLanguage_German {
            get {
                return ResourceManager.GetString("LocLanguage_German", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Italian ähnelt.
        /// </summary>
        public static string LocLanguage_Italian {
            get {
                return ResourceManager.GetString("LocLanguage_Italian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Code ähnelt.
        /// </summary>
        public static string LookUpColumnInfo_Account_Code {
            get {
                return ResourceManager.GetString("LookUpColumnInfo_Account_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string LookUpColumnInfo_Account_Name {
            get {
                return ResourceManager.GetString("LookUpColumnInfo_Account_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report presentation ähnelt.
        /// </summary>
        public static string Module_Name {
            get {
                return ResourceManager.GetString("Module_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All reports ähnelt.
        /// </summary>
        public static string Navigation_All {
            get {
                return ResourceManager.GetString("Navigation_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Attachments ähnelt.
        /// </summary>
        public static string Navigation_Attachments {
            get {
                return ResourceManager.GetString("Navigation_Attachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Compose ähnelt.
        /// </summary>
        public static string Navigation_Compose {
            get {
                return ResourceManager.GetString("Navigation_Compose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Favorites ähnelt.
        /// </summary>
        public static string Navigation_Favorites {
            get {
                return ResourceManager.GetString("Navigation_Favorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preview ähnelt.
        /// </summary>
        public static string Navigation_Preview {
            get {
                return ResourceManager.GetString("Navigation_Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reports ähnelt.
        /// </summary>
        public static string Navigation_Reports {
            get {
                return ResourceManager.GetString("Navigation_Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die View attachments from FAL system ähnelt.
        /// </summary>
        public static string Navigation_Tooltip_Attachments {
            get {
                return ResourceManager.GetString("Navigation_Tooltip_Attachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die View custom reports ähnelt.
        /// </summary>
        public static string Navigation_Tooltip_CustomReports {
            get {
                return ResourceManager.GetString("Navigation_Tooltip_CustomReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die View custom reports by favorites ähnelt.
        /// </summary>
        public static string Navigation_Tooltip_Favorites {
            get {
                return ResourceManager.GetString("Navigation_Tooltip_Favorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die View standard reports ähnelt.
        /// </summary>
        public static string Navigation_Tooltip_StandardReports {
            get {
                return ResourceManager.GetString("Navigation_Tooltip_StandardReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Ordner ähnelt.
        /// </summary>
        public static string NewFolderDE {
            get {
                return ResourceManager.GetString("NewFolderDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New folder ähnelt.
        /// </summary>
        public static string NewFolderEN {
            get {
                return ResourceManager.GetString("NewFolderEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nouveau dossier ähnelt.
        /// </summary>
        public static string NewFolderFR {
            get {
                return ResourceManager.GetString("NewFolderFR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nuova cartella ähnelt.
        /// </summary>
        public static string NewFolderIT {
            get {
                return ResourceManager.GetString("NewFolderIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Bericht ähnelt.
        /// </summary>
        public static string NewReportDE {
            get {
                return ResourceManager.GetString("NewReportDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New report ähnelt.
        /// </summary>
        public static string NewReportEN {
            get {
                return ResourceManager.GetString("NewReportEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nouveau rapport ähnelt.
        /// </summary>
        public static string NewReportFR {
            get {
                return ResourceManager.GetString("NewReportFR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nuovo rapporto ähnelt.
        /// </summary>
        public static string NewReportIT {
            get {
                return ResourceManager.GetString("NewReportIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No ähnelt.
        /// </summary>
        public static string No_costcenter {
            get {
                return ResourceManager.GetString("No_costcenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No special report view found ähnelt.
        /// </summary>
        public static string NoSpecialView {
            get {
                return ResourceManager.GetString("NoSpecialView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offset left is less then zero ähnelt.
        /// </summary>
        public static string Offset_left_less_zero {
            get {
                return ResourceManager.GetString("Offset_left_less_zero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offset top is less then zero ähnelt.
        /// </summary>
        public static string Offset_top_less_zero {
            get {
                return ResourceManager.GetString("Offset_top_less_zero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import custom reports export file ähnelt.
        /// </summary>
        public static string OpenReportFileDialogTitle {
            get {
                return ResourceManager.GetString("OpenReportFileDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Between ähnelt.
        /// </summary>
        public static string Operations_Between {
            get {
                return ResourceManager.GetString("Operations_Between", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Between (inclusive) ähnelt.
        /// </summary>
        public static string Operations_BetweenOrEqual {
            get {
                return ResourceManager.GetString("Operations_BetweenOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Equal ähnelt.
        /// </summary>
        public static string Operations_Equal {
            get {
                return ResourceManager.GetString("Operations_Equal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Greater than ähnelt.
        /// </summary>
        public static string Operations_GreaterThan {
            get {
                return ResourceManager.GetString("Operations_GreaterThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Greater or equal ähnelt.
        /// </summary>
        public static string Operations_GreaterThanOrEqual {
            get {
                return ResourceManager.GetString("Operations_GreaterThanOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Less than ähnelt.
        /// </summary>
        public static string Operations_LessThan {
            get {
                return ResourceManager.GetString("Operations_LessThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Less or equal ähnelt.
        /// </summary>
        public static string Operations_LessThanOrEqual {
            get {
                return ResourceManager.GetString("Operations_LessThanOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardkategorie (BE, CH, DE, FR, IT, LI) ähnelt.
        /// </summary>
        public static string Option_default {
            get {
                return ResourceManager.GetString("Option_default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Overview ähnelt.
        /// </summary>
        public static string Overview {
            get {
                return ResourceManager.GetString("Overview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Party to should be greater than party from ähnelt.
        /// </summary>
        public static string PartyToShouldBeMoreThanFrom {
            get {
                return ResourceManager.GetString("PartyToShouldBeMoreThanFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Payment run ähnelt.
        /// </summary>
        public static string PaymentRun {
            get {
                return ResourceManager.GetString("PaymentRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All items ähnelt.
        /// </summary>
        public static string PaymentRun_All_items {
            get {
                return ResourceManager.GetString("PaymentRun_All_items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bookmarks ähnelt.
        /// </summary>
        public static string PdfViewer_Bookmarks {
            get {
                return ResourceManager.GetString("PdfViewer_Bookmarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Collapse Top Document Level ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksCollapseTopLevel {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksCollapseTopLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Displays pages with links for navigation ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksDescription {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Expand &amp;Current Document Level ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksExpandCurrent {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksExpandCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Expand Top Document Level ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksExpandTopLevel {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksExpandTopLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Go To ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksGoTo {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksGoTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hide after use ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksHideAfterUse {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksHideAfterUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Print Sections ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksPrintSections {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksPrintSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tex&amp;t Size ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksTextSize {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksTextSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lar&amp;ge ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksTextSizeLarge {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksTextSizeLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Me&amp;dium ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksTextSizeMedium {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksTextSizeMedium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sm&amp;all ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksTextSizeSmall {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksTextSizeSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wrap Long Book&amp;marks ähnelt.
        /// </summary>
        public static string PdfViewer_BookmarksWrapLongLines {
            get {
                return ResourceManager.GetString("PdfViewer_BookmarksWrapLongLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enlarge Thumb&amp;nails ähnelt.
        /// </summary>
        public static string PdfViewer_EnlargeThumbnails {
            get {
                return ResourceManager.GetString("PdfViewer_EnlargeThumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Find ähnelt.
        /// </summary>
        public static string PdfViewer_Find {
            get {
                return ResourceManager.GetString("PdfViewer_Find", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Match Case ähnelt.
        /// </summary>
        public static string PdfViewer_FindCaseSensitive {
            get {
                return ResourceManager.GetString("PdfViewer_FindCaseSensitive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ähnelt.
        /// </summary>
        public static string PdfViewer_FindClose {
            get {
                return ResourceManager.GetString("PdfViewer_FindClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &amp;Next ähnelt.
        /// </summary>
        public static string PdfViewer_FindNext {
            get {
                return ResourceManager.GetString("PdfViewer_FindNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &amp;Previous ähnelt.
        /// </summary>
        public static string PdfViewer_FindPrevious {
            get {
                return ResourceManager.GetString("PdfViewer_FindPrevious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Search ähnelt.
        /// </summary>
        public static string PdfViewer_FindSearch {
            get {
                return ResourceManager.GetString("PdfViewer_FindSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Whole Words ähnelt.
        /// </summary>
        public static string PdfViewer_FindWholeWordsOnly {
            get {
                return ResourceManager.GetString("PdfViewer_FindWholeWordsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &amp;Options ähnelt.
        /// </summary>
        public static string PdfViewer_Options {
            get {
                return ResourceManager.GetString("PdfViewer_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Page 0 of 1 ähnelt.
        /// </summary>
        public static string PdfViewer_PageOf {
            get {
                return ResourceManager.GetString("PdfViewer_PageOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Print ähnelt.
        /// </summary>
        public static string PdfViewer_Print {
            get {
                return ResourceManager.GetString("PdfViewer_Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pages:  ähnelt.
        /// </summary>
        public static string PdfViewer_PrintPages {
            get {
                return ResourceManager.GetString("PdfViewer_PrintPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reduce Thumbn&amp;ails ähnelt.
        /// </summary>
        public static string PdfViewer_ReduceThumbnails {
            get {
                return ResourceManager.GetString("PdfViewer_ReduceThumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Search completed ähnelt.
        /// </summary>
        public static string PdfViewer_SearchFinished {
            get {
                return ResourceManager.GetString("PdfViewer_SearchFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Thumbnails ähnelt.
        /// </summary>
        public static string PdfViewer_Thumbnails {
            get {
                return ResourceManager.GetString("PdfViewer_Thumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Displays thumbnails of each page in document ähnelt.
        /// </summary>
        public static string PdfViewer_ThumbnailsDescription {
            get {
                return ResourceManager.GetString("PdfViewer_ThumbnailsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zoom In ähnelt.
        /// </summary>
        public static string PdfViewer_ZoomIn {
            get {
                return ResourceManager.GetString("PdfViewer_ZoomIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zoom In ähnelt.
        /// </summary>
        public static string PdfViewer_ZoomInShortcut {
            get {
                return ResourceManager.GetString("PdfViewer_ZoomInShortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zoom Out ähnelt.
        /// </summary>
        public static string PdfViewer_ZoomOut {
            get {
                return ResourceManager.GetString("PdfViewer_ZoomOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zoom Out ähnelt.
        /// </summary>
        public static string PdfViewer_ZoomOutShortcut {
            get {
                return ResourceManager.GetString("PdfViewer_ZoomOutShortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enlarge Thumbnails ähnelt.
        /// </summary>
        public static string PdfViewer_ZoomThumbnails {
            get {
                return ResourceManager.GetString("PdfViewer_ZoomThumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Period ähnelt.
        /// </summary>
        public static string Period {
            get {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Include balances ähnelt.
        /// </summary>
        public static string PeriodType_Balance {
            get {
                return ResourceManager.GetString("PeriodType_Balance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Include carry forwards ähnelt.
        /// </summary>
        public static string PeriodType_BalanceCF {
            get {
                return ResourceManager.GetString("PeriodType_BalanceCF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Only until ähnelt.
        /// </summary>
        public static string PeriodType_Budget {
            get {
                return ResourceManager.GetString("PeriodType_Budget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Creditor ähnelt.
        /// </summary>
        public static string PersonRole_Creditor {
            get {
                return ResourceManager.GetString("PersonRole_Creditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Debitor ähnelt.
        /// </summary>
        public static string PersonRole_Debtor {
            get {
                return ResourceManager.GetString("PersonRole_Debtor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please wait... ähnelt.
        /// </summary>
        public static string Please_Wait {
            get {
                return ResourceManager.GetString("Please_Wait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please choose a report and try again. ähnelt.
        /// </summary>
        public static string PleaseChooseReportAndTryAgain {
            get {
                return ResourceManager.GetString("PleaseChooseReportAndTryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preparing data ({0} of {1})... ähnelt.
        /// </summary>
        public static string Preparing_data___0__of__1_____ {
            get {
                return ResourceManager.GetString("Preparing data ({0} of {1})...", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preparing report data for report ähnelt.
        /// </summary>
        public static string Preparing_report_data_for_report {
            get {
                return ResourceManager.GetString("Preparing_report_data_for_report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preset ähnelt.
        /// </summary>
        public static string Preset {
            get {
                return ResourceManager.GetString("Preset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preset „{0}“ will be deleted permanently ähnelt.
        /// </summary>
        public static string Preset_DeleteItemStartName {
            get {
                return ResourceManager.GetString("Preset_DeleteItemStartName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preset ähnelt.
        /// </summary>
        public static string Preset_DeleteItemType {
            get {
                return ResourceManager.GetString("Preset_DeleteItemType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Settings applied to report ähnelt.
        /// </summary>
        public static string PresetApplied {
            get {
                return ResourceManager.GetString("PresetApplied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filters ähnelt.
        /// </summary>
        public static string PresetOverview_Filters {
            get {
                return ResourceManager.GetString("PresetOverview.Filters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Settings ähnelt.
        /// </summary>
        public static string PresetOverview_Settings {
            get {
                return ResourceManager.GetString("PresetOverview.Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preview report job ähnelt.
        /// </summary>
        public static string Preview_report_job {
            get {
                return ResourceManager.GetString("Preview_report_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preview ähnelt.
        /// </summary>
        public static string PreviewMenuItem {
            get {
                return ResourceManager.GetString("PreviewMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The document contains no pages ähnelt.
        /// </summary>
        public static string PreviewStringId_Msg_EmptyDocument {
            get {
                return ResourceManager.GetString("PreviewStringId_Msg_EmptyDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Printing {0} of {1}... ähnelt.
        /// </summary>
        public static string Printing___0__of__1_____ {
            get {
                return ResourceManager.GetString("Printing ({0} of {1})...", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Project to should be greater than project from ähnelt.
        /// </summary>
        public static string ProjectToShouldBeMoreThanFrom {
            get {
                return ResourceManager.GetString("ProjectToShouldBeMoreThanFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 1st quarter ähnelt.
        /// </summary>
        public static string QuarterRange_1st_Quarter {
            get {
                return ResourceManager.GetString("QuarterRange_1st_Quarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2nd quarter ähnelt.
        /// </summary>
        public static string QuarterRange_2nd_Quarter {
            get {
                return ResourceManager.GetString("QuarterRange_2nd_Quarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 3rd quarter ähnelt.
        /// </summary>
        public static string QuarterRange_3rd_Quarter {
            get {
                return ResourceManager.GetString("QuarterRange_3rd_Quarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 4th quarter ähnelt.
        /// </summary>
        public static string QuarterRange_4th_Quarter {
            get {
                return ResourceManager.GetString("QuarterRange_4th_Quarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fiscal year ähnelt.
        /// </summary>
        public static string QuarterRange_Fiscal_year {
            get {
                return ResourceManager.GetString("QuarterRange_Fiscal_year", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import custom report with ähnelt.
        /// </summary>
        public static string Remove_previously_added_items {
            get {
                return ResourceManager.GetString("Remove_previously_added_items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remove report ähnelt.
        /// </summary>
        public static string Remove_report_option {
            get {
                return ResourceManager.GetString("Remove_report_option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remove ähnelt.
        /// </summary>
        public static string RemoveFromFavourites {
            get {
                return ResourceManager.GetString("RemoveFromFavourites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rename ähnelt.
        /// </summary>
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rename folder ähnelt.
        /// </summary>
        public static string RenameFolder {
            get {
                return ResourceManager.GetString("RenameFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rename report ähnelt.
        /// </summary>
        public static string RenameReport {
            get {
                return ResourceManager.GetString("RenameReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rename report ähnelt.
        /// </summary>
        public static string RenameReportOptionTitle {
            get {
                return ResourceManager.GetString("RenameReportOptionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report ähnelt.
        /// </summary>
        public static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report job ähnelt.
        /// </summary>
        public static string Report_job {
            get {
                return ResourceManager.GetString("Report_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report jobs ähnelt.
        /// </summary>
        public static string Report_jobs {
            get {
                return ResourceManager.GetString("Report_jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report localization ähnelt.
        /// </summary>
        public static string Report_localization {
            get {
                return ResourceManager.GetString("Report_localization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report progress ähnelt.
        /// </summary>
        public static string Report_progress_format {
            get {
                return ResourceManager.GetString("Report_progress_format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Document center ähnelt.
        /// </summary>
        public static string ReportingSystem {
            get {
                return ResourceManager.GetString("ReportingSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Description ähnelt.
        /// </summary>
        public static string ReportJobItem_Description {
            get {
                return ResourceManager.GetString("ReportJobItem_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report job item(s) will be deleted permanently ähnelt.
        /// </summary>
        public static string ReportJobItem_RemoveConfirmation_Description {
            get {
                return ResourceManager.GetString("ReportJobItem_RemoveConfirmation_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FileName ähnelt.
        /// </summary>
        public static string ReportJobs_FileName {
            get {
                return ResourceManager.GetString("ReportJobs_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report language ähnelt.
        /// </summary>
        public static string ReportLanguage {
            get {
                return ResourceManager.GetString("ReportLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Custom/Default reports ähnelt.
        /// </summary>
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save ähnelt.
        /// </summary>
        public static string SaveButtonName {
            get {
                return ResourceManager.GetString("SaveButtonName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save changes ähnelt.
        /// </summary>
        public static string SaveChangesQuestion {
            get {
                return ResourceManager.GetString("SaveChangesQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save ähnelt.
        /// </summary>
        public static string SavePreset {
            get {
                return ResourceManager.GetString("SavePreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export custom reports export file ähnelt.
        /// </summary>
        public static string SaveReportFileDialogTitle {
            get {
                return ResourceManager.GetString("SaveReportFileDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Select operation ähnelt.
        /// </summary>
        public static string Select_operation {
            get {
                return ResourceManager.GetString("Select_operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Some report are assigned to that category ähnelt.
        /// </summary>
        public static string Some_report_are_assigned_to_that_category {
            get {
                return ResourceManager.GetString("Some_report_are_assigned_to_that_category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Some report job are assigned to that category ähnelt.
        /// </summary>
        public static string Some_report_job_are_assigned_to_that_category {
            get {
                return ResourceManager.GetString("Some_report_job_are_assigned_to_that_category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Search ähnelt.
        /// </summary>
        public static string StringId_SearchControlNullValuePrompt {
            get {
                return ResourceManager.GetString("StringId.SearchControlNullValuePrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Subtitle ähnelt.
        /// </summary>
        public static string Subtitle {
            get {
                return ResourceManager.GetString("Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die - Clone ähnelt.
        /// </summary>
        public static string Suffix_Clone {
            get {
                return ResourceManager.GetString("Suffix_Clone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This task failed, try again. ähnelt.
        /// </summary>
        public static string This_task_failed_try_again {
            get {
                return ResourceManager.GetString("This_task_failed_try_again", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Title ähnelt.
        /// </summary>
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tools ähnelt.
        /// </summary>
        public static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All ähnelt.
        /// </summary>
        public static string TransactionType_All {
            get {
                return ResourceManager.GetString("TransactionType_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Compound ähnelt.
        /// </summary>
        public static string TransactionType_Compound {
            get {
                return ResourceManager.GetString("TransactionType_Compound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invoice ähnelt.
        /// </summary>
        public static string TransactionType_Invoice {
            get {
                return ResourceManager.GetString("TransactionType_Invoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Payment ähnelt.
        /// </summary>
        public static string TransactionType_Payment {
            get {
                return ResourceManager.GetString("TransactionType_Payment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Translation ähnelt.
        /// </summary>
        public static string Translation {
            get {
                return ResourceManager.GetString("Translation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Account area: balance ähnelt.
        /// </summary>
        public static string TurnoverReportOrder_Balance {
            get {
                return ResourceManager.GetString("TurnoverReportOrder_Balance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        public static string TurnoverReportOrder_None {
            get {
                return ResourceManager.GetString("TurnoverReportOrder_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Party name ähnelt.
        /// </summary>
        public static string TurnoverReportOrder_PartyName {
            get {
                return ResourceManager.GetString("TurnoverReportOrder_PartyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Account area: profit/loss ähnelt.
        /// </summary>
        public static string TurnoverReportOrder_Revenue {
            get {
                return ResourceManager.GetString("TurnoverReportOrder_Revenue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value date ähnelt.
        /// </summary>
        public static string ValueDate {
            get {
                return ResourceManager.GetString("ValueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Width is out of off ähnelt.
        /// </summary>
        public static string Width_Is_Out_Off {
            get {
                return ResourceManager.GetString("Width_Is_Out_Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Folder &quot;{0}&quot; and all subsequent reports will be deleted permanently ähnelt.
        /// </summary>
        public static string Would_delete_report_folder {
            get {
                return ResourceManager.GetString("Would_delete_report_folder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Report &quot;{0}&quot; will be deleted permanently ähnelt.
        /// </summary>
        public static string Would_delete_report_option {
            get {
                return ResourceManager.GetString("Would_delete_report_option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Would you like to delete the report &quot;{0}&quot; permanently? ähnelt.
        /// </summary>
        public static string Would_delete_report_permanently {
            get {
                return ResourceManager.GetString("Would_delete_report_permanently", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This action cannot be undone. ähnelt.
        /// </summary>
        public static string Would_delete_report_permanently_additional_text {
            get {
                return ResourceManager.GetString("Would_delete_report_permanently_additional_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Would you like to save the Report Job? ähnelt.
        /// </summary>
        public static string Would_save_the_Report_Job {
            get {
                return ResourceManager.GetString("Would_save_the_Report_Job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X ähnelt.
        /// </summary>
        public static string X {
            get {
                return ResourceManager.GetString("X", resourceCulture);
            }
        }
    }
}
