/*
 * Dialog that checks for a newer setup, downloads it and starts it after checking its digital
 * signature. Constructors pick the file providers: FTP, the application server, or the server with
 * FTP as an alternative, plus optionally a second FTP provider for the other bitness. InitForm
 * then wraps each provider in an UpdateManager. When the form is shown, Work runs on the UI thread
 * as a step machine through checkforupdates, downloadSetup, runSetup and completed, with network
 * calls on the thread pool while the UI thread pumps messages. OnClosing blocks closing until step
 * is completed and turns a confirmed close into a cancellation that Work picks up.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using PelvaTor;
using PelriDor;

namespace IxtaVik
{
    public partial class UpdateWindow : TzForm
    {
        /// <summary>
        /// When true, a second provider and manager fetch the setup for the other bitness as well.
        /// </summary>
        private bool _downloadBothVersions = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RunClient { get; set; } = true;

        /// <summary>
        /// Validates and launches the downloaded setup for the given bitness. The file must exist,
        /// carry a signing certificate, pass the WinVerifyTrust hash check, and either build a
        /// trusted chain or be accepted in the certificate dialog; its DNS name must also match the
        /// fixed publisher name. Each failure is logged and thrown, so the process start at the end
        /// is reached only when every check passes.
        /// </summary>
        public static void StartSetup(bool isx64Mode, bool noArgs = false, bool runClient = false)
        {
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"StartSetup {(isx64Mode ? "x64" : "x86")}");

            string setupFilePath = TzTypesSettings.GetSetupPath(isx64Mode);
            if (!File.Exists(setupFilePath))
            {
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"File '{setupFilePath}' not found");
                throw new Exception("File not found");
            }

            // The version resource details are logged for diagnosis only; they do not affect the
            // checks.
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(setupFilePath);
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"File name : {versionInfo.FileName}");
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Original file name : {versionInfo.OriginalFilename}");
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Product name : {versionInfo.ProductName}");
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Product version : {versionInfo.ProductVersion}");
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Company name : {versionInfo.CompanyName}");
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"File description : {versionInfo.FileDescription}");
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Legal copyright : {versionInfo.LegalCopyright}");

            X509Certificate2 cert;
            try
            {
                // CreateFromSignedFile throws when the file has no signature, which is reported as
                // a missing signature.
                cert = new X509Certificate2(X509Certificate2.CreateFromSignedFile(setupFilePath));
            }
            catch (Exception ex)
            {
                string msg = "Invalid setup file. Digital signature not found";
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", msg);
                TzTypesSettings.LogException($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", ex);
                throw new Exception(msg, ex);
            }

            // The signed hash must match the file content.
            if (!IsFileHashValid(setupFilePath))
            {
                string msg = "Invalid setup file. Invalid digital signature";
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", msg);
                throw new Exception(msg);
            }

            // Revocation is checked online for every certificate except the root, waiting at most
            // one minute for revocation data.
            X509Chain ch = new X509Chain();
            ch.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
            ch.ChainPolicy.RevocationMode = X509RevocationMode.Online;
            ch.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
            ch.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
            if (ch.Build(cert))
            {
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Publisher Information : {cert.SubjectName.Name}");
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Valid From: {cert.GetEffectiveDateString()}");
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Valid To: {cert.GetExpirationDateString()}");
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Issued By: {cert.Issuer}");
            }
            else
            {
                Console.WriteLine("Chain errors exists");
                string msg = "Invalid setup file. Digital signature chain errors";
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", msg);
                foreach (X509ChainStatus s in ch.ChainStatus)
                {
                    Console.WriteLine(s.StatusInformation);
                    TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", s.StatusInformation);
                }

                // A failed chain is not final: the certificate management dialog may still accept
                // the certificate for the expected publisher, and only a refusal throws.
                using (TzFormCertificateManagement form = new TzFormCertificateManagement())
                {
                    form.WithGUI = true;
                    if (!form.ValidateCertificate(Form.ActiveForm, "Obbenix Solutions AG", cert, ch))
                    {
                        throw new Exception(msg);
                    }
                }
            }

            // Runs even after a successful chain build, so a valid certificate with another name
            // is still refused.
            if (!cert.GetNameInfo(X509NameType.DnsName, false).EqualNoCase("Obbenix Solutions AG"))
            {
                string msg = "Invalid setup file. Invalid digital signature";
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", msg);
                throw new Exception(msg);
            }

            // noArgs overrides runClient, so the arguments are built as if the client should not
            // be started afterwards.
            if (noArgs)
            {
                runClient = false;
            }

            string args = TzTypesSettings.SetupFilePathArgs(runClient);
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.{nameof(StartSetup)}", $"Run: '{setupFilePath}' {args}");
            IxtaVik.Shared.Helpers.ProcessHelper.Start(setupFilePath, args);
        }

        /// <summary>
        /// Windows trust check; IsFileHashValid treats a return of 0 as success.
        /// </summary>
        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, WinTrustData pWVTData);

        [StructLayout(LayoutKind.Sequential)]
        private struct WinTrustFileInfo
        {
            public uint cbStruct;
            public IntPtr pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        /// <summary>
        /// Declared as a class so it is marshaled by reference as the pointer WinVerifyTrust
        /// expects; field order must match the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class WinTrustData
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
            public IntPtr pSignatureSettings;
        }

        /// <summary>
        /// Copies the path to unmanaged Unicode memory and writes a WinTrustFileInfo into an
        /// unmanaged block referenced by WinTrustData. It then calls WinVerifyTrust without a
        /// window and returns true only for a result of 0. Both unmanaged blocks are freed in
        /// finally, including when marshaling throws.
        /// </summary>
        private static bool IsFileHashValid(string filePath)
        {
            IntPtr path = Marshal.StringToHGlobalUni(filePath);
            IntPtr fileInfo = IntPtr.Zero;
            try
            {
                WinTrustFileInfo info = new WinTrustFileInfo { cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo)), pcwszFilePath = path };
                fileInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustFileInfo)));
                Marshal.StructureToPtr(info, fileInfo, false);
                // No UI, file choice, hash check only; the chain is checked separately.
                WinTrustData data = new WinTrustData { cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustData)), dwUIChoice = 2, dwUnionChoice = 1, pFile = fileInfo, dwProvFlags = 0x200 };
                return WinVerifyTrust(IntPtr.Zero, new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE"), data) == 0;
            }
            finally
            {
                // fileInfo stays zero if AllocHGlobal threw, so only an allocated block is freed.
                if (fileInfo != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(fileInfo);
                }
                Marshal.FreeHGlobal(path);
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so constructors that take no
        /// isx64Mode keep the bitness of the current process.
        /// </summary>
        private bool _isx64Mode = Environment.Is64BitProcess;
        /// <summary>
        /// Version of the running program, the baseline that an offered update must exceed.
        /// </summary>
        private readonly Version _currentVersion = new Version(TzUtils.GetFileVersion());
        private CancellationTokenSource cancelSource = new CancellationTokenSource();
        /// <summary>
        /// Credentials for the FTP providers come from TzTypesSettings.Transform; _address is the
        /// host used by every FTP provider built here.
        /// </summary>
        private string _user = TzTypesSettings.Transform("FTP_USER_PLACEHOLDER");
        private string _var = TzTypesSettings.Transform("FTP_PASSWORD_PLACEHOLDER");
        private string _address = "ftp.obbenix.example";

        public UpdateWindow(bool downloadBothVersion) : this(Environment.Is64BitProcess, null, downloadBothVersion)
        {
        }

        public UpdateWindow() : this(Environment.Is64BitProcess, null, false)
        {
        }

        /// <summary>
        /// With downloadBothVersions, the second provider targets the root folder of the opposite
        /// bitness, so both setups can be saved.
        /// </summary>
        public UpdateWindow(bool isx64Mode, Version preferedVersion, bool downloadBothVersions)
            : base(false)
        {
            _isx64Mode = isx64Mode;
            _preferedVersion = preferedVersion;
            _downloadBothVersions = downloadBothVersions;
            _fileProvider = new FtpFileProvider(_user, _var, _address, GetRootFolder(_isx64Mode));
            if (_downloadBothVersions)
            {
                _fileProviderSecond = new FtpFileProvider(_user, _var, _address, GetRootFolder(!_isx64Mode));
            }
            InitForm();
        }

        public UpdateWindow(string login, string password, string server, string dir)
            : base(false)
        {
            _fileProvider = new FtpFileProvider(login, password, server, dir);
            InitForm();
        }

        /// <summary>
        /// The server provider logs in with an empty password and this window as dialog owner; an
        /// FTP provider for the same bitness serves as the alternative source during download.
        /// </summary>
        public UpdateWindow(string server, string login, string passKey, string certThumbprint, bool useSSL, Version preferedVersion)
            : base(false)
        {
            _preferedVersion = preferedVersion;
            _fileProvider = new ObbenixServerFileProvider(this, server, login, string.Empty, passKey, certThumbprint, useSSL, _isx64Mode);
            _alternativeFileProvider = new FtpFileProvider(_user, _var, _address, GetRootFolder(_isx64Mode));
            InitForm();
        }

        /// <summary>
        /// Reuses a caller's manager, so the server provider's Connect and Disconnect leave that
        /// session untouched.
        /// </summary>
        public UpdateWindow(TzBaseClientManager manager, Version preferedVersion)
            : base(false)
        {
            _preferedVersion = preferedVersion;
            _fileProvider = new ObbenixServerFileProvider(this, manager, _isx64Mode);
            _alternativeFileProvider = new FtpFileProvider(_user, _var, _address, GetRootFolder(_isx64Mode));
            InitForm();
        }

        public UpdateWindow(string server, string login, string password, string passKey, string certThumbprint, bool useSSL)
            : base(false)
        {
            _fileProvider = new ObbenixServerFileProvider(this, server, login, password, passKey, certThumbprint, useSSL, _isx64Mode);
            InitForm();
        }

        /// <summary>
        /// Each provider assigned by the constructor gets its own UpdateManager. The providers must
        /// be set before this runs, and the managers stay null for providers that were not created.
        /// </summary>
        protected override void InitForm()
        {
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}.Init", "");
            base.InitForm();

            InitializeComponent();

            _updateManager = new UpdateManager(_fileProvider);
            if (_downloadBothVersions)
            {
                _updateManagerSecond = new UpdateManager(_fileProviderSecond);
            }
            if (_alternativeFileProvider != null)
            {
                _alternativeUpdateManager = new UpdateManager(_alternativeFileProvider);
            }
        }

        private IFileProvider _fileProvider;
        private IFileProvider _alternativeFileProvider;
        private IFileProvider _fileProviderSecond;
        private UpdateManager _updateManager;
        private UpdateManager _updateManagerSecond;
        private UpdateManager _alternativeUpdateManager;
        private Version _preferedVersion;

        /// <summary>
        /// Joins the non-blank parts with forward slashes; blank parts are skipped and the first
        /// non-blank part is taken as is. For example, ("Beta", "x64") gives "Beta/x64", ("",
        /// "x64") gives "x64", and all blank parts give an empty string.
        /// </summary>
        private static string Combine(params string[] paths)
        {
            string result = string.Empty;
            foreach (var path in paths)
            {
                if (!string.IsNullOrWhiteSpace(path))
                {
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        result = path;
                    }
                    else
                    {
                        result = Path.Combine(result, path).Replace("\\", "/");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Debug mode adds "Beta" and 64-bit adds "x64". A 64-bit debug build therefore uses
        /// "Beta/x64", while a 32-bit release build uses the server root itself.
        /// </summary>
        private static string GetRootFolder(bool isx64Mode)
        {
            return Combine(TzTypesSettings.isDebugMode ? "Beta" : string.Empty, isx64Mode ? "x64" : string.Empty);
        }

        /// <summary>
        /// When true, Work asks before downloading a newer version and ends with Cancel if the user
        /// declines.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WithQuestion { get; set; }

        public override bool IsConfigActive
        {
            get { return false; }
        }

#region async
        /// <summary>
        /// Version to download; when set before the form is shown, the lookup in checkforupdates is
        /// skipped.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Version UpdateVersion { get; set; }

        /// <summary>
        /// Work runs synchronously from here and closes the form when it ends, so showing the form
        /// performs the whole update.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Text = TzLocalization.CreateText(275900, "Check for updates");
            pb_Progress.Style = ProgressBarStyle.Marquee;
            Activate();
            Work();
        }

        /// <summary>
        /// Closing is refused until step is completed, which Work sets before each of its own Close
        /// calls. A confirmed cancel aborts running queries on the main and alternative managers
        /// and signals cancelSource, which Work checks after the current step.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(OnClosing), step.ToString());
            if (step != UpdateStep.completed)
            {
                e.Cancel = true;
                if (MessageBox.Show(this, TzLocalization.CreateToolTipText(275907, "Do you want cancel update?"), TzLocalization.CreateText(275907, "Cancel Update"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lbl_Text.Text = TzLocalization.CreateText(275908, "Canceling...");
                    if (_updateManager != null)
                    {
                        _updateManager.Cancel();
                    }
                    if (_alternativeUpdateManager != null)
                    {
                        _alternativeUpdateManager.Cancel();
                    }
                    cancelSource.Cancel();
                }
            }
            base.OnClosing(e);
        }

#region init data
        /// <summary>
        /// Asks the main manager for the newest version and returns it only when it is newer than
        /// the running one. Otherwise it returns null with msg holding the reason, including the
        /// text of any exception, which is caught here.
        /// </summary>
        public Version CheckUpdates(out string msg)
        {
            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(CheckUpdates), "");
            try
            {
                var lastVersion = _updateManager.GetLastVersion();

                if (lastVersion == null || lastVersion <= _currentVersion)
                {
                    TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(CheckUpdates), "You have latest version of Obbenix");
                    msg = TzLocalization.CreateText(275903, "You have latest version of Obbenix");
                    return (null);
                }

                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(CheckUpdates), lastVersion.ToString());
                msg = string.Empty;
                return (lastVersion);
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(CheckUpdates), "Exception: " + ex.Message);
                msg = TzLocalization.CreateText(275906, "Exception: {0}", ex.Message);
                return (null);
            }
        }
#endregion

#region async methods
        /// <summary>
        /// Progress callback passed to SaveVersion: a positive percent shows the file name and
        /// value on a block bar, while zero or below switches to the marquee style.
        /// </summary>
        private void Handler(string fileName, int copyPercent)
        {
            if (copyPercent > 0)
            {
                lbl_Text.Text = $"{fileName} - {copyPercent}%";
                pb_Progress.Value = copyPercent;
                pb_Progress.Style = ProgressBarStyle.Blocks;
            }
            else
            {
                pb_Progress.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Each pass runs the current step, then either advances step, sets repeat to false and
        /// continues, or finishes. When it finishes, an empty msg gives DialogResult OK, otherwise
        /// the message is shown with Cancel, and the form closes. Because continue in a do-while
        /// jumps to the condition, repeat false means loop again; cancellation is checked after
        /// every step.
        /// </summary>
        private void Work()
        {
            var repeat = true;
            string msg = null;
            do
            {
                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), $"Run: {step}");
                repeat = true;
                try
                {
                    switch (step)
                    {
                        case UpdateStep.checkforupdates:
                            if (UpdateVersion == null)
                            {
                                // The lookup runs on the thread pool while the UI thread waits in
                                // 100 ms slices and pumps messages, so the window stays responsive
                                // and can receive a close request.
                                var syn = new ManualResetEvent(false);
                                ThreadPool.QueueUserWorkItem((x) =>
                                {
                                    try
                                    {
                                        // A preferred version is looked up by exact match only
                                        // when it targets the other bitness; otherwise the newest
                                        // version is taken. Exceptions are only logged and leave
                                        // UpdateVersion null.
                                        if (_preferedVersion == null || _isx64Mode == Environment.Is64BitProcess)
                                        {
                                            UpdateVersion = _updateManager.GetLastVersion();
                                        }
                                        else
                                        {
                                            UpdateVersion = _updateManager.GetSpecificVersion(_preferedVersion);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        TzTypesSettings.LogException($"{nameof(UpdateWindow)}.{nameof(Work)}.ThreadPool.checkforupdates", e);
                                    }
                                    finally
                                    {
                                        (x as ManualResetEvent).Set();
                                    }
                                }, syn);

                                while (!syn.WaitOne(100, false))
                                {
                                    Application.DoEvents();
                                }
                            }

                            // With the same bitness and nothing found on the server, the preferred
                            // version is used instead, and it must still be newer than the current
                            // one below.
                            if (UpdateVersion == null && _preferedVersion != null && _isx64Mode == Environment.Is64BitProcess)
                            {
                                UpdateVersion = _preferedVersion;
                            }
                            break;
                        case UpdateStep.downloadSetup:
                        {
                            pb_Progress.Style = ProgressBarStyle.Blocks;
                            pb_Progress.Value = 0;
                            var syn = new ManualResetEvent(false);
                            ThreadPool.QueueUserWorkItem((x) =>
                            {
                                try
                                {
                                    // The alternative source is tried first and used alone when it
                                    // has the version; its errors are logged and the main manager
                                    // is used instead. The return still runs finally, releasing
                                    // the waiting UI thread.
                                    if(_alternativeUpdateManager != null)
                                    {
                                        try
                                        {
                                            var ver2 = _alternativeUpdateManager.GetSpecificVersion(UpdateVersion);
                                            if (ver2 != null)
                                            {
                                                _alternativeUpdateManager.SaveVersion(UpdateVersion, TzTypesSettings.GetSetupPath(_isx64Mode), this, Handler);
                                                return;
                                            }
                                        }
                                        catch (Exception e1)
                                        {
                                            TzTypesSettings.LogException($"{nameof(UpdateWindow)}.{nameof(Work)}.ThreadPool.downloadSetup.A", e1);
                                        }
                                    }

                                    // Errors from here are only logged, so Work still advances to
                                    // runSetup, where StartSetup checks the file before running
                                    // it.
                                    _updateManager.SaveVersion(UpdateVersion, TzTypesSettings.GetSetupPath(_isx64Mode), this, Handler);

                                    if (_downloadBothVersions)
                                    {
                                        _updateManagerSecond.SaveVersion(UpdateVersion, TzTypesSettings.GetSetupPath(!_isx64Mode), this, Handler);
                                    }
                                }
                                catch (Exception e)
                                {
                                    TzTypesSettings.LogException($"{nameof(UpdateWindow)}.{nameof(Work)}.ThreadPool.downloadSetup", e);
                                }
                                finally
                                {
                                    (x as ManualResetEvent).Set();
                                }
                            }, syn);

                            while (!syn.WaitOne(100, false))
                            {
                                Application.DoEvents();
                            }
                            // Back to marquee once the download thread has finished.
                            pb_Progress.Style = ProgressBarStyle.Marquee;
                                break;
                        }
                        case UpdateStep.runSetup:
                            // RunClient is passed on to build the setup arguments for the selected
                            // bitness.
                            StartSetup(_isx64Mode, false, RunClient);
                            break;
                    }

                    msg = null;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                }

                // Checked after each step, so a confirmed cancel ends the dialog with Cancel once
                // the running step returns.
                if (cancelSource.IsCancellationRequested)
                {
                    DialogResult = DialogResult.Cancel;
                    step = UpdateStep.completed;
                    Close();
                    return;
                }

                if (string.IsNullOrEmpty(msg))
                {
                    switch (step)
                    {
                        case UpdateStep.checkforupdates:
                            // A preferred version found for the other bitness goes straight to
                            // download, without the question and without comparing it with the
                            // running version.
                            if (UpdateVersion != null && UpdateVersion == _preferedVersion && _isx64Mode != Environment.Is64BitProcess)
                            {
                                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), "Update is downloading...");
                                lbl_Text.Text = TzLocalization.CreateText(275901, "Update is downloading...");
                                step = UpdateStep.downloadSetup;
                                repeat = false;
                                continue;
                            }
                            // Example: running 12.0.5 with server version 12.0.5 gives the
                            // latest-version message, while 12.1 goes on to download, asking first
                            // only when WithQuestion is set.
                            if (UpdateVersion == null)
                            {
                                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), "There is no update on the server");
                                msg = TzLocalization.CreateText(501595, "There is no update on the server");
                            }
                            else if (UpdateVersion <= _currentVersion)
                            {
                                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), "You have latest version of Obbenix");
                                msg = TzLocalization.CreateText(275903, "You have latest version of Obbenix");
                            }
                            else
                            {
                                TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), $"There is a new version avaliable on the server: {UpdateVersion}. Do you want to download it?");
                                if (WithQuestion && MessageBox.Show(this, string.Format(TzLocalization.CreateText(275902, "There is a new version avaliable on the server: {0}{x} Do you want to download it?"), UpdateVersion.ToString()), TzLocalization.CreateText(252011, "Obbenix Update"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                                {
                                    TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), "Cancel");
                                    DialogResult = DialogResult.Cancel;
                                    step = UpdateStep.completed;
                                    Close();
                                    return;
                                }
                                else
                                {
                                    TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), "Update is downloading...");
                                    lbl_Text.Text = TzLocalization.CreateText(275901, "Update is downloading...");
                                    step = UpdateStep.downloadSetup;
                                    repeat = false;
                                    continue;
                                }
                            }
                            break;
                        case UpdateStep.downloadSetup:
                            TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), "Update is starting...");
                            lbl_Text.Text = TzLocalization.CreateText(275909, "Update is starting...");
                            step = UpdateStep.runSetup;
                            repeat = false;
                            continue;
                    }
                }

                // Reached on errors and when no update applies; a message also sets Cancel and
                // fills the bar before it is shown.
                if (string.IsNullOrEmpty(msg))
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    TzTypesSettings.LogMessage($"{nameof(UpdateWindow)}." + nameof(Work), msg);
                    DialogResult = DialogResult.Cancel;
                    pb_Progress.Style = ProgressBarStyle.Blocks;
                    pb_Progress.Value = pb_Progress.Maximum;
                    InvisibleForm.ShowMessage(this, msg, TzLocalization.CreateText(252011, "Obbenix Update"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                step = UpdateStep.completed;
                Close();
                return;
            } while (!repeat);
        }
#endregion
        /// <summary>
        /// Builds a fixed-size dialog of 480 by 96 pixels, with the progress bar docked at the top
        /// and a status label below it.
        /// </summary>
        private void InitializeComponent()
        {
            pb_Progress = new System.Windows.Forms.ProgressBar();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            lbl_Text = new System.Windows.Forms.ToolStripStatusLabel();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // pb_Progress
            // 
            pb_Progress.Dock = DockStyle.Top;
            pb_Progress.Location = new System.Drawing.Point(4, 4);
            pb_Progress.Name = "pb_Progress";
            pb_Progress.Size = new System.Drawing.Size(456, 23);
            pb_Progress.TabIndex = 1;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            lbl_Text});
            statusStrip1.Location = new System.Drawing.Point(4, 31);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(456, 22);
            statusStrip1.TabIndex = 2;
            statusStrip1.Text = "statusStrip1";
            // 
            // lbl_Text
            // 
            lbl_Text.BackColor = System.Drawing.Color.Transparent;
            lbl_Text.Name = "lbl_Text";
            lbl_Text.Size = new System.Drawing.Size(0, 17);
            // 
            // UpdateWindow
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(464, 57);
            Controls.Add(statusStrip1);
            Controls.Add(pb_Progress);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximumSize = new Size(480, 96);
            MinimumSize = new Size(480, 96);
            Name = "UpdateWindow";
            Padding = new System.Windows.Forms.Padding(4);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Update Obbenix";
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
#endregion
    }
}
