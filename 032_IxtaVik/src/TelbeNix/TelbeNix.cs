/*
 * Keeps a registry of document-management providers, one DMSProviderItem per DMSType, and each
 * provider owns a DMSProviderSettings with a list of profiles. DMSManager rebuilds the registry
 * from a serialized DMSManagerSettings in ResetSettings and turns it back into text in
 * GetDMSManagerSettings, so the two methods form a round trip. The lookup members search every
 * provider's profiles by profile ID. The transaction, client, receivables and payables members
 * expect at most one provider to hold that kind of active settings, and the Is...Correct checks
 * report whether that holds. ActivateSettings keeps the rule by deactivating the current holder of
 * the same kind before it activates the new one, and DMSProviderItem.GetByType turns a single type
 * value into a concrete provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenvaVex;
using IxtaVik;
using static RenvaVex.Settings;

namespace TelbeNix
{
    #region DMSManager
    ///
    /// Manages DMS Providers. Activation, deactivation and different settings
    ///
    public class DMSManager
    {
        #region Constructor
        /// <summary>
        /// The default null argument goes straight to ResetSettings, so construction and later
        /// resets share one path and Providers is never null once the constructor returns.
        /// </summary>
        public DMSManager(string settings = null)
        {
            ResetSettings(settings);
        }
        #endregion

        #region Properties
        ///
        /// Active DMS providers
        ///
        public List<DMSProviderItem> Providers { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// A type is active once a provider of exactly that type is in Providers; GetProvider
        /// compares with ==, so a combined flag value of two ORed types matches nothing and gives
        /// false.
        /// </summary>
        public bool IsActive(DMSType dmsType)
        {
            return GetProvider(dmsType) != null;
        }
        #region Settings
        ///
        /// Reinitializes manager
        ///
        /// Settings in serialized form
        public void ResetSettings(string settings)
        {
            // The list is replaced before anything is read, so a reset discards every provider and
            // profile held before, even when the text yields nothing.
            Providers = new List<DMSProviderItem>();
            DMSManagerSettings dmsSettings = Deserialize<DMSManagerSettings>(settings);
            // When deserialization gives no object, a default DMSManagerSettings is used; its
            // constructor creates an empty list, so the loop runs zero times and the manager ends
            // with no providers.
            if (dmsSettings == null)
                dmsSettings = new DMSManagerSettings();
            // providerSettings is typed DMSProviderSettings, so this call binds to the overload
            // that replaces a provider's whole settings object rather than the one that adds a
            // profile.
            foreach (DMSProviderSettings providerSettings in dmsSettings.DMSProviderSettings)
                Activate(providerSettings.Type, providerSettings);
        }

        ///
        /// Activates provider with profile
        ///
        /// Type of DMS provider
        /// Profile settings, if they are null empty profile with sertain type will be created
        public void Activate(DMSType dmsType, DMSProfileSettings settings = null)
        {
            // A non-null profile decides the type through its DocumentProviderType, and dmsType is
            // then ignored; dmsType is used only when settings is null.
            DMSType type = settings == null ? dmsType : settings.DocumentProviderType;
            // SingleOrDefault would throw if two providers shared a type; Activate adds a provider
            // only when none is found, so the list keeps one provider per type.
            DMSProviderItem provider = Providers.Where(p => p.Type == type).SingleOrDefault();
            if (provider == null)
            {
                provider = DMSProviderItem.GetByType(type);
                // GetByType returns null for a type it has no case for, so an unknown type is
                // silently ignored and nothing is added.
                if (provider == null)
                    return;
                Providers.Add(provider);
            }
            // Called with just a type, this only makes sure the provider exists; a profile given
            // here is appended to that provider's profile list.
            if (settings != null)
                provider.Settings.DMSProfilesSettings.Add(settings);
        }

        ///
        /// Activates provider with supplied settings
        ///
        /// Type of DMS provider
        /// Settings for the provider
        public void Activate(DMSType dmsType, DMSProviderSettings settings)
        {
            // Same find-or-create steps as the profile overload, but here a non-null settings
            // object decides the type through its own Type.
            DMSType type = settings == null ? dmsType : settings.Type;
            DMSProviderItem provider = Providers.Where(p => p.Type == type).SingleOrDefault();
            if (provider == null)
            {
                provider = DMSProviderItem.GetByType(type);
                if (provider == null)
                    return;
                Providers.Add(provider);
            }
            // The whole settings object is replaced, which drops the profiles the provider held
            // before; the Settings setter then stamps the provider's own Type onto it.
            if (settings != null)
                provider.Settings = settings;
        }

        ///
        /// Inactivates DMS provider
        ///
        /// Type of DMS provider
        public void InActivate(DMSType dmsType)
        {
            // Removing by type drops the provider together with all its profiles; a type with no
            // provider is a no-op.
            DMSProviderItem provider = Providers.Where(p => p.Type == dmsType).SingleOrDefault();
            if (provider != null)
                Providers.Remove(provider);
        }

        ///
        /// Gets manager settings in serialized form
        ///
        /// Manager settings in serialized form
        public string GetDMSManagerSettings()
        {
            DMSManagerSettings result = new DMSManagerSettings();
            // Each provider's Settings getter creates an empty settings object if none was
            // assigned, so every active provider appears in the output, even one without profiles.
            foreach (DMSProviderItem dmsProvider in Providers)
                result.DMSProviderSettings.Add(dmsProvider.Settings);
            return Serialize(result);
        }
        #endregion

        ///
        /// Gets all DMS types together
        ///
        /// All DMS types together
        public DMSType GetProviderTypes()
        {
            // DMSType is combined as flags. Providers of Obbenix and DocuWare yield Obbenix |
            // DocuWare, and an empty list yields None.
            DMSType result = DMSType.None;
            foreach (DMSProviderItem dmsProvider in Providers)
                result |= dmsProvider.Type;
            return result;
        }

        #region Transactions
        //Gets if transaction profile exists
        public bool IsTransactionSettingsExists
        {
            get
            {
                // True as soon as one provider has transaction settings; unlike
                // TransactionProfile, it does not throw when several do.
                return Providers.Where(p => p.Settings.TransactionSettings != null).FirstOrDefault() != null;
            }
        }

        //Gets transaction profile
        public DMSProfileSettings TransactionProfile
        {
            get
            {
                // SingleOrDefault throws InvalidOperationException if two providers hold
                // transaction settings, which IsTransactionSettingsCorrect can detect beforehand.
                // Inside the chosen provider, Single then requires exactly one profile with
                // transaction settings and throws on none or several.
                DMSProviderItem provider = Providers.SingleOrDefault(p => p.Settings.TransactionSettings != null);
                if (provider != null)
                    return provider.Settings.DMSProfilesSettings.Single(ps => ps.TransactionSettings != null);
                return null;
            }
        }

        //Gets transaction settings
        public IDMSTransactionFileSettings TransactionSettings
        {
            get
            {
                // Returns the provider-level value directly, with the same throw when more than
                // one provider holds transaction settings.
                DMSProviderItem provider = Providers.SingleOrDefault(p => p.Settings.TransactionSettings != null);
                if (provider != null)
                    return provider.Settings.TransactionSettings;
                return null;
            }
        }
        #endregion

        #region Clients
        //Gets client profile
        public DMSProfileSettings ClientProfile
        {
            get
            {
                // Same pattern as TransactionProfile for client settings: it throws when two
                // providers hold them, returns null when none does, and requires exactly one
                // matching profile in the chosen provider.
                DMSProviderItem provider = Providers.SingleOrDefault(p => p.Settings.ClientSettings != null);
                if (provider != null)
                    return provider.Settings.DMSProfilesSettings.Single(ps => ps.ClientSettings != null);
                return null;
            }
        }

        //Gets client settings
        public IDMSClientFileSettings ClientSettings
        {
            get
            {
                DMSProviderItem provider = Providers.SingleOrDefault(p => p.Settings.ClientSettings != null);
                if (provider != null)
                    return provider.Settings.ClientSettings;
                return null;
            }
        }
        #endregion

        #region Accounting
        //Gets receivables profile
        public DMSProfileSettings ReceivalesProfile
        {
            get
            {
                // Receivables follow the same one-provider, one-profile rule; null when no
                // provider has receivables settings.
                DMSProviderItem provider = Providers.SingleOrDefault(p => p.Settings.ReceivablesSettings != null);
                if (provider != null)
                    return provider.Settings.DMSProfilesSettings.Single(ps => ps.ReceivablesSettings != null);
                return null;
            }
        }

        // Gets payables profile
        public DMSProfileSettings PayablesProfile
        {
            get
            {
                // Payables use the same rule: it throws on two holding providers, or on a holder
                // without exactly one matching profile.
                var provider = Providers.SingleOrDefault(p => p.Settings.PayablesSettings != null);
                if (provider != null)
                    return provider.Settings.DMSProfilesSettings.Single(ps => ps.PayablesSettings != null);
                return null;
            }
        }

        //Gets receivables settings
        public IDMSInvoiceFileSettings ReceivablesSettings
        {
            get
            {
                DMSProviderItem provider = Providers.SingleOrDefault(p => p.Settings.ReceivablesSettings != null);
                if (provider != null)
                    return provider.Settings.ReceivablesSettings;
                return null;
            }
        }

        //Gets payables settings
        public IDMSInvoiceFileSettings PayablesSettings
        {
            get
            {
                DMSProviderItem provider = Providers.SingleOrDefault(p => p.Settings.PayablesSettings != null);
                if (provider != null)
                    return provider.Settings.PayablesSettings;
                return null;
            }
        }
        #endregion

        #region Checks
        /// <summary>
        /// Each check counts the providers holding that kind of settings, and zero or one passes;
        /// these are the conditions under which the matching getters do not throw at the provider
        /// step. For example, two providers with client settings make IsClientSettingsCorrect false
        /// and make ClientProfile throw.
        /// </summary>
        public bool IsTransactionSettingsCorrect
        {
            get
            {
                return Providers.Count(p => p.Settings.TransactionSettings != null) <= 1;
            }
        }

        public bool IsClientSettingsCorrect
        {
            get
            {
                return Providers.Count(p => p.Settings.ClientSettings != null) <= 1;
            }
        }

        public bool IsReceivablesSettingsCorrect
        {
            get
            {
                return Providers.Count(p => p.Settings.ReceivablesSettings != null) <= 1;
            }
        }

        public bool IsPayablesSettingsCorrect
        {
            get
            {
                return Providers.Count(p => p.Settings.PayablesSettings != null) <= 1;
            }
        }

        /// <summary>
        /// The Exists checks stop at the first provider found and, unlike the Correct checks, say
        /// nothing about duplicates.
        /// </summary>
        public bool IsReceivablesSettingsExists
        {
            get
            {
                return Providers.Where(p => p.Settings.ReceivablesSettings != null).FirstOrDefault() != null;
            }
        }

        public bool IsPayablesSettingsExists
        {
            get
            {
                return Providers.Where(p => p.Settings.PayablesSettings != null).FirstOrDefault() != null;
            }
        }

        public bool IsClientSettingsExists
        {
            get
            {
                return Providers.Where(p => p.Settings.ClientSettings != null).FirstOrDefault() != null;
            }
        } 
        #endregion

        #region Helpers
        //Gets profile by profile settings
        public DMSProfileSettings GetProfile(IDMSGeneralSettings settings)
        {
            // Resolves by the general settings' own ID, while the file-settings overload below
            // uses ProfileID, the ID of the owning profile.
            return GetProfile(settings.ID);
        }

        //Gets profile by file settings
        public DMSProfileSettings GetProfile(IDMSFileSettings settings)
        {
            return GetProfile(settings.ProfileID);
        }

        public DMSProfileSettings GetProfile(Guid ID)
        {
            // Single requires the ID to be found in exactly one provider, and the inner
            // SingleOrDefault throws if one provider has two profiles with that ID. An unknown or
            // duplicated ID therefore throws rather than returning null; GetGeneralSettings(Guid)
            // is the lenient variant.
            return Providers.Single(p => p.Settings.DMSProfilesSettings.SingleOrDefault(ps => ps.ID == ID) != null).
                Settings.DMSProfilesSettings.Single(pf => pf.ID == ID);
        }

        //Gets provider by type
        public DMSProviderItem GetProvider(DMSType type)
        {
            // Returns null when no provider of that type exists, and IsActive relies on this.
            return Providers.Where(p => p.Type == type).SingleOrDefault();
        }

        //Gets provider by file settings
        public DMSProviderItem GetProvider(IDMSFileSettings settings)
        {
            // Unlike GetProvider(DMSType), these overloads use Single and throw when no provider
            // holds the profile ID.
            return Providers.Single(p => p.Settings.DMSProfilesSettings.SingleOrDefault(ps => ps.ID == settings.ProfileID) != null);
        }

        //Gets provider by profile
        public DMSProviderItem GetProvider(DMSProfileSettings profile)
        {
            return Providers.Single(p => p.Settings.DMSProfilesSettings.SingleOrDefault(ps => ps.ID == profile.ID) != null);
        }

        //Gets provider by settings
        public DMSProviderItem GetProvider(IDMSGeneralSettings settings)
        {
            return Providers.Single(p => p.Settings.DMSProfilesSettings.SingleOrDefault(ps => ps.ID == settings.ID) != null);
        }

        public void DeleteProfile(DMSProfileSettings profile)
        {
            // GetProvider throws if no provider holds a profile with this ID, so the profile must
            // already be registered.
            var provider = GetProvider(profile);
            provider.Settings.DMSProfilesSettings.Remove(profile);
            // A provider is dropped together with its last profile, so IsActive turns false once
            // all its profiles are deleted.
            if (provider.Settings.DMSProfilesSettings.Count == 0)
                Providers.Remove(provider);
        }

        public IDMSGeneralSettings GetGeneralSettings(Guid ID)
        {
            // SingleOrDefault makes an unknown ID return null instead of throwing; two providers
            // holding the same ID still throw.
            DMSProviderItem provider = Providers.SingleOrDefault(p => p.Settings.DMSProfilesSettings.SingleOrDefault(ps => ps.ID == ID) != null);
            if (provider != null)
                return provider.Settings.DMSProfilesSettings.Single(ps => ps.ID == ID).GeneralSettings;
            return null;
        }

        public IDMSGeneralSettings GetGeneralSettings(IDMSFileSettings settings)
        {
            return GetGeneralSettings(settings.ProfileID);
        }
        #endregion

        #region Enumerators
        /// <summary>
        /// These iterators run lazily: Providers is read when the caller enumerates, not when the
        /// method is called, and adding or removing providers during enumeration makes
        /// List&lt;T&gt; throw. Items come provider by provider, in list order.
        /// </summary>
        public IEnumerable<IDMSReportFileSettings> GetReportSettings()
        {
            foreach (DMSProviderItem provider in Providers)
            {
                var list = provider.Settings.GetReportSettings();
                foreach (IDMSReportFileSettings item in list)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returns at the first report item of any provider, so it enumerates no further than
        /// needed; an empty Providers list gives false.
        /// </summary>
        public bool IsReportSettingsExists()
        {
            foreach (var provider in Providers)
                foreach (IDMSReportFileSettings report in provider.Settings.GetReportSettings())
                    return true;
            return false;
        }

        public IEnumerable<IDMSReportFileSettings> GetInactiveReportSettings()
        {
            foreach (DMSProviderItem provider in Providers)
            {
                var list = provider.Settings.GetInactiveReportSettings();
                foreach (IDMSReportFileSettings item in list)
                {
                    yield return item;
                }
            }
        }

        public IEnumerable<IDMSTransactionFileSettings> GetInactiveTransactionSettings()
        {
            foreach (DMSProviderItem provider in Providers)
            {
                var list = provider.Settings.GetInactiveTransactionSettings();
                foreach (IDMSTransactionFileSettings item in list)
                {
                    yield return item;
                }
            }
        }

        public IEnumerable<IDMSInvoiceFileSettings> GetInactivePayablesSettings()
        {
            foreach (var provider in Providers)
            {
                var list = provider.Settings.GetInactivePayablesSettings();
                foreach (IDMSInvoiceFileSettings item in list)
                {
                    yield return item;
                }
            }
        }

        public IEnumerable<IDMSClientFileSettings> GetInactiveClientSettings()
        {
            foreach (DMSProviderItem provider in Providers)
            {
                var list = provider.Settings.GetInactiveClientSettings();
                foreach (IDMSClientFileSettings item in list)
                {
                    yield return item;
                }
            }
        }

        public IEnumerable<IDMSInvoiceFileSettings> GetInactiveReceivablesSettings()
        {
            foreach (DMSProviderItem provider in Providers)
            {
                var list = provider.Settings.GetInactiveReceivablesSettings();
                foreach (IDMSInvoiceFileSettings item in list)
                {
                    yield return item;
                }
            }
        }

        public IEnumerable<IDMSGeneralSettings> GetGeneralSettings()
        {
            foreach (DMSProviderItem provider in Providers)
            {
                var list = provider.Settings.GetGeneralSettings();
                foreach (IDMSGeneralSettings item in list)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Yields every profile of every provider, in provider order and then in profile order.
        /// </summary>
        public IEnumerable<DMSProfileSettings> GetProfiles()
        {
            foreach (DMSProviderItem provider in Providers)
            {
                foreach (DMSProfileSettings profile in provider.Settings.DMSProfilesSettings)
                {
                    yield return profile;
                }
            }
        }
        #endregion

        /// <summary>
        /// Searches in a fixed order: the active client, transaction, receivables and payables
        /// settings, then active reports, then the inactive transaction, payables, receivables,
        /// report and client lists. The first match wins, and null means no match. Each active
        /// getter re-scans Providers on every access and can throw if two providers hold that kind
        /// of settings.
        /// </summary>
        public IDMSFileSettings FindSettings(Guid ID)
        {
            if (ClientSettings != null)
            {
                if (ClientSettings.ID == ID)
                {
                    return ClientSettings;
                }
            }

            if (TransactionSettings != null)
            {
                if (TransactionSettings.ID == ID)
                {
                    return TransactionSettings;
                }
            }

            if (ReceivablesSettings != null)
            {
                if (ReceivablesSettings.ID == ID)
                {
                    return ReceivablesSettings;
                }
            }

            if (PayablesSettings != null)
            {
                if (PayablesSettings.ID == ID)
                {
                    return PayablesSettings;
                }
            }

            // SingleOrDefault throws if two report settings across all providers share this ID, so
            // IDs must be unique within each searched list.
            IDMSFileSettings result = GetReportSettings().SingleOrDefault(s => s.ID == ID);
            if (result != null)
            {
                return result;
            }

            result = GetInactiveTransactionSettings().SingleOrDefault(s => s.ID == ID);
            if (result != null)
            {
                return result;
            }

            result = GetInactivePayablesSettings().SingleOrDefault(s => s.ID == ID);
            if (result != null)
            {
                return result;
            }

            result = GetInactiveReceivablesSettings().SingleOrDefault(s => s.ID == ID);
            if (result != null)
            {
                return result;
            }

            result = GetInactiveReportSettings().SingleOrDefault(s => s.ID == ID);
            if (result != null)
            {
                return result;
            }

            result = GetInactiveClientSettings().SingleOrDefault(s => s.ID == ID);
            if (result != null)
            {
                return result;
            }

            return null;
        }

        public void DeleteSetting(IDMSFileSettings settings)
        {
            // GetProfile(IDMSFileSettings) goes by ProfileID and throws when no provider has that
            // profile, so the settings must belong to a registered profile.
            var profile = GetProfile(settings);
            profile.DeleteSettings(settings);
        }

        public IDMSFileSettings DeactivateSettings(IDMSFileSettings settings)
        {
            var profile = GetProfile(settings);
            profile.DeactivateSettings(settings);
            // Returns the same object it received, which lets ActivateSettings report what it
            // switched off.
            return settings;
        }

        public IDMSFileSettings ActivateSettings(IDMSFileSettings settings)
        {
            // Stays null when nothing of the same kind was active.
            IDMSFileSettings deactivated = null;
            // The target profile is looked up by the settings' ProfileID before any deactivation
            // runs.
            var profile = GetProfile(settings);

            if (settings is IDMSTransactionFileSettings && TransactionSettings != null)
            {
                deactivated = DeactivateSettings(TransactionSettings);
            }

            // Invoice settings are split by PersonRole: DebtorPerson replaces the active
            // receivables settings and CreditorPerson the active payables settings. Any other role
            // deactivates nothing.
            if (settings is IDMSInvoiceFileSettings && (settings as IDMSInvoiceFileSettings).PersonRole == TzPersonRole.DebtorPerson && ReceivablesSettings != null)
            {
                deactivated = DeactivateSettings(ReceivablesSettings);
            }

            if (settings is IDMSInvoiceFileSettings && (settings as IDMSInvoiceFileSettings).PersonRole == TzPersonRole.CreditorPerson && PayablesSettings != null)
            {
                deactivated = DeactivateSettings(PayablesSettings);
            }

            if (settings is IDMSClientFileSettings && ClientSettings != null)
            {
                deactivated = DeactivateSettings(ClientSettings);
            }

            // The previous holder was deactivated first, so at most one settings object of each
            // kind is active afterwards. If settings matched more than one kind, deactivated holds
            // only the last one switched off.
            profile.ActivateSettings(settings);
            return deactivated;
        }

        public bool HasAnyStorage
        {
            // Any active client, transaction, payables or receivables settings, or any report
            // settings, counts as storage; reports are checked last, and Any stops at the first
            // item.
            get => ClientSettings != null
                || TransactionSettings != null
                || PayablesSettings != null
                || ReceivablesSettings != null
                || GetReportSettings().Any();
        }
        #endregion

        /// <summary>
        /// A row counts as activated when it names a provider (dmsProvider not 0) or when any of
        /// four feature flags is set.
        /// </summary>
        public static bool IsDMSActivated(TzDataRow clientRow)
        {
            return clientRow[TzClientFilter.dmsProvider].IntValue != 0
                || clientRow[TzClientFrnFilter.useEInvoice].BooleanValue
                || clientRow[TzClientFrnFilter.useObbenixScan].BooleanValue
                || clientRow[TzClientFrnFilter.useDMS].BooleanValue
                || clientRow[TzClientFrnFilter.useObbenixArchive].BooleanValue;
        }

        /// <summary>
        /// Read-only looks only at the four flags and ignores dmsProvider, so a row with a non-zero
        /// dmsProvider and all flags false is both activated and read-only.
        /// </summary>
        public static bool IsDMSReadOnly(TzDataRow clientRow)
        {
            return !clientRow[TzClientFrnFilter.useDMS].BooleanValue
                && !clientRow[TzClientFrnFilter.useObbenixArchive].BooleanValue
                && !clientRow[TzClientFrnFilter.useObbenixScan].BooleanValue
                && !clientRow[TzClientFrnFilter.useEInvoice].BooleanValue;
        }
    }
    #endregion

    #region DMSProviderItem
    ///
    /// Base DMS provider
    ///
    public abstract class DMSProviderItem
    {
        #region Fields
        /// <summary>
        /// Backing field for Settings; it stays null until the getter or setter fills it.
        /// </summary>
        private DMSProviderSettings _settings;
        #endregion
        #region Methods
        /// <summary>
        /// Subclasses supply the name, the type and a new empty profile; OnSetCurrentSettings is
        /// optional and does nothing by default.
        /// </summary>
        protected abstract string OnGetName();
        protected abstract DMSType OnGetType();
        protected abstract DMSProfileSettings OnCreateProfileSettings();
        protected virtual void OnSetCurrentSettings(IDMSGeneralSettings settings) { }

        ///
        /// Adds profile to settings
        ///
        /// Generated profile
        public DMSProfileSettings AddProfile()
        {
            DMSProfileSettings profile = OnCreateProfileSettings();
            // The profile needs general settings before the name can be set, so
            // CreateGeneralSettings runs first.
            profile.GeneralSettings = profile.CreateGeneralSettings();
            // The suffix is the profile count plus one, taken before the Add. A provider named X
            // with two profiles gets Profile_X_3 when the localized text is the given default; the
            // number comes from the count, not from existing names, so after a deletion it can
            // repeat one.
            profile.GeneralSettings.Name = TzLocalization.CreateText(312034, "Profile_") + Name + "_" + (Settings.DMSProfilesSettings.Count + 1).ToString();
            Settings.DMSProfilesSettings.Add(profile);
            // The new profile becomes current right away, through the same path external callers
            // use.
            SetCurrentSettings(profile.GeneralSettings);
            return profile;
        }

        ///
        /// Sets current settings for provider
        ///
        /// File settings
        public void SetCurrentSettings(IDMSGeneralSettings settings)
        {
            // The provider's stored settings are updated first, and the subclass hook runs
            // afterwards with the same object.
            Settings.GetProfileSettings(settings);
            Settings.SetCurrentSettings(settings);
            OnSetCurrentSettings(settings);
        }
        #endregion

        #region Properties
        ///
        /// All settings
        ///
        public DMSProviderSettings Settings
        {
            get
            {
                // Lazy creation means callers never see a null Settings, and a newly created
                // object carries the provider's type.
                if (_settings == null)
                {
                    _settings = new DMSProviderSettings();
                    _settings.Type = Type;
                }
                return _settings;
            }
            set
            {
                // The provider's own Type overwrites whatever Type the assigned object carried, so
                // deserialized settings cannot disagree with the provider they belong to. A null
                // value is stored as is, and the next get replaces it with a new empty object.
                _settings = value;
                if (value != null)
                    _settings.Type = Type;
            }
        }

        ///
        /// Type of provider
        ///
        public DMSType Type
        {
            get
            {
                // Computed by the subclass on every read; nothing is cached.
                return OnGetType();
            }
        }

        ///
        /// Name of provider
        ///
        public string Name
        {
            get
            {
                return OnGetName();
            }
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Returns a new instance on each call. Only single type values have a case; None and
        /// combined flag values fall to default and give null, which both Activate overloads treat
        /// as an unknown type.
        /// </summary>
        public static DMSProviderItem GetByType(DMSType type)
        {
            switch (type)
            {
                case DMSType.Obbenix:
                    return new ObbenixDMSProviderItem();
                case DMSType.DocuWare:
                    return new DocuwareDMSProviderItem();
                case DMSType.SharePoint:
                    return new SharePointDMSProviderItem();
                case DMSType.Kendox:
                    return new KendoxDMSProviderItem();
                case DMSType.MFiles:
                    return new MFilesDMSProviderItem();
                case DMSType.ELO:
                    return new EloDMSProviderItem();
                case DMSType.Agorum:
                    return new AgorumDMSProviderItem();
                case DMSType.Therefore:
                    return new ThereforeDMSProviderItem();

                default: return null;
            }
        }
    }
    #endregion

    #region BaseDMSGeneralSettings
    public abstract class BaseDMSGeneralSettings : Settings, IDMSGeneralSettings
    {
        #region Methods
        protected abstract DMSType OnGetDMSType();
        protected abstract bool OnGetIsCorrect();
        protected abstract string[] OnIgnoreCompareProperties();
        protected abstract string OnGetInfoString();
        #endregion

        #region Constructor
        /// <summary>
        /// Every new instance gets a fresh random ID, and the public setter lets deserialization or
        /// a caller replace it afterwards.
        /// </summary>
        public BaseDMSGeneralSettings()
        {
            ID = Guid.NewGuid();
        }
        #endregion

        #region IDMSGeneralSettings
        public Guid ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The type comes from the subclass, not from stored data.
        /// </summary>
        public DMSType DMSSProviderType
        {
            get
            {
                return OnGetDMSType();
            }
        }

        public bool IsCorrect
        {
            get
            {
                return OnGetIsCorrect();
            }
        }

        /// <summary>
        /// Delegates to TzIxtaVikHelper.CompareProperties and passes the property names the
        /// subclass returns from OnIgnoreCompareProperties.
        /// </summary>
        public bool AreSame(IDMSGeneralSettings settings)
        {
            return TzIxtaVikHelper.CompareProperties(this, settings, OnIgnoreCompareProperties());
        }

        public string InfoString
        {
            get
            {
                return OnGetInfoString();
            }
        }
        #endregion
    }
    #endregion

    #region DMSManagerSettings
    /// <summary>
    /// Serialized root that ResetSettings reads and GetDMSManagerSettings writes, holding one
    /// DMSProviderSettings per active provider.
    /// </summary>
    public class DMSManagerSettings : Settings
    {
        #region Constructor
        public DMSManagerSettings()
        {
            // The list is created here so a default instance can be iterated without a null check.
            DMSProviderSettings = new SettingsList<DMSProviderSettings>();
        }
        #endregion

        #region Properties
        ///
        /// List of dms providers
        ///
        public SettingsList<DMSProviderSettings> DMSProviderSettings { get; set; }
        #endregion
    }
    #endregion
}
