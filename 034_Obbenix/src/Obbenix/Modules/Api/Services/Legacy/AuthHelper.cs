using System;
using System.Threading;
using JalraRex.MasterDB;
using IxtaVik;

namespace Obbenix.Modules.Api.Services.Legacy
{
    /// <summary>
    /// The password check of the REST login, by the legacy server's own login rules: the system
    /// login against the instance settings, every other login against its user account (salted
    /// SHA-256 of the lower-cased login and the password), with the account's lockout after
    /// repeated failures.
    /// </summary>
    public static class AuthHelper
    {
        public static bool CheckPassword(UserAccountService userAccountService, ObbenixInstance instanceSettings, string userId, string password)
        {
            if (string.IsNullOrEmpty(userId))
                return false;

            // The login is compared ignoring case, the password exactly.
            if (StringComparer.OrdinalIgnoreCase.Compare(instanceSettings.SysLogin, userId) == 0)
                return instanceSettings.SysPassword == password;

            var user = userAccountService.GetUser(userId, false, true);
            if (user == null)
                return false;

            // The try time is reset only while there is no failure, so the wait runs from the
            // first failure of the current run.
            if (user.loginTryCount == 0)
            {
                user.loginTryTime = DateTime.Now;
                userAccountService.ProcessCacheData(user);
            }
            if (user.GetWaitLoginTime() > 0)
                return false;

            if (TzUtils.getHashSHA256(userId.ToLower() + password, user.salt) != user.passHash)
            {
                user.loginTryCount++;
                user.loginTryTime = DateTime.Now;
                userAccountService.ProcessCacheData(user);
                // Slows repeated guessing, as the legacy login does.
                Thread.Sleep(1000);
                return false;
            }

            user.loginTryCount = 0;
            userAccountService.ProcessCacheData(user);

            // An inactive account is refused even with the right password.
            return !user.isInactive;
        }
    }
}
