namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Localization {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Nachschlagen von lokalisierten Zeichenfolgen.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um den Code zu ändern, bearbeiten Sie die ResX-Datei und führen Sie ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class CockpitLocalization___Copy__4_ {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CockpitLocalization___Copy__4_() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obbenix.Fa.Client.Framework.Presentation.Cockpit.Localization.CockpitLocalization" +
                            " - Copy (4)", typeof(CockpitLocalization___Copy__4_).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Add Filter ähnelt.
        /// </summary>
        public static string Add_Filter {
            get {
                return ResourceManager.GetString("Add_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AddToFavourites ähnelt.
        /// </summary>
        public static string AddToFavourites {
            get {
                return ResourceManager.GetString("AddToFavourites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All Accounts with an interest scale ähnelt.
        /// </summary>
        public static string All_Accounts_with_an_interest_scale {
            get {
                return ResourceManager.GetString("All_Accounts_with_an_interest_scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All payables accounts ähnelt.
        /// </summary>
        public static string All_payables_accounts {
            get {
                return ResourceManager.GetString("All_payables_accounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All receivables accounts ähnelt.
        /// </summary>
        public static string All_receivables_accounts {
            get {
                return ResourceManager.GetString("All_receivables_accounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All Reports ähnelt.
        /// </summary>
        public static string All_reports {
            get {
                return ResourceManager.GetString("All_reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All account areas ähnelt.
        /// </summary>
        public static string AllAccountAreas {
            get {
                return ResourceManager.GetString("AllAccountAreas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tenant Assignment ähnelt.
        /// </summary>
        public static string AssignTenantsMenuItem {
            get {
                return ResourceManager.GetString("AssignTenantsMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  {0} %(i) of  {1} matches ähnelt.
        /// </summary>
        public static string BarString_AccordionControlSearchBoxPromptText {
            get {
                return ResourceManager.GetString("BarString.AccordionControlSearchBoxPromptText", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Cancel ähnelt.
        /// </summary>
        public static string CancelButtonName {
            get {
                return ResourceManager.GetString("CancelButtonName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Clone Report ähnelt.
        /// </summary>
        public static string CloneReport {
            get {
                return ResourceManager.GetString("CloneReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create report option ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die New report ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Fa.CustomReports.json ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Contra Account ähnelt.
        /// </summary>
        public static string DataView_Contra_Acc {
            get {
                return ResourceManager.GetString("DataView_Contra_Acc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cost Center ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Doc. ähnelt.
        /// </summary>
        public static string DataView_Doc {
            get {
                return ResourceManager.GetString("DataView_Doc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doc. Date ähnelt.
        /// </summary>
        public static string DataView_Doc_Date {
            get {
                return ResourceManager.GetString("DataView_Doc_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Foreign Currency ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die VAT Amount ähnelt.
        /// </summary>
        public static string DataView_VAT_Amount {
            get {
                return ResourceManager.GetString("DataView_VAT_Amount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VAT Code ähnelt.
        /// </summary>
        public static string DataView_VAT_Code {
            get {
                return ResourceManager.GetString("DataView_VAT_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeepL_Auth_Key is empty ähnelt.
        /// </summary>
        public static string DeepL_Auth_Key_is_empty {
            get {
                return ResourceManager.GetString("DeepL_Auth_Key_is_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeepL_Timeout Expired ähnelt.
        /// </summary>
        public static string DeepL_timeout_expired {
            get {
                return ResourceManager.GetString("DeepL_timeout_expired", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Fa.DefaultReports.json ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete the report job ähnelt.
        /// </summary>
        public static string Delete_report_job_0 {
            get {
                return ResourceManager.GetString("Delete_report_job_0", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Layout Design ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Disabled ähnelt.
        /// </summary>
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit report option ähnelt.
        /// </summary>
        public static string Edit_report_option {
            get {
                return ResourceManager.GetString("Edit_report_option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Designer für Berichtssprache: {0} ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Favourites ähnelt.
        /// </summary>
        public static string Favourites {
            get {
                return ResourceManager.GetString("Favourites", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Import defaults reports disallowed ähnelt.
        /// </summary>
        public static string Import_defaults_reports_disallowed {
            get {
                return ResourceManager.GetString("Import_defaults_reports_disallowed", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Account ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Module Name ähnelt.
        /// </summary>
        public static string Module_Name {
            get {
                return ResourceManager.GetString("Module_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All ähnelt.
        /// </summary>
        public static string Navigation_All {
            get {
                return ResourceManager.GetString("Navigation_All", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die No special view ähnelt.
        /// </summary>
        public static string NoSpecialView {
            get {
                return ResourceManager.GetString("NoSpecialView", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die BetweenOrEqual ähnelt.
        /// </summary>
        public static string Operations_BetweenOrEqual {
            get {
                return ResourceManager.GetString("Operations_BetweenOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 0 .. ähnelt.
        /// </summary>
        public static string Operations_Equal {
            get {
                return ResourceManager.GetString("Operations_Equal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &gt; ähnelt.
        /// </summary>
        public static string Operations_GreaterThan {
            get {
                return ResourceManager.GetString("Operations_GreaterThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &gt;= ähnelt.
        /// </summary>
        public static string Operations_GreaterThanOrEqual {
            get {
                return ResourceManager.GetString("Operations_GreaterThanOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt; ähnelt.
        /// </summary>
        public static string Operations_LessThan {
            get {
                return ResourceManager.GetString("Operations_LessThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;= ähnelt.
        /// </summary>
        public static string Operations_LessThanOrEqual {
            get {
                return ResourceManager.GetString("Operations_LessThanOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die (default) ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die All items ähnelt.
        /// </summary>
        public static string PaymentRun_All_items {
            get {
                return ResourceManager.GetString("PaymentRun_All_items", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Print the report job ähnelt.
        /// </summary>
        public static string Preview_report_job {
            get {
                return ResourceManager.GetString("Preview_report_job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Test Print ähnelt.
        /// </summary>
        public static string PreviewMenuItem {
            get {
                return ResourceManager.GetString("PreviewMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;The data object is empty.&gt; ähnelt.
        /// </summary>
        public static string PreviewStringId_Msg_EmptyDocument {
            get {
                return ResourceManager.GetString("PreviewStringId_Msg_EmptyDocument", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Fiscal year ähnelt.
        /// </summary>
        public static string QuarterRange_Fiscal_year {
            get {
                return ResourceManager.GetString("QuarterRange_Fiscal_year", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remove report option ähnelt.
        /// </summary>
        public static string Remove_report_option {
            get {
                return ResourceManager.GetString("Remove_report_option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remove from favourites ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Rename report option ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Report engine &amp; designer ähnelt.
        /// </summary>
        public static string ReportingSystem {
            get {
                return ResourceManager.GetString("ReportingSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reports ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Save changes? ähnelt.
        /// </summary>
        public static string SaveChangesQuestion {
            get {
                return ResourceManager.GetString("SaveChangesQuestion", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Some report_are_assigned to that category ähnelt.
        /// </summary>
        public static string Some_report_are_assigned_to_that_category {
            get {
                return ResourceManager.GetString("Some_report_are_assigned_to_that_category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Some report_job_are_assigned to that category ähnelt.
        /// </summary>
        public static string Some_report_job_are_assigned_to_that_category {
            get {
                return ResourceManager.GetString("Some_report_job_are_assigned_to_that_category", resourceCulture);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Translation ähnelt.
        /// </summary>
        public static string Translation {
            get {
                return ResourceManager.GetString("Translation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Would you like to delete the report_folder? ähnelt.
        /// </summary>
        public static string Would_delete_report_folder {
            get {
                return ResourceManager.GetString("Would_delete_report_folder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Would you like to delete the report option? ähnelt.
        /// </summary>
        public static string Would_delete_report_option {
            get {
                return ResourceManager.GetString("Would_delete_report_option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Would you like to remove the report from your selection? ähnelt.
        /// </summary>
        public static string Would_delete_report_permanently {
            get {
                return ResourceManager.GetString("Would_delete_report_permanently", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Would you like to save the report job? ähnelt.
        /// </summary>
        public static string Would_save_the_Report_Job {
            get {
                return ResourceManager.GetString("Would_save_the_Report_Job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ähnelt.
        /// </summary>
        public static string X {
            get {
                return ResourceManager.GetString("X", resourceCulture);
            }
        }
    }
}
