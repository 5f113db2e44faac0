using System;
using System.Collections.Generic;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// One licence item: the TzLicenseItemType member, the codes its TzLicenseItemAttribute names
    /// (the first is its own code, the rest its headers), whether it is licensed and the
    /// restriction count set for each code. A new item is not licensed.
    /// </summary>
    public class TzLicenseItemBase : ITzServerLicenseItem
    {
        private readonly Dictionary<string, int> restrictions = new Dictionary<string, int>();

        public TzLicenseItemBase(TzLicenseItemType type)
        {
            Type = type;
            var attr = TzAttributProvider.GetAttribute<TzLicenseItemAttribute>(type);
            Code = attr?.Code;
            LicenseHeaders = attr?.Codes.Skip(1).ToArray() ?? new string[0];
        }

        public Enum Type { get; }
        public bool Licensed { get; set; }
        public string Code { get; }
        public string ProtectCode { get; set; }
        public string[] LicenseHeaders { get; }
        public bool IsRestrictionLicense => restrictions.Count > 0;
        /// <summary>The restriction set for the item's own code; 0 when none is set.</summary>
        public int RestrictionCount => Code != null && restrictions.TryGetValue(Code, out int value) ? value : 0;
        public bool CopyMainRestriction => false;
        public bool IsStandaloneCode => LicenseHeaders.Length == 0;
        public bool IsParentCodeDriven => false;
        public bool CheckOnInsertUpdate => true;

        public void SetRestriction(string code, int resValue)
        {
            if (code != null)
                restrictions[code] = resValue;
        }

        public int GetRestriction(string code) => code != null && restrictions.TryGetValue(code, out int value) ? value : 0;

        public void Reset()
        {
            Licensed = false;
            restrictions.Clear();
        }
    }

    public class TzLicenseItem : TzLicenseItemBase
    {
        public TzLicenseItem(TzLicenseItemType type) : base(type) { }

        /// <summary>The item's TzLicenseItemType member.</summary>
        public new TzLicenseItemType Type => (TzLicenseItemType)base.Type;

        /// <summary>The item of the type: the class that its TzLicenseItemAttribute names, else a plain item.</summary>
        public static TzLicenseItem Create(TzLicenseItemType type)
        {
            switch (TzAttributProvider.GetAttribute<TzLicenseItemAttribute>(type))
            {
                case TzUserAccountLicenseItemAttribute _: return new TzUserAccountLicenseItem();
                case TzUserClientLicenseItemAttribute _: return new TzUserClientLicenseItem(type);
                case TzWebUserPackageAttribute _: return new TzWebUserPackage(type);
                case TzApiUserAttribute _: return new TzApiUser(type);
                case TzConsolidationLicenseItemAttribute _: return new TzConsolidationLicenseItem(type);
                case TzClientDependentLicenseItemAttribute clientDependent: return new TzClientDependentLicenseItem(type, clientDependent.ClientField);
                default: return new TzLicenseItem(type);
            }
        }
    }

    /// <summary>
    /// The licence of one installation: its status and one item for every TzLicenseItemType
    /// member. It starts stopped, with no item licensed; the licence server fills it.
    /// </summary>
    public partial class TzLicenseInstance
    {
        public TzLicenseInstance()
        {
            foreach (TzLicenseItemType type in TzAttributProvider.GetEnums(typeof(TzLicenseItemType)))
                AllLicenseItems[type] = TzLicenseItem.Create(type);
        }

        public TzLicenseStatus Status { get; set; } = TzLicenseStatus.Stopped;

        public Dictionary<Enum, ITzLicenseItem> AllLicenseItems { get; } = new Dictionary<Enum, ITzLicenseItem>();

        public void Reset()
        {
            foreach (var item in AllLicenseItems.Values.OfType<TzLicenseItemBase>())
                item.Reset();
            Status = TzLicenseStatus.Stopped;
            ProtectResult = TzLicenseProtectResult.OK;
            ErrorManager.Clear();
        }
    }

    /// <summary>The licence that the process runs under.</summary>
    public static partial class TzLicenseManager
    {
        public static TzLicenseInstance LicenseInstance { get; set; } = new TzLicenseInstance();

        /// <summary>Whether the item of that type is licensed in the current licence.</summary>
        public static bool IsLicensed(ITzLicenseItem item)
        {
            return LicenseInstance.AllLicenseItems.TryGetValue(item.Type, out var licensed) && licensed.Licensed;
        }

        /// <summary>Whether the item of that type (a TzLicenseItemType member) is licensed in the current licence.</summary>
        public static bool IsLicensed(Enum type)
        {
            return LicenseInstance.AllLicenseItems.TryGetValue(type, out var licensed) && licensed.Licensed;
        }
    }
}
