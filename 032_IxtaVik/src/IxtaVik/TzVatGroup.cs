using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzVatGroup enum
  /// <remarks/>
  public enum TzVatGroup
  {
    None=0,
    /// <remarks/>
    [TzGuidValue("E8BD1FFC-1FFC-44C8-9BC2-1AAF09DDA4E1")]
    g_010,
    /// <remarks/>
    [TzGuidValue("5ECC321E-B602-4211-9FE9-863A39173FDB")]
    g_020,
    /// <remarks/>
    [TzGuidValue("904DF0E6-CE6F-4F9B-9E96-7CED3458B87F")]
    g_040,
    /// <remarks/>
    [TzGuidValue("895DDC58-509C-47B5-8313-A3121D833CAF")]
    g_042,
    /// <remarks/>
    [TzGuidValue("087FAA7D-3E69-417C-93B8-1CBE02D3CBC7")]
    g_043,

    /// <remarks/>
    [TzGuidValue("B6C26A8C-A446-463C-8404-BA205CC7346D")]
    g_044,

    /// <remarks/>
    [TzGuidValue("8F6D0F10-AD35-45B8-B8C0-61A328D4ECD5")]
    g_045,

    /// <remarks/>
    [TzGuidValue("C66251F1-3982-4740-B62B-FAFCD788F319")]
    g_070,

    /// <remarks/>
    [TzGuidValue("966832DE-DC63-4629-B806-F76FEA0775B9")]
    g_070_SPEC,

    /// <remarks/>
    [TzGuidValue("635E6BC8-B429-4766-8DB3-0F94E8AA1628")]
    g_071,

    /// <remarks/>
    [TzGuidValue("AA43F45E-CDF4-4C02-A212-ED27D3333B82")]
    g_071_SPEC,

    /// <remarks/>
    [TzGuidValue("C6591809-34D5-4CAD-849E-299090CE0E35")]
    g_074,

    /// <remarks/>
    [TzGuidValue("2DCE42C0-8881-4D9E-85D4-AADAC388D70E")]
    g_074_SPEC,

    /// <remarks/>
    [TzGuidValue("5AD13B41-0C71-435C-AF16-14A66D6D6843")]
    g_090,

    /// <remarks/>
    [TzGuidValue("E020834F-9177-4704-B9EF-B9B7F35BD4DF")]
    g_090_SPEC,

    /// <remarks/>
    [TzGuidValue("CF44EF7C-8F7E-4D93-B1CC-A98861975138")]
    g_110,

    /// <remarks/>
    [TzGuidValue("40B39D69-D9E7-4509-B9F8-F8C1025578F2")]
    g_111,

    /// <remarks/>
    [TzGuidValue("10672F08-A064-49A9-9D36-95BC326894D4")]
    g_130

  }
  #endregion
}
