/*
 * Gathers environment and exception data into upnmij collections for a report.
 * EnvironmentInformationPropertySaver.uavksd builds a body in a fixed order: exception type,
 * exception details, environment data, then library properties. It may encode that body, then
 * wraps it under a header and keeps the header as its result. EnvironmentInformationFetcher fills
 * one shared collection from the getters its flags enable, then hands it on as a single value. The
 * three rule classes only hold flags and lists with preset defaults.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Runs the Windows copy step and then the getters its rules enable, all writing into one
    /// collection that is built fresh on each uosohq call.
    /// </summary>
    internal sealed class EnvironmentInformationFetcher : upnmgc
    {
        /// <summary>
        /// When this is null, uosohq returns at once and adds nothing.
        /// </summary>
        private EnvironmentInformationFetchRules fetchRules;
        /// <summary>
        /// Refreshed on every uosohq call; the as-cast leaves it null when the lookup returns
        /// anything other than upnmfg, and FetchWindowsInformation then skips its step.
        /// </summary>
        private upnmfg windowsInformation;

        /// <summary>
        /// The collection goes to the base class; the rules are stored as given, and null is
        /// accepted.
        /// </summary>
        public EnvironmentInformationFetcher(upnmij environmentInformation, EnvironmentInformationFetchRules fetchRules) : base(environmentInformation)
        {
            this.fetchRules = fetchRules;
        }

        public override void uosohq()
        {
            if (fetchRules == null)
            {
                return;
            }
            // Every getter and the Windows step share this one local collection, so later getters
            // add to what earlier ones wrote.
            upnmij information = new upnmij();
            windowsInformation = upnmfk.syjbbm.oodgbr(typeof(upnmfg)) as upnmfg;
            // Runs before any getter, so Windows values are the first entries.
            FetchWindowsInformation(information);
            // Getters run in the order the flags are checked here; with default rules all six
            // flags are true, so six getters run.
            List<upnmgc> getters = new List<upnmgc>();
            if (fetchRules.EnvironmentVariables)
            {
                getters.Add(new upnmgi(information));
            }
            if (fetchRules.GoogleCloudEnvironment)
            {
                getters.Add(new upnmgk(information));
            }
            if (fetchRules.AzureEnvironment)
            {
                getters.Add(new upnmgl(information));
            }
            if (fetchRules.UnityEnvironment)
            {
                getters.Add(new upnmgd(information));
            }
            if (fetchRules.KubernetesEnvironment)
            {
                getters.Add(new upnmge(information));
            }
            if (fetchRules.OraclePaasEnvironment)
            {
                getters.Add(new upnmgj(information));
            }
            foreach (upnmgc getter in getters)
            {
                // Each getter is isolated: a failure is passed to ogpxyp and the loop moves on to
                // the next getter.
                try
                {
                    getter.uosohq();
                }
                catch (Exception ex)
                {
                    ogpxyp(ex);
                }
            }
            // Runs only after every getter has finished, so it sees the complete collection.
            ogpxyo(information);
            // The whole collection is added as one value under a single key, not merged entry by
            // entry.
            dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 59898), upnrho.qvqupb(941)), information);
        }

        /// <summary>
        /// Skips when its flag is off or the lookup found nothing. The five copies share one try
        /// block, so a failure on one skips the copies after it, and the error goes to ogpxyp.
        /// </summary>
        private void FetchWindowsInformation(upnmij information)
        {
            if (!fetchRules.WindowsEnvironment)
            {
                return;
            }
            if (windowsInformation == null)
            {
                return;
            }
            try
            {
                information.mlavxx(upnmti.vjwmtr(upnrhr.qvqupl("", 62996), upnrho.qvqupb(942)), windowsInformation.mfdbjg);
                information.mlavxx(upnmti.vjwmtr(upnrhr.qvqupl("", 62584), upnrho.qvqupb(943)), windowsInformation.mfdbji);
                information.mlavxx(upnmti.vjwmtr(upnrhr.qvqupl("", 60646), upnrho.qvqupb(944)), windowsInformation.mfdbjh);
                information.mlavxx(upnmti.vjwmtr(upnrhr.qvqupl("", 57966), upnrho.qvqupb(945)), windowsInformation.mfdbjv);
                information.mlavxx(upnmti.vjwmtr(upnrhr.qvqupl("", 61027), upnrho.qvqupb(946)), windowsInformation.mfdbju);
            }
            catch (Exception ex)
            {
                ogpxyp(ex);
            }
        }
    }
    /// <summary>
    /// Builds one report for a single exception: a body of collected data, optionally encoded,
    /// wrapped under a header that uavksd leaves in fetchResult.
    /// </summary>
    internal sealed class EnvironmentInformationPropertySaver : upnmhb
    {
        private upnmgr fetchSettings;
        /// <summary>
        /// Set only when the settings give a non-empty utxrqn; otherwise no encoding step runs.
        /// </summary>
        private upnmhe serializer;
        private Exception fetchException;
        private upnmij fetchResult;
        /// <summary>
        /// Cache of fetchResult's text; uavksd clears it because it replaces fetchResult.
        /// </summary>
        private string fetchText;
        public Exception FetchException
        {
            get
            {
                return fetchException;
            }
        }

        /// <summary>
        /// Computes the text once and reuses it until uavksd clears the cache.
        /// </summary>
        public override string ujjqeh
        {
            get
            {
                if (fetchText == null)
                {
                    fetchText = fetchResult.ToString();
                }
                return fetchText;
            }
        }

        internal upnmij FetchResult
        {
            get
            {
                return fetchResult;
            }
        }

        /// <summary>
        /// Both arguments are required and are checked before any field is set; the base receives a
        /// fixed key.
        /// </summary>
        public EnvironmentInformationPropertySaver(Exception fetchException, upnmgr fetchSettings) : base(upnmti.vjwmtr(upnrhr.qvqupl("", 63574), upnrho.qvqupb(947)))
        {
            if (fetchException == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 62299), upnrho.qvqupb(948)));
            }
            if (fetchSettings == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63490), upnrho.qvqupb(949)));
            }
            this.fetchException = fetchException;
            this.fetchSettings = fetchSettings;
            if (!string.IsNullOrEmpty(fetchSettings.utxrqn))
            {
                serializer = new upnmhg(fetchSettings.utxrqn);
            }
        }

        /// <summary>
        /// Each of the four fill steps catches its own errors, so one failing section leaves the
        /// others in place.
        /// </summary>
        public override void uavksd()
        {
            fetchResult = new upnmij();
            // The body takes jqalab from the settings; it is set to false below if the body gets
            // encoded.
            fetchResult.jqalab = fetchSettings.utxrqp;
            SaveExceptionType();
            SaveExceptionDetails();
            FetchEnvironment();
            FetchLibraryProperties();
            fetchText = null;
            // Wraps the body under a single key, so the header holds it as one entry.
            upnmih resultSaver = new upnmih(upnmti.vjwmtr(upnrhr.qvqupl("", 57816), upnrho.qvqupb(950)), fetchResult);
            // Built before the encoding step, so the header keeps the jqalab value from the
            // settings even when the body's jqalab is later set to false.
            upnmij header = CreateHeader();
            if (serializer != null)
            {
                upnmhc encoder = serializer.uduinh();
                // When an encoder exists, the wrapped value is replaced by the encoder's output
                // for the body's string form.
                if (encoder != null)
                {
                    fetchResult.jqalab = false;
                    resultSaver.ppqqoc = encoder.ickepo(resultSaver.ppqqoc.ToString());
                }
            }
            header.Add(resultSaver);
            // From here on, FetchResult and ujjqeh refer to the header, with the body as its last
            // entry.
            fetchResult = header;
        }

        /// <summary>
        /// Adds four entries. The timestamp falls back to DateTime.UtcNow when qxclma is null. The
        /// last entry mirrors the constructor's test, so utxrqn "abc" gives true and null or ""
        /// gives false.
        /// </summary>
        private upnmij CreateHeader()
        {
            upnmij header = new upnmij()
            {
                jqalab = fetchSettings.utxrqp
            };
            header.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 60333), upnrho.qvqupb(951)), upnmti.vjwmtr(upnrhr.qvqupl("", 59517), upnrho.qvqupb(952)));
            header.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 61368), upnrho.qvqupb(953)), upnmhb.fhpydm);
            DateTime? created = qxclma;
            header.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 63555), upnrho.qvqupb(954)), created ?? DateTime.UtcNow);
            header.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 60755), upnrho.qvqupb(955)), !string.IsNullOrEmpty(fetchSettings.utxrqn));
            return header;
        }

        /// <summary>
        /// Any failure is ignored, and the entry is simply left out.
        /// </summary>
        private void SaveExceptionType()
        {
            try
            {
                FetchResult.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 57401), upnrho.qvqupb(689)), qxclly);
            }
            catch
            {
            }
        }

        private void SaveExceptionDetails()
        {
            Exception exception = FetchException;
            if (exception == null)
            {
                return;
            }
            try
            {
                // The two true arguments are passed straight to upnmio.cjyfto.
                upnmij details = upnmio.cjyfto(exception, true, true);
                FetchResult.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 61984), upnrho.qvqupb(956)), details);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses utxrql as the fetch rules; if it is null, the fetcher adds nothing.
        /// </summary>
        private void FetchEnvironment()
        {
            try
            {
                new EnvironmentInformationFetcher(FetchResult, fetchSettings.utxrql).uosohq();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern as FetchEnvironment, with utxrqk as the rules passed to upnmgf.
        /// </summary>
        private void FetchLibraryProperties()
        {
            try
            {
                new upnmgf(FetchResult, fetchSettings.utxrqk).uosohq();
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Plain holder of flags and lists; every list starts empty, not null.
    /// </summary>
    internal sealed class LibPropertyRules
    {
        private bool cache;
        private bool environment;
        private bool environmentVariables;
        private List<string> fallbackEnvironmentVariables;
        private bool fallbackExceptionSerializer;
        private bool forceGettingFromAnywhere;
        private bool googleCloudEnvironment;
        private List<string> optionTags;
        private bool unityEnvironment;
        private List<string> versionTags;
        public bool Cache
        {
            get
            {
                return cache;
            }
            set
            {
                cache = value;
            }
        }

        public bool Environment
        {
            get
            {
                return environment;
            }
            set
            {
                environment = value;
            }
        }

        public bool EnvironmentVariables
        {
            get
            {
                return environmentVariables;
            }
            set
            {
                environmentVariables = value;
            }
        }

        public List<string> FallbackEnvironmentVariables
        {
            get
            {
                return fallbackEnvironmentVariables;
            }
            set
            {
                fallbackEnvironmentVariables = value;
            }
        }

        public bool FallbackExceptionSerializer
        {
            get
            {
                return fallbackExceptionSerializer;
            }
            set
            {
                fallbackExceptionSerializer = value;
            }
        }

        public bool ForceGettingFromAnywhere
        {
            get
            {
                return forceGettingFromAnywhere;
            }
            set
            {
                forceGettingFromAnywhere = value;
            }
        }

        public bool GoogleCloudEnvironment
        {
            get
            {
                return googleCloudEnvironment;
            }
            set
            {
                googleCloudEnvironment = value;
            }
        }

        public List<string> OptionTags
        {
            get
            {
                return optionTags;
            }
            set
            {
                optionTags = value;
            }
        }

        public bool UnityEnvironment
        {
            get
            {
                return unityEnvironment;
            }
            set
            {
                unityEnvironment = value;
            }
        }

        public List<string> VersionTags
        {
            get
            {
                return versionTags;
            }
            set
            {
                versionTags = value;
            }
        }

        /// <summary>
        /// Only Cache, FallbackExceptionSerializer and Environment default to true; the other flags
        /// start false.
        /// </summary>
        public LibPropertyRules()
        {
            Cache = true;
            FallbackExceptionSerializer = true;
            FallbackEnvironmentVariables = new List<string>();
            Environment = true;
            EnvironmentVariables = false;
            OptionTags = new List<string>();
            UnityEnvironment = false;
            ForceGettingFromAnywhere = false;
            VersionTags = new List<string>();
            GoogleCloudEnvironment = false;
        }
    }
    /// <summary>
    /// Every flag defaults to true, so a default instance runs the Windows copy step and all six
    /// getters.
    /// </summary>
    internal sealed class EnvironmentInformationFetchRules
    {
        private bool windowsEnvironment;
        private bool googleCloudEnvironment;
        private bool azureEnvironment;
        private bool unityEnvironment;
        private bool environmentVariables;
        private bool kubernetesEnvironment;
        private bool oraclePaasEnvironment;
        public bool WindowsEnvironment
        {
            get
            {
                return windowsEnvironment;
            }
            set
            {
                windowsEnvironment = value;
            }
        }

        public bool GoogleCloudEnvironment
        {
            get
            {
                return googleCloudEnvironment;
            }
            set
            {
                googleCloudEnvironment = value;
            }
        }

        public bool AzureEnvironment
        {
            get
            {
                return azureEnvironment;
            }
            set
            {
                azureEnvironment = value;
            }
        }

        public bool UnityEnvironment
        {
            get
            {
                return unityEnvironment;
            }
            set
            {
                unityEnvironment = value;
            }
        }

        public bool EnvironmentVariables
        {
            get
            {
                return environmentVariables;
            }
            set
            {
                environmentVariables = value;
            }
        }

        public bool KubernetesEnvironment
        {
            get
            {
                return kubernetesEnvironment;
            }
            set
            {
                kubernetesEnvironment = value;
            }
        }

        public bool OraclePaasEnvironment
        {
            get
            {
                return oraclePaasEnvironment;
            }
            set
            {
                oraclePaasEnvironment = value;
            }
        }

        public EnvironmentInformationFetchRules()
        {
            WindowsEnvironment = true;
            OraclePaasEnvironment = true;
            UnityEnvironment = true;
            EnvironmentVariables = true;
            AzureEnvironment = true;
            GoogleCloudEnvironment = true;
            KubernetesEnvironment = true;
        }
    }
    /// <summary>
    /// Both flags default to true in the constructor.
    /// </summary>
    internal sealed class EnvironmentInformationFetcherSetup
    {
        private bool useMetadata;
        private bool useComputerVersion;
        public bool UseMetadata
        {
            get
            {
                return useMetadata;
            }
            set
            {
                useMetadata = value;
            }
        }

        public bool UseComputerVersion
        {
            get
            {
                return useComputerVersion;
            }
            set
            {
                useComputerVersion = value;
            }
        }

        public EnvironmentInformationFetcherSetup()
        {
            UseMetadata = true;
            UseComputerVersion = true;
        }
    }
}
