using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// The licence data record of the master database (ILicenseDataService): it counts, per licence
    /// group and licence item, the feature activations made so far (Scan, DocuWare, IDP, Print,
    /// Archive for the clients). An activation needs the item licensed by the group's licence and
    /// stays within the item's restriction count; nothing here grants an item.
    /// </summary>
    internal static class EncryptedLicenseDataManager
    {
        /// <summary>
        /// Checks the stored record at cache start: a missing record is created empty; a record
        /// that can't be read, or that was written later than now (the clock set back), fails.
        /// </summary>
        internal static TzCommandError CheckData(ILicenseDataService service, bool isInitMode)
        {
            ILicenseData data = service.GetLicenseData();
            if (data == null)
            {
                data = service.GetLicenseDataFactory().CreateLicenseData();
                data.Id = Guid.NewGuid();
                Write(data, new Dictionary<string, int>());
                service.SaveLicenseData(data);
                return TzCommandError.Okay;
            }
            if (data.ModifyDate > DateTime.Now)
                return TzCommandError.LICENSE_EXPIRED;
            return Read(data, out _) ? TzCommandError.Okay : TzCommandError.LICENSE_NO_LICENSE;
        }

        /// <summary>
        /// Counts one activation of the item for the licence's group: ErrActivationCodeExpired when
        /// the licence doesn't license the item, ErrClientNumberLimitExpired when its restriction
        /// count is used up (metadata tells the item and the count).
        /// </summary>
        internal static TzCommandError ActivateFeatures(ILicenseDataService service, TzLicenseInstance licInst, TzLicenseItemType itemType, ref ActivationErrorMetadata metadata)
        {
            if (!licInst.IsLicensed(itemType) || !(licInst.AllLicenseItems[itemType] is ITzServerLicenseItem item))
            {
                metadata = new ActivationErrorMetadata { ItemType = itemType, Count = 0 };
                return TzCommandError.ErrActivationCodeExpired;
            }
            ILicenseData data = service.GetLicenseData();
            if (data == null || !Read(data, out Dictionary<string, int> counts))
                return TzCommandError.LICENSE_NO_LICENSE;
            string key = $"{licInst.GroupName}|{itemType}";
            counts.TryGetValue(key, out int count);
            if (item.IsRestrictionLicense && count >= item.RestrictionCount)
            {
                metadata = new ActivationErrorMetadata { ItemType = itemType, Count = count };
                return TzCommandError.ErrClientNumberLimitExpired;
            }
            counts[key] = count + 1;
            Write(data, counts);
            service.SaveLicenseData(data);
            return TzCommandError.Okay;
        }

        static bool Read(ILicenseData data, out Dictionary<string, int> counts)
        {
            counts = null;
            if (data.Data == null || data.Data.Length == 0)
            {
                counts = new Dictionary<string, int>();
                return true;
            }
            try
            {
                counts = JsonSerializer.Deserialize<Dictionary<string, int>>(Encoding.UTF8.GetString(data.Data));
                return counts != null;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        static void Write(ILicenseData data, Dictionary<string, int> counts) =>
            data.Data = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(counts));
    }
}
