/*
 * Attribute-style license checks plus a group of access-rights entries. TzLicenseAccessModule
 * computes Licensed on each read by asking TzLicenseManager whether it is licensed and whether the
 * license instance is not stopped. Subclasses narrow or widen that test by overriding
 * OnGetIsLicensed. TzSarGroup keeps its TzSarInfo entries in a list for enumeration and in a
 * dictionary keyed by area for lookup. It grants access when any entry grants the requested
 * method, and READ is the default method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Obbenix.Fa.Legacy.Types.Shared.Services.Localization;
namespace IxtaVik
{
 public class TzLicenseAccessModule:Attribute,ITzLicenseItem
 {
  /// <summary>
  /// The argument is cast to Enum, so passing a value that is not an enum throws
  /// InvalidCastException during construction.
  /// </summary>
  public TzLicenseAccessModule(object licenseType)
  {
   Type=(Enum)licenseType;
  }
  protected virtual bool OnGetIsLicensed()
  {
   return TzLicenseManager.IsLicensed(this) && TzLicenseManager.LicenseInstance.Status != TzLicenseStatus.Stopped;
  }
  public bool Licensed
  {
   get { return OnGetIsLicensed(); }
   // The value is recomputed on every read; assigning it always throws.
   set { throw new Exception("Value cannot be set"); }
  }
  public Enum Type { get; }
 }

 public class TzCurrencyLicenseAccessModule : TzLicenseAccessModule
 {
  public TzCurrencyLicenseAccessModule() : base(TzLicenseItemType.Currency) { }

  protected override bool OnGetIsLicensed()
  {
   // Adds a restriction test to the base check: the item stored under Type must not have a
   // RestrictionCount of exactly 1. For example, a count of 0 or 2 passes and a count of 1 denies.
   return base.OnGetIsLicensed() && (TzLicenseManager.LicenseInstance.AllLicenseItems[Type] as TzLicenseItem).RestrictionCount != 1;
  }
 }

 public class TzBaseLicenseAccessModule : TzLicenseAccessModule
 {
  public TzBaseLicenseAccessModule() : base(TzLicenseGroupType.NONE) { }

  protected override bool OnGetIsLicensed()
  {
   // Skips the per-item IsLicensed check, so only a stopped license denies access.
   return TzLicenseManager.LicenseInstance.Status != TzLicenseStatus.Stopped;
  }
 }

 public class TzSarGroup:IEnumerable,ITzAccessItem
 {
  #region Private Members

  /// <summary>
  /// The list and the dictionary must stay in step, which is why Add, Remove and Clear change both.
  /// </summary>
  List<TzSarInfo> items;
  Dictionary<System.Enum,TzSarInfo> hashItems;

  #endregion

  public bool IsSimple { get; private set; }
  
  public string Name { get { return TzLocalization.GetEnumText(GroupArea); } }
  
  public TzGroupAccessArea GroupArea { get; private set; }

  public TzGroupAccessArea ParentGroupArea { get; private set; }
  
  public TzSarInfo this[TzAccessArea area]
  {
   // An unknown area yields null instead of throwing.
   get { if (!hashItems.ContainsKey(area)) return null; return hashItems[area]; }
  }

  #region Construction

  public TzSarGroup(TzGroupAccessArea groupArea, TzGroupAccessArea parentGroupArea, bool isSimple = false)
  {
   this.IsSimple = isSimple;
   GroupArea=groupArea;
   ParentGroupArea = parentGroupArea;
   ItemEnums = new System.Enum[] { groupArea };
   items=new List<TzSarInfo>();
   hashItems=new Dictionary<Enum, TzSarInfo>();
  }

  #endregion

  #region Internal Methods

  internal void Clear()
  {
   items.Clear();
   hashItems.Clear();
  }

  internal void Add(TzSarInfo sarInfo)
  {
   items.Add(sarInfo);
   // A second entry with the same area makes Dictionary.Add throw ArgumentException.
   hashItems.Add(sarInfo.area,sarInfo);
  }

  internal void Remove(TzSarInfo sarInfo)
  {
   items.Remove(sarInfo);
   hashItems.Remove(sarInfo.area);
  }

  #endregion

  #region Public Methods

  public bool Access() { return Access(TzAccessMethod.READ); }
  public bool Access(TzAccessMethod accessMethod)
  {
   // Stops at the first entry that grants access, so an empty group returns false.
   foreach (TzSarInfo item in this)
    if (Access((TzAccessArea) item.area, accessMethod))
     return true;

   return false;
  }
  public bool Access(TzAccessArea area) { return Access(area, TzAccessMethod.READ); }
  public bool Access(TzAccessArea area, TzAccessMethod accessMethod)
  {
   var modInfo = this[area];
   if (modInfo == null) return false; 
   return modInfo.Access(accessMethod);
  }

  #endregion

  #region IEnumerable Members

  public IEnumerator GetEnumerator()
  {
   return items.GetEnumerator();
  }

  #endregion

  #region ITzAccessItem Members

  public Enum[] ItemEnums { get; private set; }
  
  /// <summary>
  /// Means READ access on at least one entry.
  /// </summary>
  public bool Accessed { get { return Access(); } }

  #endregion
 }
}
