using System;

namespace IxtaVik
{
    /// <summary>
    /// The right of a user group on one access area (or report type): the access methods granted,
    /// stored as accessValue under the area's name.
    /// </summary>
    [TzConfigClass(nameof(Name))]
    public class TzSarInfo : ITzAccessItem
    {
        public Enum area;
        public TzAccessMethod access;
        public TzAccessModule module;
        public TzSarKind kind;

        public TzSarInfo(Enum area, TzGroupAccessArea groupArea, TzAccessModule module, TzSarKind kind, bool isSimple)
        {
            this.area = area;
            this.module = module;
            this.kind = kind;
            GroupAccessArea = groupArea;
            IsSimple = isSimple;
        }

        public TzGroupAccessArea GroupAccessArea { get; }

        /// <summary>A simple right is only allowed or not.</summary>
        public bool IsSimple { get; }

        public string Name => area.ToString();

        [TzConfigItem]
        public int accessValue
        {
            get => (int)access;
            set => access = (TzAccessMethod)value;
        }

        /// <summary>True when any of the asked methods is granted.</summary>
        public bool Access(TzAccessMethod accessMethod) => (access & accessMethod) != TzAccessMethod.NONE;

        public string GetModuleName() => TzLocalization.GetEnumText(module);

        public Enum[] ItemEnums => new[] { area };

        public bool Accessed => Access(TzAccessMethod.ALLOWED);

        public override string ToString() => Name;
    }

    /// <summary>
    /// The reports that rights are kept for. The code names none of them yet; SaR keeps the
    /// rights of those it is given.
    /// </summary>
    public enum TzReportType { }
}
