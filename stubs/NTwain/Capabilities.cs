// Stand-in for NTwain's capabilities of a data source, which no registry serves: each capability has
// the values this folder scanner supports and its current value; a value it doesn't support is refused.
using System.Collections.Generic;
using System.Linq;
using NTwain.Data;

namespace NTwain
{
    public class Capabilities
    {
        private static readonly TWFix32[] Resolutions = new short[] { 75, 100, 150, 200, 300, 600 }.Select(Dpi).ToArray();

        public Capability<SupportedSize> ICapSupportedSizes { get; } = new Capability<SupportedSize>(SupportedSize.None,
            SupportedSize.None, SupportedSize.A4, SupportedSize.JISB5, SupportedSize.USLetter, SupportedSize.USLegal, SupportedSize.A5);

        public Capability<TWFix32> ICapXResolution { get; } = new Capability<TWFix32>(Dpi(300), Resolutions);

        public Capability<TWFix32> ICapYResolution { get; } = new Capability<TWFix32>(Dpi(300), Resolutions);

        public Capability<PixelType> ICapPixelType { get; } = new Capability<PixelType>(PixelType.RGB, PixelType.BlackWhite, PixelType.Gray, PixelType.RGB);

        public Capability<BoolType> CapIndicators { get; } = new Capability<BoolType>(BoolType.True, BoolType.False, BoolType.True);

        public Capability<BoolType> CapDuplexEnabled { get; } = new Capability<BoolType>(BoolType.False, BoolType.False, BoolType.True);

        public Capability<BlankPage> ICapAutoDiscardBlankPages { get; } = new Capability<BlankPage>(BlankPage.Disable, BlankPage.Disable, BlankPage.Auto);

        private static TWFix32 Dpi(short whole) => new TWFix32 { Whole = whole };
    }

    public class Capability<T> where T : struct
    {
        private readonly T[] _supported;

        internal Capability(T current, params T[] supported)
        {
            Current = current;
            _supported = supported;
        }

        internal T Current { get; private set; }

        /// <summary>
        /// Always true here; NTwain asks the source whether it supports getting or setting the
        /// capability.
        /// </summary>
        public bool CanGet => true;

        public bool CanSet => true;

        public IEnumerable<T> GetValues() => _supported;

        public ReturnCode SetValue(T value)
        {
            if (!_supported.Contains(value))
            {
                return ReturnCode.Failure;
            }
            Current = value;
            return ReturnCode.Success;
        }
    }
}
