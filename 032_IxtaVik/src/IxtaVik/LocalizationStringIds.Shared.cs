/*
 * Holds the program's English user-interface texts as public string constants and passes them,
 * through Localize, to an ObbenixLocalizer, then runs enum localization for three enum types.
 * Localize reads the constants back by reflection, so at run time a field's name counts as much as
 * its text. Fields whose names start with IDS_ pass their text as both arguments; all other fields
 * pass their field name first and their text second. After the constants, LocalizeEnum runs for
 * TzCommand, TzCommandError and TzInvoiceStringAliases, in that order, and only the last gets an
 * extra per-value handler. LocalizeEnum is public, so it can also be called on its own for any
 * enum type.
 */
using System;
using System.Reflection;

namespace IxtaVik
{
    /// <summary>
    /// The class is static and has no instance state; its only behaviour is the two methods at the
    /// end. Every text is a public const, and the C# compiler copies a const's value into each
    /// assembly that references it. A changed text therefore reaches those assemblies only once
    /// they are rebuilt. Localize does not depend on that, because it reads the values through
    /// reflection at run time. Renaming a field that does not start with IDS_ changes the first
    /// argument the localizer receives for that text, even if the text stays the same.
    /// </summary>
    public static class LOC_STRING
    {
        /// <summary>
        /// Fee, Debtor, Creditor and Folder have neither the ID_ nor the IDS_ prefix. Localize
        /// still handles them like every other non-IDS_ field, so the bare names Fee, Debtor,
        /// Creditor and Folder are the first arguments passed for them.
        /// </summary>
        public const string Fee = "Fee";
        /// <summary>
        /// Debtor here and ID_DEBTOR further down hold exactly the same text. Localize passes them
        /// under their different field names, so they produce two calls with different first
        /// arguments, not one.
        /// </summary>
        public const string Debtor = "Debtor";
        public const string Creditor = "Creditor";
        public const string Folder = "Folder";
        /// <summary>
        /// This and the next four constants are the only fields whose names start with IDS_.
        /// Localize passes each of them as Localize(text, text), so the English sentence itself,
        /// not the identifier, is the first argument. Rewording one of these texts changes both
        /// arguments at once, while renaming the field changes neither.
        /// </summary>
        public const string IDS_COST_CENTER_CANT_ADD_INACTIVE_GROUP = "Can't save inactive group";
        public const string IDS_COST_CENTER_CANT_ADD_PROJECT_GROUP = "Can't save group to projects";
        public const string IDS_CLIENT_SETTINGS_NOT_FOUND = "Access to password protected client denied";
        /// <summary>
        /// The field name is never passed to the localizer for IDS_ constants. Only this sentence
        /// travels, in both argument positions.
        /// </summary>
        public const string IDS_ROOT_ARCHIVE_PATH_ERROR = "The root path cannot be used as archive path";
        public const string IDS_DMS_NOT_ACTIVATE_FOR_USER = "Can't access to DMS. It is not activated for this user";
        public const string ID_AccountAssignment = "Account assignment";
        /// <summary>
        /// ID_ERROR, ID_WARNING and ID_INFORMATION are single words with no format items, unlike
        /// ID_ERROR0 and ID_ERROR012 further down, which expect arguments.
        /// </summary>
        public const string ID_ERROR = "Error";
        public const string ID_WARNING = "Warning";
        public const string ID_INFORMATION = "Information";
        public const string ID_SYNCHRONIZE = "Synchronize";
        public const string ID_MERGE = "Merge";
        public const string ID_CLOSE = "Close";
        public const string ID_PAGE = "Page";
        public const string ID_EXCEPTION = "Exception";
        public const string ID_RESET = "Reset";
        public const string ID_PRINT = "Print";
        public const string ID_SEND = "Send";
        public const string ID_APPLY = "Apply";
        public const string ID_SHOW = "Show";
        public const string ID_ACTIVATE = "Activate";
        public const string ID_CONFIRM = "Confirm";
        /// <summary>
        /// The three trailing dots are part of the stored text; nothing in this class adds or
        /// strips them.
        /// </summary>
        public const string ID_SAVE_FILE_AS = "Save file as...";
        public const string ID_SAVE_ALL_FILES = "Save all files";
        /// <summary>
        /// The angle brackets in texts such as &lt;Empty&gt;, &lt;All&gt;, &lt;Custom&gt; and
        /// &lt;Last&gt; are literal characters of the value. They are not markup, and no format
        /// item is involved.
        /// </summary>
        public const string ID_EMPTY = "<Empty>";
        public const string ID_ALL = "<All>";
        public const string ID_ALL_CLIENTS = "All clients";
        /// <summary>
        /// ID_ALL_CLIENTS2 differs from ID_ALL_CLIENTS only by the surrounding angle brackets. The
        /// two field names reach the localizer as separate first arguments.
        /// </summary>
        public const string ID_ALL_CLIENTS2 = "<All clients>";
        public const string ID_CLIENTS = "Clients";
        public const string ID_CUSTOM = "<Custom>";
        public const string ID_LAST_FY = "<Last>";
        public const string ID_FILTER = "Filter";
        public const string ID_CATEGORY = "Category";
        /// <summary>
        /// Plain label texts like this one hold no format items and can be shown as they are.
        /// </summary>
        public const string ID_PROTECTION_DOMAIN = "Protection domain";
        public const string ID_NEW_CLIENT = "<New Client>";
        /// <summary>
        /// {0} and {1} are composite-format items, filled in order with the invoice's party name
        /// and then the bank's party name. {x} is not a valid format item, so passing this text to
        /// string.Format unchanged raises FormatException; {x} has to be replaced first.
        /// </summary>
        public const string ID_INVOICE_BANK_DIFFERENT_PARTY_NAME = "Invoice party name '{0}' is different to party name provided by bank '{1}'.{x}Do you want to update party?";
        public const string ID_PARTY_INSERTED_AUTOMATICALLY = "Party name inserted automatically";
        public const string ID_PARTY_CHANGED_AUTOMATICALLY = "Party name changed automatically";
        public const string ID_UPDATE_PARTY = "Update party";
        /// <summary>
        /// ID_RECONCILIATION_CREATE_PAYMENT follows the non-IDS_ rule, so the localizer receives
        /// the field name and the two-word text.
        /// </summary>
        public const string ID_RECONCILIATION_CREATE_PAYMENT = "Create Payment";
        public const string ID_FILE_WAS_ADDED_SCAN = "File scan not started";
        public const string ID_SCAN_FILE_CANCELLED = "File scanning cancelled or an error exists";
        public const string ID_FILE_SCANNING_IN_PROGRESS = "File scanning: in progress";
        /// <summary>
        /// The file-scanning texts from here on describe states a scan can be in: not started,
        /// cancelled or failed, in progress, and nothing found. None of them takes an argument.
        /// </summary>
        public const string ID_FILE_CANT_BE_RECOGNIZED_NOT_FOUND = "File scanning: No payslip or QR Code found";
        public const string ID_THERE_MORE_ONE_COMPATIBLE_PAYMETHODS = "There exist multiple paymethods with the same account number";
        public const string ID_SELECT_ONLY_ONE_PARTY = "Select a party";
        public const string ID_READY_TO_INVOICE_CREATION = "Ready for invoice creation";
        /// <summary>
        /// The four creditor and debtor lookup texts each take one argument, {0}, which is placed
        /// inside single quotes. For example, formatting with Example Ltd gives Creditor 'Example
        /// Ltd' not found.
        /// </summary>
        public const string ID_CREDITOR_0_FOUND_BUT_NO_PAYMETHODS = "Creditor '{0}' found, but no paymethod available";
        public const string ID_CREDITOR_0_NOT_FOUND_NOT_EXIST = "Creditor '{0}' not found";
        public const string ID_DEBTOR_0_FOUND_BUT_NO_PAYMETHODS = "Debtor '{0}' found, but no paymethod available";
        public const string ID_DEBTOR_0_NOT_FOUND_NOT_EXIST = "Debtor '{0}' not found";
        public const string ID_THERE_NO_PAYMETHODS = "No paymethods existing";
        /// <summary>
        /// The format items appear out of numeric order, {1} first, and string.Format places each
        /// argument by its index, not by its position in the text. For example, formatting with the
        /// arguments a, b and c yields b - Paymethod for IBAN 'a' not found in party 'c'.
        /// </summary>
        public const string ID_CANT_FIND_IBAN_PAYMETHOD_0_IN_1_FOR_PARTY_2 = "{1} - Paymethod for IBAN '{0}' not found in party '{2}'";
        /// <summary>
        /// Here the order is natural: {0} is the payslip and {1} the party. Two arguments are
        /// required.
        /// </summary>
        public const string ID_CANT_FIND_PAYSLIP_PAYMETHOD_0_FOR_PARTY_1 = "No paymethod for payslip '{0}' found in party '{1}'";
        public const string ID_RECOGNIZED_METADATA = "Recognized metadata";
        /// <summary>
        /// The two spaces after the first sentence are part of the value and show as written.
        /// </summary>
        public const string ID_PARTY_NOT_CONTAIN_IBAN_PAYMETHOD_DO_SAVE = "The pay method for the given party does not exist.  Would you like to add it?";
        /// <summary>
        /// The ID_DOC_RETREIVER_..._COLUMN texts are short column headers without format items.
        /// ID_DOC_RETREIVER_AMOUNT_COLUMN and ID_SCANGRID_COLUMN_AMOUNT share the text Amount but
        /// reach the localizer under different names.
        /// </summary>
        public const string ID_DOC_RETREIVER_FILENAME_COLUMN = "File name";
        public const string ID_DOC_RETREIVER_MODIFYDATE_COLUMN = "Modify date";
        public const string ID_DOC_RETREIVER_DOCTYPE_COLUMN = "Doc Type";
        public const string ID_DOC_RETREIVER_DOCNUM_COLUMN = "Doc#";
        public const string ID_DOC_RETREIVER_AMOUNT_COLUMN = "Amount";
        public const string ID_DOC_RETREIVER_FCAMOUNT_COLUMN = "FC Amount";
        public const string ID_DOC_RETREIVER_RATE_COLUMN = "Exchange Rate";
        public const string ID_DOC_RETREIVER_DEBACC_COLUMN = "Debit Account";
        public const string ID_DOC_RETREIVER_CREDACC_COLUMN = "Credit Account";
        public const string ID_DOC_RETREIVER_VAT_COLUMN = "VAT Code";
        public const string ID_DOC_RETREIVER_VATRATE_COLUMN = "VAT Rate";
        public const string ID_DOC_RETREIVER_TEXT_COLUMN = "Text";
        public const string ID_DOC_RETREIVER_FREE_COLUMN = "Free Code";
        public const string ID_DOC_RETREIVER_DOCDATE_COLUMN = "Doc Date";
        public const string ID_PAYTERM_DAYS_ABBR = "D";
        public const string ID_PAYTERM_DAYS = "Days";
        public const string ID_PAYTERM_NET = "net";
        /// <summary>
        /// The scan-grid headers repeat several DMS-grid headers further down, such as Currency,
        /// Invoice Date and Information. Since Localize passes names, not texts, each copy is a
        /// separate call.
        /// </summary>
        public const string ID_SCANGRID_COLUMN_PARTY = "Party Name";
        public const string ID_SCANGRID_COLUMN_CREDITOR_NAME = "Creditor Name";
        public const string ID_SCANGRID_COLUMN_DEBTOR_NAME = "Debtor Name";
        public const string ID_SCANGRID_COLUMN_AMOUNT = "Amount";
        public const string ID_SCANGRID_COLUMN_CURRENCY = "Currency";
        public const string ID_SCANGRID_COLUMN_INVDATE = "Invoice Date";
        public const string ID_SCANGRID_COLUMN_INFO = "Information";
        public const string ID_SCANGRID_COLUMN_META = "Metadata";
        /// <summary>
        /// {0} is the rate the user selected and {1} the rate read from the invoice. Formatting
        /// with 7.7 and 8.1 gives Selected VAT Rate '7.7' does not correspond with VAT Rate '8.1'
        /// provided in Invoice. Would you like to continue?
        /// </summary>
        public const string ID_SEL_VAT_RATE_DOES_NOT_CORRESPOND = "Selected VAT Rate '{0}' does not correspond with VAT Rate '{1}' provided in Invoice. Would you like to continue?";
        /// <summary>
        /// This is the same comparison as ID_SEL_VAT_RATE_DOES_NOT_CORRESPOND, without the closing
        /// question. The two arguments come in the same order.
        /// </summary>
        public const string ID_VAT_RATE_DOES_NOT_CORRESPOND = "VAT Rate '{0}' does not correspond with VAT Rate '{1}' provided in Invoice";
        public const string ID_ERROR0 = "Error: '{0}'";
        /// <summary>
        /// {1} and {2} follow the quoted {0} with no separator, so any spacing or line break must
        /// be supplied by the arguments. Formatting with timeout, Environment.NewLine and details
        /// gives Error: 'timeout', then a line break, then details.
        /// </summary>
        public const string ID_ERROR012 = "Error: '{0}'{1}{2}";
        /// <summary>
        /// The four continue-or-stop questions differ only in the last verb: uploading,
        /// downloading, deleting or opening. None takes an argument.
        /// </summary>
        public const string ID_CONTINUE_OR_STOP_UPLOAD = "Do you want to continue or stop uploading?";
        public const string ID_CONTINUE_OR_STOP_DOWNLOAD = "Do you want to continue or stop downloading?";
        public const string ID_CONTINUE_OR_STOP_DELETE = "Do you want to continue or stop deleting?";
        public const string ID_CONTINUE_OR_STOP_OPEN = "Do you want to continue or stop opening?";
        /// <summary>
        /// This uses the file-dialog filter format: a description, a | character, then a wildcard
        /// pattern. This single pair shows All files and matches every name through *.*.
        /// </summary>
        public const string ID_ALL_FILES_MASK = "All files|*.*";
        public const string ID_DOCSGRID_DELETE = "Delete";
        public const string ID_DOCSGRID_DOWNLOAD = "Download";
        public const string ID_DOCSGRID_OPEN = "Open";
        public const string ID_DOCSGRID_LINK = "Link";
        public const string ID_DOCSGRID_FILENAME = "File Name";
        public const string ID_DOCSGRID_MODIFYDATE = "Modify Date";
        public const string ID_DOCSGRID_EXTENSION = "Extension";
        public const string ID_DOCSGRID_ISMANDATE = "Is Mandate";
        /// <summary>
        /// Progress texts in this group end with three dots, and those containing '{0}' expect one
        /// argument, the document name. ID_DOCSGRID_UPLOAD_DOC formatted with scan.pdf, for
        /// example, gives Upload document 'scan.pdf'...
        /// </summary>
        public const string ID_DOCSGRID_CONVERT_DOC_FROM_PDF_TO_IMAGE = "Convert document '{0}' from pdf to image...";
        public const string ID_DOCSGRID_LINK_DOC = "Link document '{0}'...";
        public const string ID_DOCSGRID_LOAD_DOCS = "Load documents...";
        public const string ID_DOCSGRID_UPLOAD_DOCS = "Upload documents...";
        public const string ID_DOCSGRID_UPLOAD_DOC = "Upload document '{0}'...";
        public const string ID_DOCSGRID_DOWNLOAD_DOCS = "Download documents...";
        public const string ID_DOCSGRID_DOWNLOAD_DOC = "Download document '{0}'...";
        public const string ID_DOCSGRID_DELETE_DOCS = "Delete documents...";
        public const string ID_DOCSGRID_DELETE_DOC = "Delete document '{0}'...";
        /// <summary>
        /// This is a question rather than a progress text, and it takes no argument, unlike the
        /// ID_DOCSGRID_..._DOC texts around it.
        /// </summary>
        public const string ID_DOCSGRID_TO_DELETE_DOCS = "Do you want to delete documents?";
        public const string ID_DOCSGRID_OPEN_DOCS = "Open documents...";
        public const string ID_DOCSGRID_OPEN_DOC = "Open document '{0}'...";
        public const string ID_DOCSGRID_CREATE_INVOICE = "Create invoice...";
        public const string ID_DOCSGRID_CREATE_TRANSACTION = "Create transaction...";
        public const string ID_DOCSGRID_SCAN_DOC = "Scan document '{0}'...";
        public const string ID_MANAGE_CLIENT_DOCS = "Manage Client documents";
        public const string ID_UPLOAD_MANDATE_DOC = "Upload Mandate Document";
        public const string ID_OPEN_MANDATE_DOC = "Open Mandate Document";
        public const string ID_CLIENT_DOCUMENTS = "Client documents";
        /// <summary>
        /// {0} opens the sentence, so the client name comes first. Formatting with Client A gives
        /// 'Client A' does not have Mandate document.
        /// </summary>
        public const string ID_CLIENT_NOT_HAVE_MANDATE_DOC = "'{0}' does not have Mandate document";
        public const string ID_DOCSCONTROL_UPLOAD = "Upload";
        public const string ID_DOCSCONTROL_REFRESH = "Refresh";
        /// <summary>
        /// The text asks a yes/no question in a single string, so the question mark is part of the
        /// value.
        /// </summary>
        public const string ID_ALREADY_ACTIVE_CLIENT_STORAGE = "There is already active Client Storage. Do you want to deactivate it?";
        public const string ID_STORAGE_ALREADY_EXISTS = "Storage already exists";
        public const string ID_ADD_CLIENT_STORAGE = "Add Client Storage";
        public const string ID_NOT_ALLOWED_ADD_INVOICE_TO_SEND_PAYMENT_RUN = "It is not allowed to add invoice to sent Payment Run";
        public const string ID_INVOICE_AUTHORIZED_FOR_PAYMENT_DEFAULT_VALUE = "Activate Invoice authorization";
        public const string ID_RELEASE = "Release";
        public const string ID_RELEASE_INVOICES = "Release invoice(s)";
        public const string ID_UNRELEASE = "Unrelease";
        public const string ID_DMSGRID_COLUMN_SCAN = "Scan";
        public const string ID_DMSGRID_COLUMN_DEBTOR = "Debtor";
        public const string ID_DMSGRID_COLUMN_CREDITOR = "Creditor";
        public const string ID_DMSGRID_COLUMN_TOTALAMOUNT = "Total Amount";
        public const string ID_DMSGRID_COLUMN_CURRENCY = "Currency";
        public const string ID_DMSGRID_COLUMN_INVDATE = "Invoice Date";
        public const string ID_DMSGRID_COLUMN_INFO = "Information";
        public const string ID_DMSGRID_COLUMN_META = "Metadata";
        public const string ID_DMSGRID_COLUMN_REMINDER = "Reminder";
        public const string ID_DMSGRID_COLUMN_REMINDER_LEVEL = "Reminder level";
        public const string ID_ACTIVATE_DOC_SCANNING = "Activate Doc scanning";
        public const string ID_SHOW_ADDITIONAL_TEXT = "Show additional text";
        public const string ID_SHOW_DMS_FILTER = "Show DMS filter";
        public const string ID_DEEP_SCAN = "Deep scan";
        public const string ID_QUICK_SCAN = "Quick scan";
        /// <summary>
        /// {0} takes the payslip identifier and is placed inside single quotes.
        /// </summary>
        public const string ID_PAYSLIP_IGNORED_OPTION_ENABLED = "Payslip '{0}' ignored because ignore option is enabled";
        public const string ID_KENDOX_FIELD_NAME_DUPLICATION = "Field name duplication: '{0}'";
        public const string ID_CREATE_TRANSACTIONS = "Create Transactions";
        public const string ID_ALREADY_CHECKED_OUT = "The document is used by another user";
        /// <summary>
        /// {0} is the rejected value and {1} the cell. Formatting with abc and B7 gives Invalid
        /// value 'abc' on cell 'B7'.
        /// </summary>
        public const string ID_INVALID_VALUE_ON_CELL = "Invalid value '{0}' on cell '{1}'";
        public const string ID_INVALID_REFERENCE_NUMBER_WOULD_CHANGE = "Invalid Reference number. Would you like to change the reference number?";
        public const string ID_SYNCHRONIZE_ALL_REPORTS = "Synchronize all reports";
        public const string ID_ENABLE_ELECTRONIC_DISTRIBUTED_SIGNATURE = "Enable Electronic Distributed Signature";
        public const string ID_PLEASE_SELECT_PATH_TO_LOAD_PRIVATE_KEYS = "Please select a path to load your private keys";
        public const string ID_PLEASE_SELECT_PATH_TO_SAVE_PRIVATE_KEYS = "Please select a path to save your private keys";
        public const string ID_BANK_CONNECTION_TEMPLATE = "Bank Profile Template";
        /// <summary>
        /// {0} is the only argument. The parentheses and the dash around it are fixed text.
        /// </summary>
        public const string ID_BANK_SETTINGS_WIZARD = "Bank Settings Wizard - ({0})";
        public const string ID_SAVE_PRIVATE_KEY = "Save private key";
        public const string ID_SAVE_PUBLIC_KEY = "Save public key";
        public const string ID_CONNECT_NOT_SUCCESS = "Connect was not successful";
        /// <summary>
        /// The HIA, INI and HPB texts each come as a short button caption, with a failure message
        /// for HIA and INI. The letters are EBICS order type names and are not translated away by
        /// any code shown here.
        /// </summary>
        public const string ID_SEND_HIA = "Send HIA";
        public const string ID_SEND_HIA_FAILED = "Send HIA key was not successful";
        public const string ID_SEND_INI = "Send INI";
        public const string ID_SEND_INI_FAILED = "Send INI key was not successful";
        public const string ID_SEND_HPB = "Send HPB";
        public const string ID_RETREIVING_BANK_PUBLIC_KEYS_FAILED = "Retreiving of bank public keys failed";
        public const string ID_BANK_AUTHENTICATION_KEY = "Bank Authentication Key";
        public const string ID_BANK_ENCRYPTION_KEY = "Bank Encryption Key";
        public const string ID_BANK_KEY_NOT_EQUAL_TEMPLATE = "Bank key are not equal to template";
        /// <summary>
        /// {0} runs straight into the first sentence with no separator, so the argument must bring
        /// its own spacing or line break. {x} is again not a composite-format item and has to be
        /// replaced before string.Format; otherwise string.Format raises FormatException.
        /// </summary>
        public const string ID_ACTIVATION_EBICS_KEYS_INFO = "{0}You must print your public keys and send them via post mail to your Financial Institute.{x}Activation is not required at this stage. Your Financial institute will inform you as soon as the activation on Bank side has taken place.";
        /// <summary>
        /// As in ID_ACTIVATION_EBICS_KEYS_INFO, {0} leads directly into You may need..., with no
        /// space added by the text.
        /// </summary>
        public const string ID_SFTP_KEYS_INFO = "{0}You may need to send public key to your bank. You can save them to file";
        public const string ID_PRINT_PREVIEW = "Print preview";
        public const string ID_ADD_SETTINGS = "Add settings";
        public const string ID_ONLINE_SERVICES_NOT_AVAILABLE = "Online services not available at the moment";
        /// <summary>
        /// The filter holds three description|pattern pairs joined by |. A file dialog using it
        /// offers key files, certificate files and all files, in that order. .NET
        /// FileDialog.FilterIndex counts these pairs from 1.
        /// </summary>
        public const string ID_KEY_DIALOG_FILTER = "Key file (*.key)|*.key|Certificate file (*.pfx)|*.pfx|All files (*.*)|*.*";
        public const string ID_EBICS_BANK_SETTINGS = "EBICS Bank Settings";
        public const string ID_SFTP_BANK_SETTINGS = "SFTP Bank Settings";
        public const string ID_EMPTY_EBICS_TEMPLATE = "Empty EBICS Template";
        public const string ID_EMPTY_EBICS_TEMPLATE_DESCRIPTION = "Empty EBICS Template Description";
        public const string ID_EMPTY_SFTP_TEMPLATE = "Empty SFTP Template";
        public const string ID_EMPTY_SFTP_TEMPLATE_DESCRIPTION = "Empty SFTP Template Description";
        /// <summary>
        /// {0} is the database name. The started text ends with three dots and the completed text
        /// does not, which keeps the two messages apart in a log.
        /// </summary>
        public const string ID_AUTOBACKUP_DB_STARTED = "AutoBackup database '{0}' ...";
        public const string ID_AUTOBACKUP_DB_COMPLETED = "AutoBackup database '{0}' completed";
        public const string ID_REFRESH_DOC_NUMS_CONTINUE_VALUATION = "Do you want to refresh document numbers and continue valuation?";
        public const string ID_UID = "UID";
        public const string ID_LEI = "LEI";
        public const string ID_HAS_BA_WARNINGS = "CS Accounts";
        public const string ID_HAS_EBICS_WARNINGS = "CS EBICS Profile";
        public const string ID_HAS_PM_WARNINGS = "CS Payment Methods";
        public const string ID_LEGALSEAT = "Legal seat";
        public const string ID_COMPANY_NAME = "Company name";
        public const string ID_STATUS = "Status";
        public const string ID_SEARCH_COMPANY = "Search company";
        public const string ID_CHECK_ONLINE_SERVICES_STATUS = "Check online services status";
        public const string ID_ONLINE_SERVICE_TURNED_OFF = "Online service are turned off, please contact your administrator";
        public const string ID_INVALID_UID = "Invalid UID";
        public const string ID_LOAD_AUTH_KEY = "Load Authorization key";
        public const string ID_SAVE_AUTH_KEY = "Save Authorization key";
        public const string ID_LOAD_ENC_KEY = "Load Encryption key";
        public const string ID_SAVE_ENC_KEY = "Save Encryption key";
        public const string ID_LOAD_SIGN_KEY = "Load Signature key";
        public const string ID_SAVE_SIGN_KEY = "Save Signature key";
        public const string ID_BC_USER_SETTINGS = "User settings";
        public const string ID_BC_BANK_SETTINGS = "Bank settings";
        public const string ID_BC_HIA_SETTINGS = "HIA/INI settings";
        public const string ID_BC_ORDER_TYPES = "Order types";
        public const string ID_BC_BANK_PUB_KEYS = "Bank public keys";
        public const string ID_BC_GENERAL = "General";
        public const string ID_BC_FOLDERS = "Folders";
        public const string ID_AUTO_GENERATE_KEYS = "Automatically Generate Keys";
        public const string ID_SELECT_KEY_FILE = "Select Key";
        public const string ID_SELECT_FILE = "Select file";
        public const string ID_SAVE_KEY = "Save Key";
        public const string ID_OPERATION_TIMEOUT = "Operation timeout";
        /// <summary>
        /// {0} is the bank and {1} the specification it now reports. {x} is not a composite-format
        /// item and must be handled before the text goes to string.Format.
        /// </summary>
        public const string ID_SPECIFICATION_MISMATCH = "It seems that payment order specification of bank '{0}' has been changed to '{1}'{x}Do you want to change it in MD Bank Accounts?";
        public const string ID_SPECIFICATION_MISMATCH_CAPTION = "ISO 20022 Specification Mismatch";
        public const string ID_OBBENIX_ONLINE_SERVICES = "Obbenix online services";
        public const string ID_SHARE_SYSTEM_SETTINGS_Q = "Do you agree to share system settings?";
        public const string ID_ABORT_COMMAND = "Abort command";
        public const string ID_SCAN_NOT_ACTIVATED_ONLY_ONE_ALLOWED = "Obbenix Scan is not activated. Only one file to scan allowed";
        public const string ID_DATA_TYPE = "Type";
        public const string ID_OBJECT_TYPE = "Object Type";
        public const string ID_CLASS = "Class";
        public const string ID_SCOPE = "Scope";
        public const string ID_HOURLY = "Hourly";
        public const string ID_ON_STARTUP = "On startup";
        public const string ID_SPECIFICATION = "Specification";
        public const string ID_SYNC_ONLINE = "Sync. settings";
        public const string ID_GRID_COL_INFO = "Info";
        public const string ID_GRID_COL_ALT_IBAN = "Alt. IBAN";
        public const string ID_VAULTS = "Vaults";
        public const string ID_SEND_SYS_INFO = "Send system information";
        public const string ID_USE_ONLINE_SERVICES = "Use online services";
        public const string ID_SEND_KEYS_TO_BANK = "Send keys to bank";
        public const string ID_EINVOICE_FILETYPE = "File Type";
        public const string ID_PARTY_MERGE = "Merge";
        public const string ID_PARTY_MERGE_SOURCE = "Source:";
        public const string ID_PARTY_MERGE_TARGET = "Target:";
        public const string ID_MSG_SELECT_PARTIES = "Select two or more parties to merge into one";
        public const string ID_MSG_WILL_BE = "All parties will be merged into selected party";
        public const string ID_HRM2_EXPORT = "HRM2 Export";
        public const string ID_HRM2_BALANCE_SHEET = "Balance sheet";
        public const string ID_HRM2_IR = "Investment statement / IR";
        public const string ID_HRM2_ER = "Profit and loss statement / ER";
        public const string ID_HRM2_AGER = "Income statement classification / AG ER";
        public const string ID_HRM2_AGIR = "Investment statement classification / AG IR";
        public const string ID_HRM2_BTN_EXPORT = "Export";
        /// <summary>
        /// Two arguments are needed: {0} the party name and {1} its uid. The text ends in a
        /// question.
        /// </summary>
        public const string ID_PARTY_UID_EXISTS_DO_OPEN = "Party '{0}' with uid '{1}' allready exists. Do you want open party?";
        public const string ID_USER_DROPPED_BECAUSE_LICENSE = "User dropped because licence has been changed";
        /// <summary>
        /// {0} is placed at the very end of the sentence with no punctuation after it. Formatting
        /// with the value of ID_DEMO_MODE, for instance, ends the sentence with Demo mode.
        /// </summary>
        public const string ID_USER_DROPPED_BECAUSE_MODE_0 = "User dropped because Obbenix Server switched to {0}";
        public const string ID_DEMO_MODE = "Demo mode";
        public const string ID_LICENSE_MODE = "Licensed mode";
        public const string ID_OPEN_CAMT_FILE = "Open CAMT file";
        /// <summary>
        /// This filter has two pairs: *.xml files first and all files second.
        /// </summary>
        public const string ID_CAMT_FILES_FILTER = "CAMT files (*.xml)|*.xml|All files (*.*)|*.*";
        public const string ID_NOTHING_TO_SYNC = "Nothing to synchronize";
        public const string ID_NO_LINKED_BA = "There is no linked bank account to this account";
        public const string ID_LINKED_BA_MORE_THAN_ONE = "There are multiple linked bank accounts to this account";
        public const string ID_SYNC_FROM_EXCEL_FILE = "From Excel file";
        public const string ID_SYNC_FROM_CAMT_FILE = "From Camt file";
        public const string ID_SYNC_FROM_BANK = "From Bank";
        public const string ID_FORMACCSYNC_TEXT = "Accounting synchronization";
        public const string ID_FORMACCSYNC_OPENDIALOGTITLE = "Open excel statement file";
        /// <summary>
        /// Within the first pair, the four patterns are separated by semicolons, which is how one
        /// filter entry matches several extensions. All files forms the second pair.
        /// </summary>
        public const string ID_FORMACCSYNC_OPENDIALOGFILTER = "Excel files|*.xlsx;*.xls;*.xlsm;*.csv|All files|*.*";
        public const string ID_FormAccSync_gbFile = "File:";
        public const string ID_FormAccSync_gbSynchronization = "Synchronization:";
        public const string ID_FormAccSync_SyncPreview = "Sync preview";
        public const string ID_ACC_SYNC = "Accounting synchronization";
        public const string ID_HRM2 = "HRM2";
        public const string ID_STANDING_ORDER = "Standing Order";
        public const string ID_CM_STANDING_ORDER = "Standing Order, PayOff";
        public const string ID_PAY_OFF = "PayOff";
        public const string ID_SELECT_TEMPLATE_INVOICE = "Select template invoice";
        public const string ID_INVOICE_TEXT = "Invoice text";
        public const string ID_STANDING_ORDER_INVOICES = "Standing order invoices";
        public const string ID_DO_YOU_WANT_CHANGE_ORIGINAL_INVOICE = "Do you want to change the original invoice?";
        /// <summary>
        /// The migration texts from here on are grouped under the ID_SAGE_MIGRATION_ and ID_SAGE_
        /// prefixes, but they pass through the same non-IDS_ branch of Localize as every other ID_
        /// field.
        /// </summary>
        public const string ID_SAGE_MIGRATION = "Migration";
        public const string ID_SAGE_MIGRATION_TITLE = "Migration from Sage";
        public const string ID_SAGE_MIGRATION_SOURCE = "Source";
        public const string ID_SAGE_MIGRATION_ADD_FOLDER = "Add Sage folder";
        public const string ID_SAGE_MIGRATION_INFO = "Please choose path(s) for Sage client(s)";
        public const string ID_SAGE_MIGRATION_DATA_STORAGE = "Data storage";
        public const string ID_SAGE_MIGRATION_MIGRATE = "Migrate";
        public const string ID_SAGE_MIGRATION_CONVERT = "Convert";
        public const string ID_SAGE_MIGRATION_VAT_CONVERSION = "Vat conversion";
        /// <summary>
        /// The text ends with a space, so a period value appended directly after it stays separated
        /// from the colon.
        /// </summary>
        public const string ID_SAGE_MIGRATION_VAT_CONVERSION_FOR_PERIOD = "Vat period: ";
        public const string ID_SAGE_MIGRATION_ACCOUNT_CONVERTION = "Foreign currency nominal account conversion";
        public const string ID_SAGE_MIGRATION_ACCOUNT_CONVERTION_CAPTION = "Some nominal accounts are in foreign currency. Do you want to convert them to key currency?";
        public const string ID_SAGE_MIGRATION_IMPORT = "Import";
        public const string ID_SAGE_MIGRATION_IMPORT_STARTED = "'{0}' - Import started ...";
        /// <summary>
        /// {0} is what is being imported and {1} the row count. Formatting with parties and 12
        /// gives Import parties: 12 Row(s).
        /// </summary>
        public const string ID_SAGE_MIGRATION_IMPORT_ROWS = "Import {0}: {1} Row(s)";
        public const string ID_SAGE_MIGRATION_IMPORT_MSG = "";
        public const string ID_SAGE_MIGRATION_IMPORT_COMPLETED = "'{0}' - Import completed";
        /// <summary>
        /// {0} is the item and {1} the error text, appended after the colon and a space.
        /// </summary>
        public const string ID_SAGE_MIGRATION_IMPORT_ERROR = "'{0}' - Import error: {1}";
        public const string ID_SAGE_MIGRATION_PATH = "Sage path";
        public const string ID_SAGE_MIGRATION_DS_PATH = "Dataset path";
        public const string ID_SAGE_MIGRATION_LOG_PATH = "Log path";
        public const string ID_SAGE_MIGRATION_LOG_OPEN = "Open log file";
        public const string ID_SAGE_MIGRATION_OK = "'{0}' - Migration successfully completed";
        public const string ID_SAGE_MIGRATION_WARNINGS = "'{0}' - Migration completed with warnings";
        public const string ID_SAGE_MIGRATION_ERRORS = "'{0}' - Migration completed with errors";
        /// <summary>
        /// The \" escapes put literal double quotes around Barcode in the displayed text.
        /// </summary>
        public const string ID_SAGE_MIGRATION_MIGRATE_USER_TO_BARCODE = "Add the username of the last editor to the \"Barcode\" field.";
        /// <summary>
        /// {0} receives the newly assigned number. The DocNum = 0 part is fixed text, not a format
        /// item.
        /// </summary>
        public const string ID_SAGE_MIGRATION_TRANSACTION_NUMBER_ASSIGNED = "Tranaction with DocNum = 0 detected. New number assigned: {0}";
        public const string ID_IGNORE = "<Ignore>";
        public const string ID_IGNORE_TOOLTIP = "Ignore Vat";
        public const string ID_SAGE_VAT = "Sage Vat";
        public const string ID_OBBENIX_VAT = "Obbenix Vat";
        public const string ID_SAGE_MIGRATION_LOG = "Migration Log";
        public const string ID_SAGE_MIGRATION_PARSING_STARTED = "Migration parsing started";
        public const string ID_SAGE_MIGRATION_PARSING_COMPLETED = "Migration parsing completed";
        public const string ID_SAGE_MIGRATION_PARSING_CANCELLED = "Migration parsing cancelled";
        public const string ID_SAGE_MIGRATOR = "Migrator";
        public const string ID_NOTIFICATION_TIME = "Time";
        public const string ID_NOTIFICATION_SOURCE = "Source";
        public const string ID_NOTIFICATION_MESSAGE = "Message";
        public const string ID_SAGE_SOURCE = "Sage";
        public const string ID_SAGE_PARSE = "Parse {0} ...";
        public const string ID_SAGE_PARSE_COMPLETED = "Parse {0} completed";
        public const string ID_SAGE_PROCESSING = "Processing {0} ...";
        public const string ID_SAGE_PROCESSING_COMPLETED = "Processing {0} completed";
        public const string ID_SAGE_VAT_CONVERT_MENUITEM = "Load Conversion File";
        public const string ID_SAGE_VAT_CODE_NOT_FOUND = "Vat code {0} not found";
        /// <summary>
        /// Two arguments are expected: {0} the vat code and {1} the account code, in that order.
        /// </summary>
        public const string ID_SAGE_VAT_ACC_NOT_FOUND = "Sage account was not found for vat with code: {0}, account code: {1}";
        public const string ID_SAGE_MIGRATION_GB_TARGET_CLIENT = "Target Client";
        public const string ID_SAGE_MIGRATION_LBL_TARGET_CLIENT = "Client";
        public const string ID_COA_0NAME_CANNOT_PARSED_IGNORED = "Sage COA {0} cannot be parsed and therefore ignored";
        public const string ID_COUNTER_WITH_0CODE_NOT_FOUND = "Sage Counter with code: {0} was not found";
        public const string ID_COMPARE_ITEM_NOT_FOUND_0CODE_1COMPARECODE = "Sage compare item was not found for coa item code: {0}, compare code: {1}";
        public const string ID_KONTO_0CODE_NOT_FOUND = "Konto {0} not found in Sage COA";
        public const string ID_CAN_FOUND_PARENT_KONTO_0CODE = "Can not found parent group for Sage konto {0}";
        public const string ID_KONTO_0CODE_NOT_EXIST = "Sage konto {0} not exist";
        public const string ID_COA_ITEM_CREATED_FOR_ACCOUNT_0CODE = "Coa item was created for account {0}";
        public const string ID_COST_CENTER_UNKNOWN_CODE_CREATED = "Cost center with code {0} was created because it was not found in Sage.";
        public const string ID_COA_ITEM_KEYID_SKIPPED_UNSUPPORTED_1TYPE = "COA element {0} skipped, due to unsupported type {1}";
        public const string ID_KONTO_0CODE_CANT_LOADED = "Konto {0} can not be loaded in importStruktur";
        public const string ID_KONTO_0CODE_IGNORED_CANT_MAPPED_1TYPE = "Konto {0} is ignored because typ cannot be mapped to account type: {1}";
        /// <summary>
        /// {0} is the account and {1} its former currency. The sentence reports the change and
        /// takes no third argument.
        /// </summary>
        public const string ID_KONTO_CURRENCY_CHANGED_TO_KEY_CURRENCY = "Nomianl account {0} currency {1} has been changed to key currency";
        public const string ID_CANT_FIND_PARTY_FOR_INVOICE_0FREEINVNUM_1PKNR = "Can't find party for invoice: {0}, party pkNr: {1}";
        public const string ID_CANT_FIND_PAYTERM_FOR_INVOICE_0FREEINVNUM_1PAYTERM = "Can't find payment term for invoice: {0}, payterm: {1}";
        public const string ID_CANT_FIND_PAYMETHOD_FOR_INVOICE = "Can't find paymethod for invoice: {0}";
        /// <summary>
        /// Despite the field name mentioning only an address id, the text has three format items,
        /// {0}, {1} and {2}, so callers must pass three arguments. string.Format raises
        /// FormatException when an index has no matching argument. The square brackets are literal
        /// characters, since only braces are special in composite formatting.
        /// </summary>
        public const string ID_PK_OBJ_NOT_EXIST_LINK_TO_ADDRESSE_0ADDRESSID = "PK [{0}] object [pk.PKNr = {1}] has link to not existing object Adresse [pk.AdressID = {2}]";
        /// <summary>
        /// This has the same three-argument shape as
        /// ID_PK_OBJ_NOT_EXIST_LINK_TO_ADDRESSE_0ADDRESSID, with the third value naming the bank
        /// record instead of the address.
        /// </summary>
        public const string ID_PK_OBJ_NOT_EXIST_LINK_TO_BANK_ACCOUNT = "PK [{0}] object [pk.PKNr = {1}] has link to not existing object Bankstamm [pk.BankNr = {2}]";
        public const string ID_PAYMENT_TRANSACTION_HAS_NO_LINK_TO_INVOICES = "Payment transaction [docNum = {0}] has no link to invoices";
        public const string ID_PAYMENT_TRANSACTION_HAS_LINK_TO_PAYABLES_AND_RECEIVABLES_INVOICES = "Payment transaction [docNum = {0}]  has link to receivables and payables invoices";
        public const string ID_SAGE_VALIDATE_BALANCES = "#AFCA0B#Validate account balances";
        public const string ID_SAGE_VALIDATE_RECEIVABLES = "#AFCA0B#Validate receivables";
        public const string ID_SAGE_VALIDATE_PAYABLES = "#AFCA0B#Validate payables";
        public const string ID_SAGE_VALIDATOR = "Validator";
        /// <summary>
        /// {0} is the account code, and {1} and {2} are the two balances being compared. With 1020,
        /// 150 and 149.5, the sentence reads account 1020 and then the two balances in that order.
        /// </summary>
        public const string ID_ACC_CODE0_SAGE_BALANCE1_OBBENIX_BALANCE2 = "Account code: {0}, Sage balance: {1}, Obbenix balance: {2}";
        public const string ID_ACC_CODE0_NOT_FOUND = "Account code: {0}, not found in Obbenix";
        public const string ID_SAGE_VALIDATE_BALANCES_OK = "#AFCA0B#Accounts balances validated successfully";
        public const string ID_SAGE_VALIDATE_INVOICES_OK = "#AFCA0B#Invoice balances validated successfully";
        /// <summary>
        /// Three arguments are needed: the document number, the balance amount and the VAT amount.
        /// The sentence says the last two must be equal.
        /// </summary>
        public const string ID_SAGE_AMOUNT_MUST_BE_EQUAL_100_VAT_POSTING_0BELEGNR_1AMOUNT_2VATAMOUNT = "Sage 100% VAT Transaction: BelegNr = {0} shows a difference between balance and VAT amount, but must be equal. Balance amount = {1}, VAT Amount = {2}";
        /// <summary>
        /// This text uses four format items, {0} to {3}: the document number, the source account,
        /// the vat code and the target account. Callers must pass all four.
        /// </summary>
        public const string ID_SAGE_100_VAT_POSTING_ACCOUNT_CHANGED = "Sage 100% VAT Transaction: BelegNr = {0} amount has been applied from account {1} to vat {2} account {3}";
        public const string ID_SAGE_VALIDATOR_TARGET_NO_MASTER_COA = "Obbenix client has no master COA";
        /// <summary>
        /// This has the same three-part layout as ID_ACC_CODE0_SAGE_BALANCE1_OBBENIX_BALANCE2,
        /// keyed by the invoice free number instead of an account code.
        /// </summary>
        public const string ID_INVOICE_NUMBER_SAGE0_BALANCE1_OBBENIX_BALANCE2 = "Invoice free number: {0}, Sage balance: {1}, Obbenix balance: {2}";
        public const string ID_INVOICE_NUMBER_NOT_FOUND = "Invoice free number: {0}, not found in Obbenix";
        public const string ID_SET_VAT_INCLUSIVE = "Set Vat Inclusive";
        public const string ID_SET_VAT_EXCLUSIVE = "Set Vat Exclusive";
        /// <summary>
        /// ID_DEBIT, ID_CREDIT, ID_DEBTOR and ID_CREDITOR repeat texts that also appear as
        /// AccountingGrid headers and as the bare Debtor and Creditor fields. Each name still
        /// produces its own Localize call.
        /// </summary>
        public const string ID_DEBIT = "Debit";
        public const string ID_CREDIT = "Credit";
        public const string ID_DEBTOR = "Debtor";
        public const string ID_CREDITOR = "Creditor";
        public const string ID_EBICS_25 = "EBICS 2.5";
        public const string ID_EBICS_30 = "EBICS 3.0";
        public const string ID_SERVICE_NAME = "Service name";
        public const string ID_SERVICE_SCOPE = "Service scope";
        public const string ID_SERVICE_OPTION = "Service option";
        public const string ID_MESSAGE_NAME = "Message name";
        public const string ID_MESSAGE_VERSION = "Message version";
        public const string ID_CONTAINER = "Container";
        public const string ID_ORDER_TYPE = "Order type";
        /// <summary>
        /// The Pain and Camt texts are message type labels, kept with a capital first letter and a
        /// dotted number.
        /// </summary>
        public const string ID_PAIN_001 = "Pain.001";
        public const string ID_PAIN_008 = "Pain.008";
        public const string ID_PAIN_002 = "Pain.002";
        public const string ID_CAMT_053 = "Camt.053";
        public const string ID_CAMT_054 = "Camt.054";
        public const string ID_AUTODETECT_PARAMETERS = "Automatically detect parameters";
        public const string ID_UPDATEKEYS = "Update Keys";
        public const string ID_CLICK_ON_THIS_CELL_INCL_EXCL = "Click on this cell and call the context menu to change inclusive / exclusive";
        public const string ID_CLICK_ON_THIS_CELL_DEB_CRE = "Click on this cell and call the context menu to change debit / credit";
        public const string ID_VAT_CONTROL_DISPLAYNAME = "Display name";
        public const string ID_UPDATE_CERTIFICATE = "Update certificate";
        /// <summary>
        /// {0} names whose certificates are meant and {1} is the day count. Formatting with profile
        /// A and 14 gives Certificates of profile A expire in 14 days. Do you want to update your
        /// certificates?
        /// </summary>
        public const string ID_CERTIFICATES_EXPIRE_IN_X_DAYS = "Certificates of {0} expire in {1} days. Do you want to update your certificates?";
        public const string ID_CERTIFICATES_EXPIRED = "Certificates of {0} expired. Do you want to update your certificates?";
        public const string ID_CLIENTSGRID_DMS = "DMS";
        public const string ID_CLIENTSGRID_TOPALSCAN = "Obbenix Scan";
        public const string ID_CLIENTSGRID_TOPALARCHIVE = "Obbenix Archive";
        public const string ID_CLIENTSGRID_DOCUWARELIGHT = "Docuware Light";
        public const string ID_CLIENTSGRID_EINVOICE = "E Invoice";
        public const string ID_POSTINGSGRID_EDIT_POSTING = "Edit posting";
        public const string ID_POSTINGSGRID_ADD_POSTING = "Add posting";
        public const string ID_PROPOSAL_PAYMENT_RUN = "Proposal payment run";
        public const string ID_YOUR_KEY_ACCEPTED = "Your key have been accepted by the bank";
        public const string ID_CREATE_NEW_CERTIFICATE = "Create new certificate by Obbenix Finance";
        public const string ID_ADD_CERTIFICATE_CREATED = "Add certificate created in 3rd. party application";
        public const string ID_CERTIFICATE_UPDATE = "Certificate update";
        public const string ID_EBICS_PROFILE = "Ebics profile";
        public const string ID_ADD_CREATE_NEW_CETIFICATE = "Add/Create new certificate";
        public const string ID_SELECT_CERTIFICATE = "Select certificate";
        public const string ID_SAVE_KEYS = "Save Keys";
        public const string ID_CAMT_REF_SETTINGS = "CAMT Reference Settings";
        public const string ID_CAMT_DEF_ACCOUNTS = "CAMT Default Accounts";
        public const string ID_CAMT_TEXT_SETTINGS = "CAMT Text Settings";
        /// <summary>
        /// The CAMT account labels end with a colon, so the value shown after them needs no extra
        /// separator in the text.
        /// </summary>
        public const string ID_CAMT_KASSE_ACC = "Kasse:";
        public const string ID_CAMT_COST_ACC = "Cost Account:";
        public const string ID_CAMT_REVENUE_ACC = "Revenue Account:";
        public const string ID_LICENSE_INITIALIZATION = "License initialization";
        public const string ID_FILTER_BY_CELL = "Filter by cell";
        public const string ID_TOLERANCE_DAYS = "Tolerance days";
        public const string ID_REF_NUM_FOR_SELECTION = "Ref number for selection";
        public const string ID_DELETE_ROW_ASSOCIATED_FILE = "Deletion of this row, will also delete the associated file. Would you like to delete the file?";
        /// <summary>
        /// The two \n escapes split the text into three lines. No format item is present, so it can
        /// be shown without string.Format.
        /// </summary>
        public const string ID_REF_USE_INFO = "Copy and Paste a Reference number into that Field.\nThen select the numbers indicating the Invoice No.resp.Adr.No.position and press apply.\nThe respective positions will be applied.";
        public const string ID_KEY_CURR = "Key.Cur.";
        public const string ID_TO_PAY_KC = "To pay KC";
        public const string ID_BANK_SETTINGS = "Bank settings";
        public const string ID_ISO_SPEC_CREDIT_TRANSFER = "ISO Specification Credit Transfer A";
        public const string ID_ISO_SPEC_CASH_MANAGEMENT = "ISO Specification Cash Management A";
        public const string ID_ISO_SPEC_DIRECT_DEBIT = "ISO Specification Direct Debit";
        public const string ID_SYNC_WITH_SERVICE = "Sync.with Service A";
        public const string ID_CAMT53_ASSIGN_TEXT_TO_TRAN_TEXT = "CAMT.053 assign text to transaction text A";
        public const string ID_CAMT54_ASSIGN_TEXT_TO_TRAN_TEXT = "CAMT.054 assign text to transaction text A";
        public const string ID_ADDITIONAL_TEXT_INFO = "Additional Text Info A";
        public const string ID_PLEASE_APPLY_CHANGES = "Please press button to apply changes";
        public const string ID_CHANGES_WILL_BE_LOST = "Your changes will be lost. Would you like to apply changes?";
        public const string ID_CAMT_VIEW = "Camt view";
        public const string ID_ACC_SYNC_VIEW = "Account sync view";
        public const string ID_VIEW_MODE = "View mode";
        public const string ID_REMITTANCE_INFO = "Remmitance Info";
        public const string ID_PLEASE_CHOOSE_PARTY = "Please choose party";
        public const string ID_PLEASE_CHOOSE_PARTY_PAYMETHOD = "Please choose party paymethod";
        public const string ID_PLEASE_THE_REQUIRED_OPTION = "Please the required Option";
        public const string ID_CHOOSE_EXISTING_PARTY = "Choose existing Party";
        public const string ID_CREATE_NEW_PARTY = "Create new Party";
        /// <summary>
        /// The ID_AccountingGrid_ names use mixed case after the prefix. Localize passes the exact
        /// field name, including its case, as the first argument.
        /// </summary>
        public const string ID_AccountingGrid_AccountCode = "Account code";
        public const string ID_AccountingGrid_VatCode = "Vat code";
        public const string ID_AccountingGrid_Text = "Text";
        public const string ID_AccountingGrid_Debit = "Debit";
        public const string ID_AccountingGrid_Credit = "Credit";
        public const string ID_AccountingGrid_FcAmount = "Amount FC";
        public const string ID_AccountingGrid_Amount = "Amount";
        public const string ID_AccountingGrid_Balance = "Balance";
        public const string ID_AccountingGrid_Status = "Status";
        public const string ID_AccountingGrid_PartyName = "Party name";
        public const string ID_AccountingGrid_Date = "Date";
        public const string ID_AccountingGrid_DocNum = "Doc num";
        public const string ID_AccountingGrid_FcDebit = "Debit FC";
        public const string ID_AccountingGrid_FcCredit = "Credit FC";
        public const string ID_AccountingGrid_IsDebit = "Is debit";
        public const string ID_AccountingGrid_CurrencyCode = "Currency code";
        public const string ID_AccountingGrid_ExchangeRate = "Exchange rate";
        public const string ID_AccountingGrid_PostingErrors = "Posting errors";
        public const string ID_AccountingGrid_IsValid = "Is valid";
        public const string ID_AccountingGrid_PostingId = "Posting Id";
        public const string ID_AccountingGrid_TransactionId = "Transaction Id";
        public const string ID_AccountingGrid_ReferenceNumber = "Reference number";
        public const string ID_AccountingGrid_Ignore = "Ignore";
        public const string ID_AccountingGrid_PersonRole = "Person role";
        public const string ID_AccountingGrid_ValueDate = "Value date";
        public const string ID_AccountingGrid_FcBalance = "Balance FC";
        public const string ID_AccountingGrid_AdditionalInfo = "Additional info";
        /// <summary>
        /// The field name ends in IsDebtorPayment, but the text it carries is Posting Advice.
        /// Localize passes both unchanged.
        /// </summary>
        public const string ID_AccountingGrid_IsDebtorPayment = "Posting Advice";
        public const string ID_RECONCILIATION_WITHOUT_SUBLEDGERS_INFO = "Activate this setting if you use account reconciliation without subledgers";
        public const string ID_RECONCILIATION_WITHOUT_SUBLEDGERS = "Reconciliation without sub ledgers";
        public const string ID_RECONCILIATION_CHECKING_FOR_BOOKING_DATE_INFO = "Activate, when checking for booking date. Inactivate, when checking for value date.";
        public const string ID_RECONCILIATION_CHECKING_FOR_BOOKING_DATE = "Reconciliation checking for booking date";
        public const string ID_ACTIVATE_INBOX = "Activate Inbox";
        public const string ID_ACTIVATE_SCAN = "Activate Scan";
        public const string ID_INBOX = "Inbox";
        public const string ID_SCAN = "Scan";
        public const string ID_MASKS = "Masks";
        public const string ID_REMINDER = "Reminder";
        /// <summary>
        /// The warning text and ID_ESR_NO_SUPPORT_NOW_ERROR describe the same topic before and
        /// after a cut-off. Neither contains a format item, so the text is fixed.
        /// </summary>
        public const string ID_ESR_NO_SUPPORT_AFTER_WARNING = "The Swiss financial sector has decided to cancel support for red and orange payment products (ES/ESR) by 30. September 2022. Red and orange payment products will not be processed after this date";
        public const string ID_ESR_NO_SUPPORT_NOW_ERROR = "The Swiss financial sector does not support red and orange payment products (ES/ESR) anymore. Please remove such payments.";
        public const string ID_DONT_SHOW_AGAIN = "Don't show again";
        public const string ID_SEARCH_PATTERN = "Search Pattern";
        public const string ID_ID_FIELD = "Id Field";
        public const string ID_SUCH_STORAGE_NOT_SUPPORTED_FOR_DMS = "Such storage is not supported for selected DMS";
        public const string ID_CURRENT_STORAGE_NOT_SUPPORTED_THIS_FUNCTION = "Current DMS storage is not supported this function";
        public const string ID_DUPLICATED_DOCUMENT_DELETED = "Duplicated document deleted";
        public const string ID_DMS_STORAGE_HAS_LINKED_DOCUMENTS = "Target storage already has linked documents";
        public const string ID_DO_YOU_WANT_REMOVE_THEM = "Do you want to remove them?";
        public const string ID_DMS_STORAGE_HAS_DUPLICATED_DOCUMENTS = "Source storage has duplicated documents";
        public const string ID_DISCOUNT_DUE_DATE = "Discount Due Date";
        public const string ID_TENANT_NAME = "Tenant Name";
        public const string ID_BANK_SYNCHRONIZATION_STARTED = "Bank synchronization started";
        public const string ID_WRONG_PASSWORD = "Wrong password";
        public const string ID_PASSWORD_HAS_NOT_BEED_ENTERED = "Password has not beed entered";
        /// <summary>
        /// ID_EXCEPTION_0 and ID_UNHANDLED_EXCEPTION_0 each take one argument, placed after the
        /// colon without quotes, unlike ID_ERROR0, which quotes it.
        /// </summary>
        public const string ID_EXCEPTION_0 = "Exception: {0}";
        public const string ID_UNHANDLED_EXCEPTION_0 = "Unhandled Exception: {0}";
        public const string ID_SETTINGS_ARE_EMPTY = "Settings are empty";
        public const string ID_REQUEST_HAS_BEEN_CANCELED = "Request has been canceled";
        /// <summary>
        /// {0} is the settings name and sits after Name: and a space.
        /// </summary>
        public const string ID_CURRENT_BANK_CONNECTION_SETTINGS_NAME0 = "Current bank connection settings Name: {0}";
        public const string ID_REQUESTING_REPORTS = "Requesting reports";
        /// <summary>
        /// {0} takes the report count. With 3, the text reads Loaded 3 reports.
        /// </summary>
        public const string ID_LOADED_0_REPORTS = "Loaded {0} reports";
        public const string ID_NO_REPORTS_AVAILABLE = "No reports available";
        public const string ID_BANK_SYNCHRONIZATION_COMPLETED = "Bank synchronization completed";
        public const string ID_BANK_SYNCHRONIZATION_CANCELLED = "Bank synchronization cancelled";
        public const string ID_FILE_SYNCHRONIZATION_STARTED = "File synchronization started";
        public const string ID_FILE_SYNCHRONIZATION_COMPLETED = "File synchronization completed";
        /// <summary>
        /// {0}, the file, appears inside single quotes.
        /// </summary>
        public const string ID_INVALID_STATEMENTS_FILE0 = "Invalid statements file: '{0}'";
        public const string ID_NO_DOCUMENTS_FOUND = "No documents found";
        /// <summary>
        /// The text is a complete sentence pair with no format items. The e.g. list is part of the
        /// fixed wording.
        /// </summary>
        public const string ID_CANT_GENERATE_PAIN_MULTI_SPECS_PLEASE_CHECK = "A payment order can be created based on different specifications (e.g. SPS2020, SPS2022, etc.). Please check your bank accounts.";
        public const string ID_PAYMENT_ORDER_NOT_QR_REFERENCE_WITH_QR_IBAN = "QR Reference does not match with QR-IBAN Number. Please add a valid QR Reference.";
        public const string ID_PAYMENT_ORDER_QR_REFERENCE_WITH_NOT_QR_IBAN = "Creditor Reference does not match with IBAN Number. Please add a valid Creditor Reference (RFxxx).";
        public const string ID_PAYMENT_ORDER_SHOULD_NOT_CONTAIN_ISNTANT_AND_NON_INSTANT = "A payment order must be of the same type. Payment runs for instant payments and standard payments may not be mixed";
        public const string ID_PAYMENT_RUN_INSTANT_PAYMENT_MUST_BE_CHF = "Instant Payments may only contain CHF invoices";
        public const string ID_PAYMENT_RUN_INSTANT_PAYMENT_MUST_BE_IBAN = "Only invoices with IBAN/QR-IBAN may be used for instant payments";
        /// <summary>
        /// {0} follows the fixed currency code CHF, so only the number is passed. With 5000, the
        /// text reads The payment limit of CHF 5000 for instant payments was exceeded.
        /// </summary>
        public const string ID_PAYMENT_RUN_TOTAL_AMOUNT_IS_HIGHER_THAT_ALLOWED = "The payment limit of CHF {0} for instant payments was exceeded";
        public const string ID_PAYMENT_ORDER_BATCH_BOOKING_NOT_ALLOWED = "Batch bookings for Instant Payments are not supported by this financial institut";
        public const string ID_PAYMENT_ORDER_INSTANT_PAYMENT_NOT_ALLOWED = "Instant Payments are not supported by this financial institut";
        /// <summary>
        /// This field has no ID_ prefix. Localize still takes the else branch, so the full name
        /// PAYMENT_RUN_INSTANT_PAYMENT_MUST_BE_TO_SAME_BANK is the first argument.
        /// </summary>
        public const string PAYMENT_RUN_INSTANT_PAYMENT_MUST_BE_TO_SAME_BANK = "If several payments are made as instant payments in one payment run, this must be done via the same bank account. Please select a bank account";
        public const string ID_INSTANT_PAYMENT = "Instant payment";
        public const string ID_STANDARD_PAYMENT = "Standard";
        public const string ID_CREATE_PAYMENT_ORDER = "Create payment order";
        public const string ID_PAYMENT_ORDER_SETTINGS_GENERAL = "Payment types";
        public const string ID_PAYMENT_ORDER_SETTINGS_ADDITIONAL = "Additional Settings";
        public const string ID_PAYMENT_ORDER_SETTINGS_CHARGE_BEARER = "Charge bearer";
        public const string ID_PAYMENT_ORDER_CHARGE_BEARER_SLEV = "Service level";
        public const string ID_REMOVE_FC_INVOICES_FOR_INSTANT_PAYMENT = "FC Invoices are not allowed with Instant payments. Would you like to remove the FC invoice(s) from payment run?";
        public const string ID_SPLIT_TEXT_DIFFERENCE = "Split for text difference";
        public const string ID_POSTING_AMOUNT_CAN_BE_ZERO = "Posting amount cannot be zero";
        public const string ID_MASTER_DB = "Master Database";
        public const string ID_MASTER_DB_CONNECTION = "Master DB Connection";
        /// <summary>
        /// ID_EXPORT_STANDARD and ID_STANDARD_PAYMENT share the text Standard but are passed under
        /// different names.
        /// </summary>
        public const string ID_EXPORT_STANDARD = "Standard";
        public const string ID_EXPORT_DETAILED = "Detailed";
        public const string ID_LOGIN_LABEL_CERTIFICATE = "Certificate";
        public const string ID_TOOLTIP_LOGIN_VIA_CERTIFICATE = "Login via certificate";
        public const string ID_TOOLTIP_LOGIN_VIA_CREDENTIALS = "Login via credentials";
        public const string ID_CHOOSE_CERTIFICATE = "<Choose certificate>";
        public const string ID_OID_FIELD = "Oid or friendly name";
        public const string ID_REGEX_FIELD = "Regular expression";
        public const string ID_ENABLE_LOGIN_VIA_SSL_CERTIFICATE = "Enable Login via SSL Certificate";
        public const string ID_LOGIN_VIA_CERTIFICATE = "Login Via Certificate";
        public const string ID_REGEX_CHECK = "Check";
        public const string ID_CERTIFICATE_FIELD_NAME = "Certificate Field Name";
        public const string ID_REGEX_CHECK_LABEL = "Regex Check";
        public const string ID_GENERAL_LEDGER = "General Ledger";
        public const string ID_MONEY_TRANSACTION = "Money Transaction";
        public const string ID_BUDGET = "Budget";
        public const string ID_AUTO_VAT_ASSIGNMENT = "Auto VAT assignment";
        public const string ID_ENABLE_AUTO_DISTRIBUTION = "Enable auto distribution";
        public const string ID_CERTIFICATE_REVOCATION = "Certificate revocation";
        public const string ID_TEXT_PRIORITY_SETTINGS_CAMT_FILE = "Text priority settings (CAMT File)";
        public const string ID_BOOKING_TEXT = "Booking Text";
        public const string ID_DELETE_FILES = "Delete file(s)";
        public const string ID_SERVICE_SYNCHRONIZATION = "Service synchronization";
        public const string ID_SPECIFICATION_SETTINGS = "ISO Specification settings";
        public const string ID_BANK_SPECIFICATION_SETTINGS = "Bank specification settings";
        public const string ID_INSTANT_PAYMENT_SUPPORTED = "Instant payment supported";
        public const string ID_INSTANT_BATCH_BOOKING_SUPPORTED = "Instant payment - batch booking supported";
        public const string ID_INSTANT_REJECTED_ORDER_EXECUTED_AS_NORMAL_PAYMENT = "Instant payment - rejected order executed as normal payment";
        public const string ID_INSTANT_PAYMENT_LIMIT = "Instant payment limit";
        public const string ID_INVOICES_WHICH_ALREADY_BEEN_PAID = "An invoice(s) has been selected, which has already been paid";
        /// <summary>
        /// The # before {0} is a literal character, not a format item. With 1042, the text reads An
        /// invoice #1042 has been selected, which has already been paid. Would you like to
        /// continue?
        /// </summary>
        public const string ID_INVOICES_WHICH_ALREADY_BEEN_PAID_TO_CONTINUE = "An invoice #{0} has been selected, which has already been paid. Would you like to continue?";
        public const string ID_PAYMENT_ORDER_SETTINGS = "Settings";
        public const string ID_PAYMENT_ORDER_SAVE_TO_FILE = "File";
        public const string ID_PAYMENT_ORDER_CREATE = "Create";
        public const string ID_PAYMENT_ORDER_SAVE = "Save";
        public const string ID_CREDITOR_INBOX_PATH = "Creditor Inbox Path";
        public const string ID_DEBTOR_INBOX_PATH = "Debtor Inbox Path";
        public const string ID_SAVE_AS_LSV = "LSV";
        public const string ID_SAVE_AS_DEBIT_DIRECT = "Debit direct";
        public const string ID_SHAREPOINT_CLIENT_ID = "Client Id";
        public const string ID_SHAREPOINT_TENANT_ID = "Tenant Id";
        public const string ID_SHAREPOINT_CERTIFICATE = "Certificate";
        public const string ID_SHAREPOINT_SELECT_CERTIFICATE = "Certificates...";
        public const string ID_SHAREPOINT_AUTHENTICATION = "Authentication";
        /// <summary>
        /// The device-code texts from here on take no arguments. The code and link they refer to
        /// are shown elsewhere, not built into these strings.
        /// </summary>
        public const string ID_DEVICE_CODE_REQUEST_MESSAGE = "Copy verification code, open link and apply code on request";
        public const string ID_DEVICE_CODE_REQUEST_VERIFICATION_CODE = "Verification Code";
        public const string ID_DEVICE_CODE_REQUEST_VERIFICATION_LINK = "Verfication Link";
        public const string ID_DEVICE_CODE_REQUEST_TITLE = "Device code login";
        public const string ID_DEVICE_CODE_REQUEST_COPY = "Copy";
        public const string ID_DEVICE_CODE_REQUEST_CANCELLATION_QUESTION = "Authentiication not yet finished. Do you really want to cancel?";
        public const string ID_DEVICE_CODE_REQUEST_CANCEL_AUTHENTICATION = "Cancel Authentication";
        public const string ID_SIMPLE_TO_COMPOUND_QUESTION = "Simple transaction can't have 2 different FC postings. Convert to compound transaction?";
        public const string ID_PAYMENT_ORDER_COUNTRY_IS_MANDATORY = "Country is mandatory";
        public const string ID_PAYMENT_ORDER_CITY_IS_MANDATORY = "City is mandatory";
        public const string ID_BTN_AUTHORIZATION_KEYS = "Authorization keys";
        public const string ID_BTN_ENCRYPTION_KEYS = "Encryption keys";
        public const string ID_BTN_SIGNATURE_KEYS = "Signature Keys";
        public const string ID_CURRENT_EXP_DATE = "Current Expiration Date";
        public const string ID_NEW_EXP_DATE = "New Expiration Date";
        public const string ID_REMINDER_SETTINGS = "Reminder settings";
        public const string ID_TRANSFER_TO_OTHER_TENANTS = "Transfer to other tenants";
        public const string ID_REMINDER_SETTINGS_EDIT = "Edit";
        public const string ID_REMINDER_TEXT = "Reminder text";
        public const string ID_REPORT_SETTINGS = "Report settings";
        public const string ID_CUSTOMER_DOCUMENT_TEXTS = "Customer document Texts";
        public const string ID_DATE_REQUIRED_TO_TRIGGER_REMINDER_LEVEL = "Date required to trigger reminder level";
        public const string ID_DATE_USED_IN_REMINDER_LETTER = "Date used in reminder letter";
        public const string ID_LOCK_PERIOD = "Lock period";
        public const string ID_UNLOCK_PERIOD = "Unlock period";
        public const string ID_VAT = "VAT";
        public const string ID_VAT_RETURN = "VAT return";
        public const string ID_VAT_REVIEW = "VAT review";
        public const string ID_VAT_SUBTRACT_PERIODS = "Subtract previous periods";
        public const string ID_VAT_ACQUISITION_ACCOUNT = "Acquisition Account";
        public const string ID_IMPORT_REPORTING = "Reporting";
        /// <summary>
        /// ID_IMPORT_REPORTS_DEFAULT, ID_EXPORT_REPORTS_DEFAULT and ID_STANDARD_REPORTS all hold
        /// Standard reports. Likewise, the import and export Reporting, Custom reports, Attachments
        /// and Report jobs texts are pairwise equal, yet each is a separate name for the localizer.
        /// </summary>
        public const string ID_IMPORT_REPORTS_DEFAULT = "Standard reports";
        public const string ID_IMPORT_REPORTS_CUSTOM = "Custom reports";
        public const string ID_IMPORT_REPORTS_ATTACHMENTS = "Attachments";
        public const string ID_IMPORT_REPORTS_REPORT_JOBS = "Report jobs";
        public const string ID_EXPORT_REPORTING = "Reporting";
        public const string ID_EXPORT_REPORTS_DEFAULT = "Standard reports";
        public const string ID_EXPORT_REPORTS_CUSTOM = "Custom reports";
        public const string ID_EXPORT_ATTACHMENTS = "Attachments";
        public const string ID_EXPORT_REPORT_JOBS = "Report jobs";
        public const string ID_STANDARD_REPORTS = "Standard reports";
        public const string ID_VAT_WIZARD_ACTIVITY_ID_COLUMN = "Activity ID";
        public const string ID_BACKUP_ATTACHMENTS = "Backup Attachments";
        /// <summary>
        /// Each backup pair has a plain caption and a Path: '{0}' variant that takes the folder as
        /// its only argument.
        /// </summary>
        public const string ID_BACKUP_ATTACHMENTS_PATH = "Backup Attachments. Path: '{0}'";
        public const string ID_BACKUP_CUSTOM_REPORTS = "Backup custom reports";
        public const string ID_BACKUP_CUSTOM_REPORTS_PATH = "Backup custom reports. Path: '{0}'";
        public const string ID_BACKUP_REPORT_JOBS = "Backup report jobs";
        public const string ID_BACKUP_REPORT_JOBS_PATH = "Backup report jobs. Path: '{0}'";
        public const string ID_REPORT_MANAGEMENT = "Report management";
        public const string ID_BTN_RESET_STANDARD_REPORTS = "Reset standard reports";
        public const string ID_MSG_RESETTING_STANDARD_REPORTS = "Resetting standard reports...";
        public const string ID_CM_REMINDER = "Reminder";
        public const string ID_SQL_INSTANCE_AUTHENTICATION = "SQL Instance Authentication";
        public const string ID_ADD_SQL_INSTANCE_AUTHENTICATION = "Add SQL Instance Authentication";
        public const string ID_SQL_INSTANCE_ALREADY_EXISTS = "SQL instance already exists";
        public const string ID_CREDENTIALS_MODE = "Credentials mode";
        public const string ID_SIMPLE_MODE = "Simple mode";
        /// <summary>
        /// The ID_ActionType_ texts are mixed-case names like the AccountingGrid ones. They are
        /// passed with that exact casing as first arguments.
        /// </summary>
        public const string ID_ActionType_ReportAction = "Print reports";
        public const string ID_ActionType_SyncCurrency = "Currency synchronization";
        public const string ID_ActionType_SyncBanks = "Bank master data synchronization";
        public const string ID_ActionType_DatabaseRebuildIndexes = "Rebuild database indices";
        public const string ID_ActionType_DatabaseBackup = "Database backups";
        public const string ID_ActionType_BackupDBSettings = "Backup database settings";
        public const string ID_ActionType_Reconciliation = "Reconciliation";
        public const string ID_ActionType_DmsTransactionSynchronization = "DMS transaction synchronization";
        public const string ID_ActionType_AccountSynchronization = "Account synchronization";
        public const string ID_ActionType_DMSPendingDocuments = "DMS pending documents synchronization";
        public const string ID_ActionType_CheckForUpdates = "Check for updates";
        public const string ID_ActionType_BackupAttachments = "Backup attachments";
        public const string ID_ActionType_BackupCustomReports = "Backup custom reports";
        public const string ID_ActionType_BackupReportJobs = "Backup report jobs";
        /// <summary>
        /// Localize first goes through the fields of this class, then runs LocalizeEnum for three
        /// enum types. The constants are fully processed before any enum value is visited. Nothing
        /// is returned, and any exception raised by the localizer, the reflection calls or the enum
        /// helpers propagates to the caller.
        /// </summary>
        public static void Localize()
        {
            // A new ObbenixLocalizer is built on each call. Calling Localize twice sends every
            // pair again, to a second instance.
            ObbenixLocalizer localizer = new ObbenixLocalizer();

            // GetTypeInfo comes from System.Reflection. GetAllFields is called on the resulting
            // TypeInfo, and the loop handles whatever fields it yields, in the order it yields
            // them.
            foreach(FieldInfo field in typeof(LOC_STRING).GetTypeInfo().GetAllFields())
            {
                // GetValue(null) is valid because const fields are static and need no instance.
                // Every field declared in this class is a string constant, so the cast succeeds
                // for each of them; a field of another type would make it throw
                // InvalidCastException.
                string resource = (string)field.GetValue(null);
                // StartsWith(string) compares with the current culture and is case-sensitive, so
                // only the exact uppercase prefix IDS_ selects the first branch. ID_ fields do not
                // match, because their second character is D followed by an underscore, not DS_.
                if(field.Name.StartsWith("IDS_"))
                {
                    // For IDS_ROOT_ARCHIVE_PATH_ERROR, this calls Localize with The root path
                    // cannot be used as archive path in both positions.
                    localizer.Localize(resource, resource);
                }
                else
                {
                    // For ID_ERROR, this calls Localize("ID_ERROR", "Error"). For the unprefixed
                    // Folder field, it calls Localize("Folder", "Folder").
                    localizer.Localize(field.Name, resource);
                }
            }
            // For each enum value it receives, the handler reads the Name of a TzAliasLocName
            // attribute. The ?. operator yields null instead of throwing when the value carries no
            // such attribute.
            Action<Enum> invoiceEnumHandler = x =>
            {
                string locName = TzAttributProvider.GetAttribute<TzAliasLocName>(x)?.Name;
            };
            //localize enums
            LocalizeEnum(typeof(TzCommand));
            // Error values are handled after the commands. Both calls use the default null action,
            // so only the attribute-based step runs for them.
            LocalizeEnum(typeof(TzCommandError));
            // This is the only call that supplies invoiceEnumHandler, so only
            // TzInvoiceStringAliases values get the extra per-value step.
            LocalizeEnum(typeof(TzInvoiceStringAliases), invoiceEnumHandler);
        }

        /// <summary>  
        /// Localize enum
        /// </summary>       
        /// <param name="type">typeof enum</param>
        /// <param name="action">optional action for suplementary actions</param>
        public static void LocalizeEnum(Type type, Action<Enum> action = null)
        {
            // Values are taken from TzAttributProvider.GetEnums in the order it returns them. Each
            // one is handled completely before the next.
            foreach(Enum enumValue in TzAttributProvider.GetEnums(type))
            {
                // Only values that carry a TzLocalizationAttribute go on to GetEnumText. A value
                // without one is skipped for that step but still reaches the action below.
                TzLocalizationAttribute locAttrib = TzAttributProvider.GetAttribute<TzLocalizationAttribute>(enumValue);
                if(locAttrib != null)
                {
                    // The text GetEnumText returns is not stored here. The call is made only for
                    // values whose attribute lookup returned an attribute.
                    TzLocalization.GetEnumText(enumValue, true);
                }

                // The action runs for every value, with or without the attribute, and always after
                // the GetEnumText step for that value. When no action was passed, the ?. operator
                // makes this a no-op.
                action?.Invoke(enumValue);
            }
        }
    }
}
