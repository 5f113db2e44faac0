/*
 * License storage contracts: a service loads and saves ILicenseData records (Guid, raw bytes,
 * modify date) and supplies a factory that creates new records.
 */
using System;

namespace IxtaVik
{
    public interface ILicenseData
    {
        Guid Id { get; set; }
        byte[] Data { get; set; }
        DateTime ModifyDate { get; set; }
    }

    public interface ILicenseDataFactory
    {
        ILicenseData CreateLicenseData();
    }

    public interface ILicenseDataService
    {
        ILicenseData GetLicenseData();
        void SaveLicenseData(ILicenseData licenseData);

        ILicenseDataFactory GetLicenseDataFactory();
    }
}
