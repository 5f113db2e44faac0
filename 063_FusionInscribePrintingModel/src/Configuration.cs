/*
 * Holds service settings as plain get/set pairs; only RootImageDirectory adds logic, returning a
 * fixed image directory whenever its stored value is null or empty.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class Configuration
    {
        private string _baseAddress;
        private string _name;
        private double _interval;
        private string _printToZerbra;
        private string _zerbaCode;

        private string _RootImageDirectory = string.Empty;

        public string baseAddress { get => _baseAddress; set => _baseAddress = value; }
        public string Name { get => _name; set => _name = value; }
        public double interval { get => _interval; set => _interval = value; }
        public string printToZerbra { get => _printToZerbra; set => _printToZerbra = value; }
        public string zerbaCode { get => _zerbaCode; set => _zerbaCode = value; }
        public string RootImageDirectory
        {
            get
            {
                // Null and empty both count as unset: assigning "" or null makes later reads
                // return the fixed path, so this getter never returns an empty string.
                if (string.IsNullOrEmpty(_RootImageDirectory))
                {
                    return @"C:\Scanning\Images\";
                }

                return _RootImageDirectory;
                        
            }
            set
            {
                _RootImageDirectory = value;
            }

        }
    }
}
