namespace EZPrint
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringsES {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringsES() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EZPrint.StringsES", typeof(StringsES).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ALARM {
            get {
                return ResourceManager.GetString("ALARM", resourceCulture);

            }

        }



        
        internal static string IDS_90ULLAGE {
            get {
                return ResourceManager.GetString("IDS_90ULLAGE", resourceCulture);
            }
        }




        
        internal static string IDS_ABOUT {
            get {
                return ResourceManager.GetString("IDS_ABOUT", resourceCulture);
            }
        }



        
        internal static string IDS_ACTIVE {
            get {
                return ResourceManager.GetString("IDS_ACTIVE", resourceCulture);
            }
        }




        
        internal static string IDS_ADD {
            get {
                return ResourceManager.GetString("IDS_ADD", resourceCulture);
            }
        }



        
        internal static string IDS_ADD_ETOT_TIME {
            get {
                return ResourceManager.GetString("IDS_ADD_ETOT_TIME", resourceCulture);
            }
        }



        
        internal static string IDS_ADD_TALR {
            get {
                return ResourceManager.GetString("IDS_ADD_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_ADD_TANK_TIME {
            get {
                return ResourceManager.GetString("IDS_ADD_TANK_TIME", resourceCulture);
            }
        }



        
        internal static string IDS_ALARM {
            get {
                return ResourceManager.GetString("IDS_ALARM", resourceCulture);
            }
        }



        
        internal static string IDS_ALARMS {
            get {
                return ResourceManager.GetString("IDS_ALARMS", resourceCulture);
            }
        }




       
        internal static string IDS_ALARMS_EVENTS {
            get {
                return ResourceManager.GetString("IDS_ALARMS_EVENTS", resourceCulture);
            }
        }



        
        internal static string IDS_ALARMS_EVENTS_REPORT {
            get {
                return ResourceManager.GetString("IDS_ALARMS_EVENTS_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_ALARMS_HISTORY {
            get {
                return ResourceManager.GetString("IDS_ALARMS_HISTORY", resourceCulture);
            }
        }



        
        internal static string IDS_ATTENDANT_LOGGED_ON_TALR {
            get {
                return ResourceManager.GetString("IDS_ATTENDANT_LOGGED_ON_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_BARCODE {
            get {
                return ResourceManager.GetString("IDS_BARCODE", resourceCulture);
            }
        }




        
        internal static string IDS_CAPACITY {
            get {
                return ResourceManager.GetString("IDS_CAPACITY", resourceCulture);
            }
        }



        
        internal static string IDS_CARD_BLOCKED {
            get {
                return ResourceManager.GetString("IDS_CARD_BLOCKED", resourceCulture);
            }
        }



        
        internal static string IDS_CHANGE {
            get {
                return ResourceManager.GetString("IDS_CHANGE", resourceCulture);
            }
        }



        
        internal static string IDS_CLEAR_ALARM {
            get {
                return ResourceManager.GetString("IDS_CLEAR_ALARM", resourceCulture);
            }
        }



        
        internal static string IDS_CLIENT_CARD_BLOCKED_TALR {
            get {
                return ResourceManager.GetString("IDS_CLIENT_CARD_BLOCKED_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_CLOSE_DAY_TIME {
            get {
                return ResourceManager.GetString("IDS_CLOSE_DAY_TIME", resourceCulture);
            }
        }



        
        internal static string IDS_CLOSE_MONTH_TIME {
            get {
                return ResourceManager.GetString("IDS_CLOSE_MONTH_TIME", resourceCulture);
            }
        }



        
        internal static string IDS_CLOSE_PERIOD {
            get {
                return ResourceManager.GetString("IDS_CLOSE_PERIOD", resourceCulture);
            }
        }



        
        internal static string IDS_CLOSE_TIMES {
            get {
                return ResourceManager.GetString("IDS_CLOSE_TIMES", resourceCulture);
            }
        }




        
        internal static string IDS_CODE_PREFIX {
            get {
                return ResourceManager.GetString("IDS_CODE_PREFIX", resourceCulture);
            }
        }



        
        internal static string IDS_CODE_TYPE {
            get {
                return ResourceManager.GetString("IDS_CODE_TYPE", resourceCulture);
            }
        }



        
        internal static string IDS_COMPLETED {
            get {
                return ResourceManager.GetString("IDS_COMPLETED", resourceCulture);
            }
        }



        
        internal static string IDS_CONFIG_SAVED {
            get {
                return ResourceManager.GetString("IDS_CONFIG_SAVED", resourceCulture);
            }
        }



        
        internal static string IDS_CONFIGURATION {
            get {
                return ResourceManager.GetString("IDS_CONFIGURATION", resourceCulture);
            }
        }



        
        internal static string IDS_DATE_TIME {
            get {
                return ResourceManager.GetString("IDS_DATE_TIME", resourceCulture);
            }
        }



        
        internal static string IDS_DAY {
            get {
                return ResourceManager.GetString("IDS_DAY", resourceCulture);
            }
        }



        
        internal static string IDS_DAY_PERIOD {
            get {
                return ResourceManager.GetString("IDS_DAY_PERIOD", resourceCulture);
            }
        }



        
        internal static string IDS_DAY_REPORT {
            get {
                return ResourceManager.GetString("IDS_DAY_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_DAYREPORT {
            get {
                return ResourceManager.GetString("IDS_DAYREPORT", resourceCulture);
            }
        }



        
        internal static string IDS_DELETE_TALR {
            get {
                return ResourceManager.GetString("IDS_DELETE_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_DELIVERIES {
            get {
                return ResourceManager.GetString("IDS_DELIVERIES", resourceCulture);
            }
        }



        
        internal static string IDS_DELIVERY {
            get {
                return ResourceManager.GetString("IDS_DELIVERY", resourceCulture);
            }
        }



        
        internal static string IDS_DESCRIPTION {
            get {
                return ResourceManager.GetString("IDS_DESCRIPTION", resourceCulture);
            }
        }



        
        internal static string IDS_DIFFERENCE_STR {
            get {
                return ResourceManager.GetString("IDS_DIFFERENCE_STR", resourceCulture);
            }
        }



        
        internal static string IDS_DOCUMENT {
            get {
                return ResourceManager.GetString("IDS_DOCUMENT", resourceCulture);
            }
        }



        
        internal static string IDS_EDIT_ETOT_TIME {
            get {
                return ResourceManager.GetString("IDS_EDIT_ETOT_TIME", resourceCulture);
            }
        }



        
        internal static string IDS_EDIT_TALR {
            get {
                return ResourceManager.GetString("IDS_EDIT_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_EDIT_TANK_TIME {
            get {
                return ResourceManager.GetString("IDS_EDIT_TANK_TIME", resourceCulture);
            }
        }



        
        internal static string IDS_ENDED {
            get {
                return ResourceManager.GetString("IDS_ENDED", resourceCulture);
            }
        }



        
        internal static string IDS_ERROR {
            get {
                return ResourceManager.GetString("IDS_ERROR", resourceCulture);
            }
        }



        
        internal static string IDS_ETOT_REVERSE_TALR {
            get {
                return ResourceManager.GetString("IDS_ETOT_REVERSE_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_ETOTS {
            get {
                return ResourceManager.GetString("IDS_ETOTS", resourceCulture);
            }
        }



        
        internal static string IDS_ETOTS_REPORT {
            get {
                return ResourceManager.GetString("IDS_ETOTS_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_ETOTSREPORT {
            get {
                return ResourceManager.GetString("IDS_ETOTSREPORT", resourceCulture);
            }
        }



        
        internal static string IDS_EXIT {
            get {
                return ResourceManager.GetString("IDS_EXIT", resourceCulture);
            }
        }



        
        internal static string IDS_EZPRINT_EXIT {
            get {
                return ResourceManager.GetString("IDS_EZPRINT_EXIT", resourceCulture);
            }
        }



        
        internal static string IDS_EZPRINT_MINIMIZED {
            get {
                return ResourceManager.GetString("IDS_EZPRINT_MINIMIZED", resourceCulture);
            }
        }



        
        internal static string IDS_FAILED_TO_CONNECT {
            get {
                return ResourceManager.GetString("IDS_FAILED_TO_CONNECT", resourceCulture);
            }
        }



        
        internal static string IDS_FILE_NAME {
            get {
                return ResourceManager.GetString("IDS_FILE_NAME", resourceCulture);
            }
        }



        
        internal static string IDS_FINAL_STR {
            get {
                return ResourceManager.GetString("IDS_FINAL_STR", resourceCulture);
            }
        }




       
        internal static string IDS_FOOTER_LINES {
            get {
                return ResourceManager.GetString("IDS_FOOTER_LINES", resourceCulture);
            }
        }



        
        internal static string IDS_FP_NAME {
            get {
                return ResourceManager.GetString("IDS_FP_NAME", resourceCulture);
            }
        }



        
        internal static string IDS_FP_NUMBER {
            get {
                return ResourceManager.GetString("IDS_FP_NUMBER", resourceCulture);
            }
        }



        
        internal static string IDS_FP_PRINTER {
            get {
                return ResourceManager.GetString("IDS_FP_PRINTER", resourceCulture);
            }
        }



        
        internal static string IDS_HEIGHT {
            get {
                return ResourceManager.GetString("IDS_HEIGHT", resourceCulture);
            }
        }



        
        internal static string IDS_HOSE {
            get {
                return ResourceManager.GetString("IDS_HOSE", resourceCulture);
            }
        }



        
        internal static string IDS_INFORMATION {
            get {
                return ResourceManager.GetString("IDS_INFORMATION", resourceCulture);
            }
        }



        
        internal static string IDS_INITIAL_STR {
            get {
                return ResourceManager.GetString("IDS_INITIAL_STR", resourceCulture);
            }
        }



        
        internal static string IDS_INVALID_IP_ADDRESS {
            get {
                return ResourceManager.GetString("IDS_INVALID_IP_ADDRESS", resourceCulture);
            }
        }



        
        internal static string IDS_IP_ADDRESS {
            get {
                return ResourceManager.GetString("IDS_IP_ADDRESS", resourceCulture);
            }
        }



        
        internal static string IDS_JOB_NAME {
            get {
                return ResourceManager.GetString("IDS_JOB_NAME", resourceCulture);
            }
        }



        
        internal static string IDS_KEEP_FILES {
            get {
                return ResourceManager.GetString("IDS_KEEP_FILES", resourceCulture);
            }
        }



        
        internal static string IDS_LEVEL {
            get {
                return ResourceManager.GetString("IDS_LEVEL", resourceCulture);
            }
        }



        
        internal static string IDS_LOG {
            get {
                return ResourceManager.GetString("IDS_LOG", resourceCulture);
            }
        }



        
        internal static string IDS_LOGGED_ON {
            get {
                return ResourceManager.GetString("IDS_LOGGED_ON", resourceCulture);
            }
        }



        
        internal static string IDS_MONTH {
            get {
                return ResourceManager.GetString("IDS_MONTH", resourceCulture);
            }
        }



        
        internal static string IDS_MONTH_PERIOD {
            get {
                return ResourceManager.GetString("IDS_MONTH_PERIOD", resourceCulture);
            }
        }



        
        internal static string IDS_MONTH_REPORT {
            get {
                return ResourceManager.GetString("IDS_MONTH_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_MONTHREPORT {
            get {
                return ResourceManager.GetString("IDS_MONTHREPORT", resourceCulture);
            }
        }



        
        internal static string IDS_NO_PRINTER_DEFINED {
            get {
                return ResourceManager.GetString("IDS_NO_PRINTER_DEFINED", resourceCulture);
            }
        }



        
        internal static string IDS_NONE {
            get {
                return ResourceManager.GetString("IDS_NONE", resourceCulture);
            }
        }



        
        internal static string IDS_NUMERIC {
            get {
                return ResourceManager.GetString("IDS_NUMERIC", resourceCulture);
            }
        }



        
        internal static string IDS_OFFLINE_TALR {
            get {
                return ResourceManager.GetString("IDS_OFFLINE_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_PAGE {
            get {
                return ResourceManager.GetString("IDS_PAGE", resourceCulture);
            }
        }



        
        internal static string IDS_PDF_FILE_LOCATION {
            get {
                return ResourceManager.GetString("IDS_PDF_FILE_LOCATION", resourceCulture);
            }
        }



        
        internal static string IDS_PDF_LOCATION {
            get {
                return ResourceManager.GetString("IDS_PDF_LOCATION", resourceCulture);
            }
        }



        
        internal static string IDS_PDF_PRINTER {
            get {
                return ResourceManager.GetString("IDS_PDF_PRINTER", resourceCulture);
            }
        }



        
        internal static string IDS_PERIOD_REPORTS {
            get {
                return ResourceManager.GetString("IDS_PERIOD_REPORTS", resourceCulture);
            }
        }



        
        internal static string IDS_PREVIEW_PERIOD_REPORT {
            get {
                return ResourceManager.GetString("IDS_PREVIEW_PERIOD_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_PREVIEW_SENSOR_REPORT {
            get {
                return ResourceManager.GetString("IDS_PREVIEW_SENSOR_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_PRICE_TALR {
            get {
                return ResourceManager.GetString("IDS_PRICE_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_PRICE_TALR1 {
            get {
                return ResourceManager.GetString("IDS_PRICE_TALR1", resourceCulture);
            }
        }



        
        internal static string IDS_PRINT_ETOTS_REPORT {
            get {
                return ResourceManager.GetString("IDS_PRINT_ETOTS_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_PRINT_JOBS {
            get {
                return ResourceManager.GetString("IDS_PRINT_JOBS", resourceCulture);
            }
        }



        
        internal static string IDS_PRINT_PERIOD_REPORT {
            get {
                return ResourceManager.GetString("IDS_PRINT_PERIOD_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_PRINT_SENSOR_REPORT {
            get {
                return ResourceManager.GetString("IDS_PRINT_SENSOR_REPORT", resourceCulture);
            }
        }



            
        internal static string IDS_PRINT_TANK_REPORT {
            get {
                return ResourceManager.GetString("IDS_PRINT_TANK_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_PRINTER {
            get {
                return ResourceManager.GetString("IDS_PRINTER", resourceCulture);
            }
        }



        
        internal static string IDS_PUMP {
            get {
                return ResourceManager.GetString("IDS_PUMP", resourceCulture);
            }
        }



       
        internal static string IDS_QRCODE {
            get {
                return ResourceManager.GetString("IDS_QRCODE", resourceCulture);
            }
        }



        
        internal static string IDS_REMOVE {
            get {
                return ResourceManager.GetString("IDS_REMOVE", resourceCulture);
            }
        }



        
        internal static string IDS_RESET {
            get {
                return ResourceManager.GetString("IDS_RESET", resourceCulture);
            }
        }



        
        internal static string IDS_RESET_TALR {
            get {
                return ResourceManager.GetString("IDS_RESET_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_REVEIW_ETOTS_REPORT {
            get {
                return ResourceManager.GetString("IDS_REVEIW_ETOTS_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_REVIEW_TANK_REPORT {
            get {
                return ResourceManager.GetString("IDS_REVIEW_TANK_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_SAVE {
            get {
                return ResourceManager.GetString("IDS_SAVE", resourceCulture);
            }
        }



        
        internal static string IDS_SAVE_TO_PDF {
            get {
                return ResourceManager.GetString("IDS_SAVE_TO_PDF", resourceCulture);
            }
        }



        
        internal static string IDS_SELECT_PERIOD {
            get {
                return ResourceManager.GetString("IDS_SELECT_PERIOD", resourceCulture);
            }
        }



        
        internal static string IDS_SENSOR_ON_TALR {
            get {
                return ResourceManager.GetString("IDS_SENSOR_ON_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_SENSOR_REPORT_TYPE {
            get {
                return ResourceManager.GetString("IDS_SENSOR_REPORT_TYPE", resourceCulture);
            }
        }




        
        internal static string IDS_SENSORS {
            get {
                return ResourceManager.GetString("IDS_SENSORS", resourceCulture);
            }
        }



        
        internal static string IDS_SENSORS_REPORT {
            get {
                return ResourceManager.GetString("IDS_SENSORS_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_SENSORSREPORT {
            get {
                return ResourceManager.GetString("IDS_SENSORSREPORT", resourceCulture);
            }
        }



        
        internal static string IDS_SEPARATE {
            get {
                return ResourceManager.GetString("IDS_SEPARATE", resourceCulture);
            }
        }



        
        internal static string IDS_SHIFT {
            get {
                return ResourceManager.GetString("IDS_SHIFT", resourceCulture);
            }
        }



        
        internal static string IDS_SHIFT_PERIOD {
            get {
                return ResourceManager.GetString("IDS_SHIFT_PERIOD", resourceCulture);
            }
        }



        
        internal static string IDS_SHIFT_REPORT {
            get {
                return ResourceManager.GetString("IDS_SHIFT_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_SHIFTREPORT {
            get {
                return ResourceManager.GetString("IDS_SHIFTREPORT", resourceCulture);
            }
        }




        
        internal static string IDS_SHOW_LOG {
            get {
                return ResourceManager.GetString("IDS_SHOW_LOG", resourceCulture);
            }
        }



        
        internal static string IDS_START_TALR {
            get {
                return ResourceManager.GetString("IDS_START_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_STOP_START_TALR {
            get {
                return ResourceManager.GetString("IDS_STOP_START_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_STOP_TALR {
            get {
                return ResourceManager.GetString("IDS_STOP_TALR", resourceCulture);
            }
        }




        
        internal static string IDS_TANK {
            get {
                return ResourceManager.GetString("IDS_TANK", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_ATG_STOPPED_RESPONDING_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_ATG_STOPPED_RESPONDING_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_CALIBRATION_ERROR_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_CALIBRATION_ERROR_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_CONFIG_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_CONFIG_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_DROP {
            get {
                return ResourceManager.GetString("IDS_TANK_DROP", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_DROP_REPORT {
            get {
                return ResourceManager.GetString("IDS_TANK_DROP_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_DROP_START_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_DROP_START_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_DROPS {
            get {
                return ResourceManager.GetString("IDS_TANK_DROPS", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_HI_PRODUCT_WARNING_START_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_HI_PRODUCT_WARNING_START_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_HI_WATER_WARNING_START_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_HI_WATER_WARNING_START_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_LEAK_START_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_LEAK_START_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_LOW_PRODUCT_WARNING_START_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_LOW_PRODUCT_WARNING_START_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_PROBE_STOPPED_RESPONDING_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_PROBE_STOPPED_RESPONDING_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_READINGS {
            get {
                return ResourceManager.GetString("IDS_TANK_READINGS", resourceCulture);
            }
        }



        
        internal static string IDS_TANK_STATE_TALR {
            get {
                return ResourceManager.GetString("IDS_TANK_STATE_TALR", resourceCulture);
            }
        }



        
        internal static string IDS_TANKDROPREPORT {
            get {
                return ResourceManager.GetString("IDS_TANKDROPREPORT", resourceCulture);
            }
        }



        
        internal static string IDS_TANKREPORT {
            get {
                return ResourceManager.GetString("IDS_TANKREPORT", resourceCulture);
            }
        }



        
        internal static string IDS_TANKS {
            get {
                return ResourceManager.GetString("IDS_TANKS", resourceCulture);
            }
        }



        
        internal static string IDS_TANKS_REPORT {
            get {
                return ResourceManager.GetString("IDS_TANKS_REPORT", resourceCulture);
            }
        }



        
        internal static string IDS_TC_VOLUME {
            get {
                return ResourceManager.GetString("IDS_TC_VOLUME", resourceCulture);
            }
        }



        
        internal static string IDS_TEMPERATURE {
            get {
                return ResourceManager.GetString("IDS_TEMPERATURE", resourceCulture);
            }
        }




        
        internal static string IDS_TEST_DELIVERY {
            get {
                return ResourceManager.GetString("IDS_TEST_DELIVERY", resourceCulture);
            }
        }



        
        internal static string IDS_TEST_DELIVERY_REPORT {
            get {
                return ResourceManager.GetString("IDS_TEST_DELIVERY_REPORT", resourceCulture);
            }
        }




        
        internal static string IDS_TESTDELIVERYREPORT {
            get {
                return ResourceManager.GetString("IDS_TESTDELIVERYREPORT", resourceCulture);
            }
        }



        
        internal static string IDS_ULLAGE {
            get {
                return ResourceManager.GetString("IDS_ULLAGE", resourceCulture);
            }
        }



        
        internal static string IDS_VOLUME {
            get {
                return ResourceManager.GetString("IDS_VOLUME", resourceCulture);
            }
        }



        
        internal static string IDS_WARNING {
            get {
                return ResourceManager.GetString("IDS_WARNING", resourceCulture);
            }
        }



        
        internal static string IDS_WARNINGS {
            get {
                return ResourceManager.GetString("IDS_WARNINGS", resourceCulture);
            }
        }



        
        internal static string IDS_WATER {
            get {
                return ResourceManager.GetString("IDS_WATER", resourceCulture);
            }
        }



        
        internal static string IDS_WATER_HEIGHT {
            get {
                return ResourceManager.GetString("IDS_WATER_HEIGHT", resourceCulture);
            }
        }



        
        internal static string IDS_WATER_VOLUME {
            get {
                return ResourceManager.GetString("IDS_WATER_VOLUME", resourceCulture);
            }
        }



        
        internal static string IDS_WIDTH_TANKS {
            get {
                return ResourceManager.GetString("IDS_WIDTH_TANKS", resourceCulture);
            }
        }



        
        internal static string Notresponding {
            get {
                return ResourceManager.GetString("Notresponding", resourceCulture);
            }
        }



        
        internal static string OkStr {
            get {
                return ResourceManager.GetString("OkStr", resourceCulture);
            }
        }


    }
}
