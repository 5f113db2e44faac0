/*
 * Answers user permission, role and language queries by reading the user account store through
 * UserAccountService. The async permission methods run synchronously and return already-completed
 * tasks. The role and language lookups treat a null or empty user id as no user.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using JalraRex.MasterDB;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using JalraRex.Utils.Helpers;
using IxtaVik;

namespace Obbenix.Modules.Api.Services.Legacy
{
    public class CurrentUserAccountService : ICurrentUserAccountService
    {
        UserAccountService _userAccountService;
        public CurrentUserAccountService(UserAccountService userAccountService)
        {
            _userAccountService = userAccountService;
        }

        public Task<IReadOnlyCollection<PermissionKey>> GetPermissionsAsync(string userId, CancellationToken cancellationToken)
        {
            return Task.FromResult(PermissionHelper.GetPermissions(_userAccountService, userId, cancellationToken));
        }

        public Task<bool> HasPermissionAsync(string userId, PermissionKey permission, CancellationToken cancellationToken)
        {
            return Task.FromResult(PermissionHelper.HasPermission(_userAccountService,userId, permission, cancellationToken));
        }


        public string[] GetUserRoles(string userId)
        {
            if (string.IsNullOrEmpty(userId)) return Array.Empty<string>();
            var user = _userAccountService.GetUser(userId, false, true);
            // Yields exactly one role, the user's group name; a missing user or group throws
            // rather than returning an empty array.
            return [user?.UserGroup?.name ?? throw new Exception($"Get user group failed for userId: '{userId}'")];
        }

        public string GetLanguageCode(string userId)
        {
            if (string.IsNullOrEmpty(userId)) return TzTypesSettings.GetLocLanguageCode();
            var user = _userAccountService.GetUser(userId, false, true);
            // -1 is passed on when the user or its language reference is null; whatever FromId
            // returns for it, a null result falls back below.
            var currLocLanguageId = user?.currLocLanguageFID ?? -1;
            var result = LocalizationLanguage.FromId(currLocLanguageId);
            return result?.Code ?? "de"; // default language is de
        }             
    }
}
