namespace Obbenix.Fa.ListLabels.Properties {
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("Obbenix.Fa.ListLabels.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string GettingData {
            get {
                return ResourceManager.GetString("GettingData", resourceCulture);
            }
        }

        internal static string LLLicenseKey {
            get {
                return ResourceManager.GetString("LLLicenseKey", resourceCulture);
            }
        }

        internal static string PreparingReportData {
            get {
                return ResourceManager.GetString("PreparingReportData", resourceCulture);
            }
        }

        internal static string PreparingReportDataOneReport {
            get {
                return ResourceManager.GetString("PreparingReportDataOneReport", resourceCulture);
            }
        }

        internal static string Printing {
            get {
                return ResourceManager.GetString("Printing", resourceCulture);
            }
        }

        internal static string PrintingOneReport {
            get {
                return ResourceManager.GetString("PrintingOneReport", resourceCulture);
            }
        }

        internal static string Salt {
            get {
                return ResourceManager.GetString("Salt", resourceCulture);
            }
        }

        internal static byte[] ObbenixOle {
            get {
                return (byte[])ResourceManager.GetObject("ObbenixOle", resourceCulture);
            }
        }
    }
}
