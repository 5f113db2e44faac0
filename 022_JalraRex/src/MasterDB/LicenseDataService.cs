/*
 * Reads and writes the single license record held in UserAccessContext. Each call opens its own DI
 * scope and context, so no entity tracking carries over between calls. SaveLicenseData deletes
 * every stored row before adding the new one, which keeps the table at one row so GetLicenseData's
 * SingleOrDefault does not throw. Callers obtain a blank record with a fresh Guid from
 * LicenseDataFactory, fill it and pass it to SaveLicenseData.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.MasterDB;
using IxtaVik;

namespace JalraRex.MasterDB
{
    public class LicenseDataService(IServiceProvider serviceProvider) : ILicenseDataService
    {
        private readonly IServiceProvider _serviceProvider = serviceProvider;

        public ILicenseData GetLicenseData()
        {
            using var scope = _serviceProvider.CreateScope();
            using var userAccessContext = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
            return userAccessContext.LicenseData.SingleOrDefault();
        }

        public void SaveLicenseData(ILicenseData licenseData)
        {
            // Only the concrete LicenseData entity can be added to the context's set. A null
            // argument also fails this pattern and throws here.
            if (licenseData is not LicenseData)
            {
                throw new ArgumentNullException(nameof(licenseData));
            }

            using var scope = _serviceProvider.CreateScope();
            using var userAccessContext = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
            // The removal and the insert go out in one SaveChanges, so the old rows disappear only
            // if the new row is stored too.
            userAccessContext.LicenseData.RemoveRange(userAccessContext.LicenseData);

            licenseData.ModifyDate = DateTime.Now;
            userAccessContext.LicenseData.Add(licenseData as LicenseData);
            userAccessContext.Entry(licenseData).State = EntityState.Added;

            userAccessContext.SaveChanges();
        }

        public ILicenseDataFactory GetLicenseDataFactory()
        {
            return new LicenseDataFactory();
        }

        internal void DeleteLicenseData()
        {
            using var scope = _serviceProvider.CreateScope();
            using var userAccessContext = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
            userAccessContext.LicenseData.RemoveRange(userAccessContext.LicenseData);
            userAccessContext.SaveChanges();
        }
    }

    public class LicenseDataFactory : ILicenseDataFactory
    {
        public ILicenseData CreateLicenseData()
        {
            return new LicenseData
            {
                Id = Guid.NewGuid()
            };
        }
    }
}
