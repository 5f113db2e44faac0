/*
 * Holds static switches whose getters either mirror faramg or fall back to wcrmye.sqfrgc(3).
 */
using System.Resources;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmdf
    {
        private static bool apgpak;
        public static bool faramg { get => apgpak; set => apgpak = value; }
        private static bool apgpal;
        /// <summary>
        /// Setting this stores only the selector: true makes reads return faramg, while false makes
        /// reads check wcrmye.sqfrgc(3) for nonzero.
        /// </summary>
        public static bool faramh { get => apgpal ? faramg : wcrmye.sqfrgc(3) != 0; set => apgpal = value; }
        private static bool apgpam;
        public static bool farami { get => apgpam ? faramg : wcrmye.sqfrgc(3) != 0; set => apgpam = value; }
    }
}
