/*
 * Holds one int interval, zero until set, with no range checks.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class ScanningConfiguration
    {
        private int _interval;
        public int Interval { get => _interval; set => _interval = value; }
    }
}
