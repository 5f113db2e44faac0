/*
 * Issues and validates HS256-signed JWTs for the server's API, using a 32-byte symmetric key kept
 * in the instance settings. The key is stored protected by the runtime platform under machine
 * scope, together with a random salt. GetSecret unprotects it on first use, creating and saving a
 * new key when none exists or unprotecting fails. It caches the plain bytes in a static field
 * shared by every TokenHelper instance, and both GenerateToken and ValidateToken build their
 * signing key from that cached secret.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;

using Microsoft.IdentityModel.Tokens;

using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

using IxtaVik;

namespace JalraRex.Utils.Helpers
{
    public class TokenHelper
    {
        private const Scope SCOPE = Scope.DataProtectionScopeLocalMachine;
        private const int SECRET_SIZE = 32; // 256 bit
        private const int SALT_SIZE = 20;
        /// <summary>
        /// Cached plain secret; once set, it is returned for every later call, whatever instance
        /// settings are passed.
        /// </summary>
        private static byte[]? _uprotected_secret = null;

        private const string ISSUER = "obbenix.server";
        private const string AUDIENCE = "obbenix.api"; // service name -> rest api
        private const int EXPIRATION_DAYS = 7;

        /// <summary>
        /// The token carries the user name as NameIdentifier first, then one Role claim per role,
        /// then the app_id claim. It expires seven days after creation in UTC, and the expiry is
        /// also returned so callers need not read it from the token.
        /// </summary>
        public (string token, DateTime expires, JwtSecurityToken jwtToken) GenerateToken(ObbenixInstance instanceSettings,
                                                                                    string userName,
                                                                                    string[] roles,
                                                                                    string appID)
        {
            // create security key
            SymmetricSecurityKey securitykey = new(GetSecret(instanceSettings));

            // build claims (role names etc.)
            var claims = roles.Select(r => new Claim(ClaimTypes.Role, r))
                   .Prepend(new Claim(ClaimTypes.NameIdentifier, userName))
                   .Append(new Claim("app_id", appID));

            // define expire date -> get Timestamp !!
            DateTime expires = DateTime.UtcNow.AddDays(EXPIRATION_DAYS);
            // get token handler
            JwtSecurityTokenHandler tokenHandler = new();
            // build token
            SecurityTokenDescriptor tokenDescriptor = new()
            {
                Subject = new ClaimsIdentity(claims), // attach claims (user name, roles etc)
                Expires = expires, // set expire date in utc
                Issuer = ISSUER,
                Audience = AUDIENCE,
                SigningCredentials = new SigningCredentials(securitykey, "HS256") // attach security key
            };
            SecurityToken securityToken = tokenHandler.CreateToken(tokenDescriptor);
            // Returns the serialized token, the expiry and the token object together; the as-cast
            // yields the JWT object created by the handler.
            return (tokenHandler.WriteToken(securityToken), expires, securityToken as JwtSecurityToken);
        }

        /// <summary>
        /// Returns the principal when the signature, issuer and audience check out, along with the
        /// handler's default lifetime check. Any failure, including a malformed or expired token,
        /// gives null. Identity.Name is read from the NameIdentifier claim.
        /// </summary>
        public ClaimsPrincipal ValidateToken(ObbenixInstance instanceSettings, string token)
        {
            SymmetricSecurityKey securitykey = new(GetSecret(instanceSettings));
            JwtSecurityTokenHandler tokenHandler = new();

            try
            {
                // returning the user principal
                return tokenHandler.ValidateToken(token, new TokenValidationParameters
                {
                    ValidateIssuerSigningKey = true, // validates security key
                    ValidateIssuer = true, // auth server validate JWT
                    ValidateAudience = true, // api service validates JWT
                    ValidIssuer = ISSUER,
                    ValidAudience = AUDIENCE,
                    IssuerSigningKey = securitykey,
                    NameClaimType = ClaimTypes.NameIdentifier
                }, out _);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch
#pragma warning restore CA1031 // Do not catch general exception types
            {
                return null;
            }
        }

        private byte[] GetSecret(ObbenixInstance instanceSettings)
        {
            if (_uprotected_secret is not null)
                return _uprotected_secret;
            // A null or empty stored secret triggers generation before the unprotect step.
            if ((instanceSettings.TokenSecret?.Length ?? 0) == 0)
            {
                GenerateSecret(instanceSettings);
            }

            try
            {
                // If the stored secret cannot be unprotected, a new one replaces it and is saved,
                // so tokens signed with the old key no longer validate.
                _uprotected_secret = GetUnprotectedSecret(instanceSettings);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch { GenerateSecret(instanceSettings); _uprotected_secret = GetUnprotectedSecret(instanceSettings); }
#pragma warning restore CA1031 // Do not catch general exception types
            return _uprotected_secret;
        }

        private byte[] GetUnprotectedSecret(ObbenixInstance instanceSettings)
            => ServiceLocator.RuntimePlatform.UnprotectBytes(instanceSettings.TokenSecret,
                                                             instanceSettings.TokenSalt,
                                                             SCOPE);

        /// <summary>
        /// Fills a 32-byte key and a 20-byte salt from a cryptographic RNG. Stores the protected
        /// key and the salt on the settings and saves them through the settings provider.
        /// </summary>
        private void GenerateSecret(ObbenixInstance instanceSettings)
        {
            byte[] key = new byte[SECRET_SIZE];
            byte[] salt = new byte[SALT_SIZE];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(key);
                rng.GetBytes(salt);
                var prot = ServiceLocator.RuntimePlatform.ProtectBytes(key, salt, SCOPE);
                instanceSettings.TokenSecret = prot;
                instanceSettings.TokenSalt = salt;
                TzTypesSettings.LogMessage(nameof(GenerateSecret), "Secret regenerated");
                ServerServiceLocator.SettingsProvider.SaveInstanceSettings(instanceSettings, null);
            }
        }
    }
}
