using System.ComponentModel;
using System.Runtime.CompilerServices;
using IxtaVik;
using ReactiveUI;

namespace TelbeNix.UserManagement.ViewModel
{
    /// <summary>
    /// A user account as the settings screen edits it. The properties read and write the fields of
    /// the account row (UserAccount); the password and group name travel beside it. IsNew, IsNotNew,
    /// IsActive and UseSSL follow the fields they are made of, and the errors of the fields are
    /// reported to the screen's error provider.
    /// </summary>
    public class UserViewModel : ReactiveObject, IDataErrorInfo
    {
        private string _password = string.Empty;
        private string _userGroupName;

        public UserViewModel(TzDataRow userAccount, string userGroupName)
        {
            UserAccount = userAccount;
            _userGroupName = userGroupName;
        }

        /// <summary>The account row (a row of the UserAccount table).</summary>
        public TzDataRow UserAccount { get; }

        /// <summary>A user that the server does not hold yet: its user ID is unset (-1); the server lists its users with their IDs hidden (0).</summary>
        public bool IsNew => UserAccount[TzUserAccountFilter.userID].IntValue < 0;
        public bool IsNotNew => !IsNew;

        public string Login { get => Text(TzUserAccountFilter.login); set => Set(TzUserAccountFilter.login, value); }
        public string Name { get => Text(TzUserAccountFilter.name); set => Set(TzUserAccountFilter.name, value); }

        /// <summary>The password of a new user; it is not read from the server.</summary>
        public string Password { get => _password; set => this.RaiseAndSetIfChanged(ref _password, value ?? string.Empty); }

        public string UserGoupName { get => _userGroupName; set => this.RaiseAndSetIfChanged(ref _userGroupName, value); }

        public int CurrLocLanguageFID { get => UserAccount[TzUserAccountFilter.currLocLanguageFID].IntValue; set => Set(TzUserAccountFilter.currLocLanguageFID, value); }

        /// <summary>The company licence the user runs under; empty for the installation's.</summary>
        public string LicenseName { get => Text(TzUserAccountFilter.licenseName); set => Set(TzUserAccountFilter.licenseName, value ?? string.Empty); }

        public bool IsAutoAssign { get => Flag(TzUserAccountFilter.isAutoAssign); set => Set(TzUserAccountFilter.isAutoAssign, value); }
        public bool IsInactive { get => Flag(TzUserAccountFilter.isInactive); set => Set(TzUserAccountFilter.isInactive, value, nameof(IsActive)); }
        public bool IsActive => !IsInactive;
        public bool IsAPIUser { get => Flag(TzUserAccountFilter.isAPIUser); set => Set(TzUserAccountFilter.isAPIUser, value); }
        public bool IsWebUser { get => Flag(TzUserAccountFilter.isWebUser); set => Set(TzUserAccountFilter.isWebUser, value); }
        public bool IsObbenixUser { get => Flag(TzUserAccountFilter.isObbenixUser); set => Set(TzUserAccountFilter.isObbenixUser, value); }

        /// <summary>Single sign-on: the user logs in with the Windows account.</summary>
        public bool IsSSO { get => Flag(TzUserAccountFilter.sspi); set => Set(TzUserAccountFilter.sspi, value); }

        public string CertThumbprint { get => Text(TzUserAccountFilter.certThumbprint); set => Set(TzUserAccountFilter.certThumbprint, value ?? string.Empty, nameof(UseSSL)); }

        /// <summary>The user logs in with a certificate: one is set.</summary>
        public bool UseSSL => !string.IsNullOrEmpty(CertThumbprint);

        public bool IsMobileUser { get => Flag(TzUserAccountFilter.isMobileUser); set => Set(TzUserAccountFilter.isMobileUser, value); }
        public string ComputerName { get => Text(TzUserAccountFilter.computerName); set => Set(TzUserAccountFilter.computerName, value ?? string.Empty); }
        public string InstallCode { get => Text(TzUserAccountFilter.installCode); set => Set(TzUserAccountFilter.installCode, value ?? string.Empty); }

        /// <summary>The first error of the user's fields, or empty.</summary>
        public string Error => new[] { nameof(Login), nameof(Password), nameof(IsObbenixUser) }.Select(f => this[f]).FirstOrDefault(e => e.Length > 0) ?? string.Empty;

        /// <summary>What is wrong with the field: a login and, for a new user, a password are needed, and the user must be an Obbenix, web or API user.</summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(Login):
                        return string.IsNullOrWhiteSpace(Login) ? TzLocalization.GetEnumText(TzCommandError.InvalidLogin) : string.Empty;
                    case nameof(Password):
                        return IsNew && string.IsNullOrEmpty(Password) ? TzLocalization.GetEnumText(TzCommandError.tzcmInvalidPassword) : string.Empty;
                    case nameof(IsObbenixUser):
                    case nameof(IsWebUser):
                    case nameof(IsAPIUser):
                        return IsObbenixUser || IsWebUser || IsAPIUser ? string.Empty : TzLocalization.GetEnumText(TzCommandError.Err_USER_MUST_BE_APIUser_OR_OBBENIXUser);
                    default:
                        return string.Empty;
                }
            }
        }

        private string Text(TzUserAccountFilter field) => UserAccount[field].StringTrimValue;

        private bool Flag(TzUserAccountFilter field) => UserAccount[field].BooleanValue;

        private void Set(TzUserAccountFilter field, object value, string dependent = null, [CallerMemberName] string name = null)
        {
            if (Equals(UserAccount[field].Value, value))
                return;
            this.RaisePropertyChanging(name);
            UserAccount[field].Value = value;
            this.RaisePropertyChanged(name);
            if (dependent != null)
                this.RaisePropertyChanged(dependent);
        }
    }
}
