using JalraRex.MasterDB;
using JalraRex.Utils.Helpers;
using IxtaVik;
using Obbenix.UserAccess.Application.Common.Interfaces;

namespace Obbenix.Modules.Api.Services.Legacy
{
    public class AuthenticationService: IAuthenticationService
    {
        private readonly UserAccountService _userAccountService;
        private readonly ObbenixInstance _instanceSettings;
        public AuthenticationService(UserAccountService userAccountService , ObbenixInstance instanceSettings)
        {
            _userAccountService = userAccountService;
            _instanceSettings = instanceSettings; 
        }

        /// <summary>
        /// A failed password check returns an invalid result before any user lookup or token is
        /// made.
        /// </summary>
        public AuthenticationResult Authenticate(string userId, string password, string appId)
        {
            if (!VerifyPassword(userId,password))
            {
                return new InvalidAuthenticationResult();
            }

            var user = _userAccountService.GetUser(userId);
            var isSysLogin = StringComparer.OrdinalIgnoreCase.Compare(_instanceSettings.SysLogin, userId) == 0;
            if (user?.userGroupName == null && !isSysLogin)
            {
                return new InvalidAuthenticationResult();
            }

            // The token carries one role, the user's group name, falling back to "Administrator"
            // only for the instance's system login; any other user without a record or group name
            // gets an invalid result above. The expiry is passed back to the caller; the
            // third tuple value is dropped.
            var (accessToken, expirationTimeUtc, _) = new TokenHelper().GenerateToken(_instanceSettings, userId, [user?.userGroupName?? "Administrator"], appId);

            return new SuccessFullAuthenticationResult(accessToken, expirationTimeUtc);
        }

        public ValidateTokenResult VerifyToken(string accessToken)
        {
            // A null principal is the only failure signal read here; any other outcome counts as a
            // valid token.
            var principal = new TokenHelper().ValidateToken(_instanceSettings, accessToken);

            if (principal != null)
            {
                return new SuccessFullValidateTokenResult(principal);
            }

            return new InvalidValidateTokenResult();
        }

        private bool VerifyPassword(string userId, string password)
        {
            return AuthHelper.CheckPassword(_userAccountService, _instanceSettings, userId,password);
        }

    }

}
