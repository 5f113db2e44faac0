using NTwain;
using NTwain.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace Fusion.Inscribe.Scanning.NTwainWrapper {

    /// <summary>
    /// Wraps one TwainSession and routes every TWAIN call through a single thread: a supplied or
    /// owned STA thread, else the WPF dispatcher, else the calling thread.
    /// </summary>
    public class TwainController : IDisposable {

        #region Properties

        public TWIdentity TwainAppId { get; private set; }

        public TwainSession TwainSession { get; private set; }

        private List<Image> scannedImages { get; set; }

        public event EventHandler<string> OnScanComplete;

        private List<Stream> scannedStreams { get; set; }

        #endregion Properties

        #region Constructors

        private bool _disposed;
        private readonly TwainStaThread _staThread;
        private readonly bool _ownsThread;

        public TwainController() : this(null) {}

        /// <summary>
        /// A supplied thread is used but not owned. A thread is created and owned only when the
        /// caller has neither a SynchronizationContext nor a WPF dispatcher. Otherwise _staThread
        /// stays null and calls go through the dispatcher fallbacks.
        /// </summary>
        public TwainController(TwainStaThread staThread) {
            if (staThread != null) {
                _staThread = staThread;
                _ownsThread = false;
            }
            else if (SynchronizationContext.Current == null && Application.Current?.Dispatcher == null) {
                // No STA context available - create dedicated thread for TWAIN
                _staThread = new TwainStaThread();
                _staThread.Start();
                _ownsThread = true;
                TwainService.LogDebug("Created dedicated STA thread for TWAIN operations");
            }

            // Initialize TWAIN on the appropriate thread
            if (_staThread != null) {
                // The session must be created on the thread that later receives the dispatched
                // calls, because the context it captures is taken from whichever thread runs
                // InitializeTwainSession.
                _staThread.Invoke(() => InitializeTwainSession());
            }
            else {
                InitializeTwainSession();
            }
        }

        private void InitializeTwainSession() {
            // Requires a managed entry assembly, because its version is reported as the
            // application version.
            var assembly = Assembly.GetEntryAssembly();
            TwainAppId = TWIdentity.Create(
                DataGroups.Image,
                assembly.GetName().Version,
                "Elvotor Computing Ltd",
                "Fusion",
                "Scanning app",
                string.Empty);

            // Set before the session is constructed and opened so that it applies to this session.
            PlatformInfo.Current.PreferNewDSM = true;
            TwainSession = new TwainSession(TwainAppId);

            // Handlers are attached before Open so the state changes made during Open are already
            // logged.
            TwainSession.TransferReady += ADF_TransferReady;
            TwainSession.DataTransferred += ADF_DataTransferred;
            TwainSession.StateChanged += ADF_StateChanged;

            // Captures whatever context is current on the initializing thread, which may be null.
            // It is set before Open so the session uses it from the first call.
            TwainSession.SynchronizationContext = SynchronizationContext.Current;
            TwainService.LogDebug($"Opening TWAIN session on thread {Thread.CurrentThread.ManagedThreadId}");
            TwainSession.Open();
        }

        /// <summary>
        /// Dispatch action to STA thread (or UI thread as fallback)
        /// </summary>
        private Task DispatchToSta(Action action) {
            // Precedence is the STA thread, then the WPF dispatcher, then inline. Inline calls run
            // synchronously, so any exception is thrown to the caller instead of being stored in
            // the returned task.
            if (_staThread != null) {
                return _staThread.InvokeAsync(action);
            }
            if (Application.Current?.Dispatcher != null) {
                return Application.Current.Dispatcher.InvokeAsync(action).Task;
            }
            action();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Dispatch function to STA thread (or UI thread as fallback)
        /// </summary>
        private Task<T> DispatchToSta<T>(Func<T> func) {
            if (_staThread != null) {
                return _staThread.InvokeAsync(func);
            }
            if (Application.Current?.Dispatcher != null) {
                return Application.Current.Dispatcher.InvokeAsync(func).Task;
            }
            return Task.FromResult(func());
        }

        /// <summary>
        /// Wrapper method to get devices list - executes on STA thread
        /// </summary>
        /// <returns>Task containing a list of device names</returns>
        public Task<List<string>> GetDeviceList() {
            if (_staThread != null) {
                return _staThread.InvokeAsync(GetDeviceListInternal);
            }
            if (Application.Current?.Dispatcher != null) {
                return Application.Current.Dispatcher.InvokeAsync(GetDeviceListInternal).Task;
            }
            return Task.FromResult(GetDeviceListInternal());
        }

        /// <summary>
        /// Wrapper method to get twain state - executes on STA thread
        /// </summary>
        /// <returns>Task containing the twain state</returns>
        public Task<int> GetTwainState() => DispatchToSta(GetTwainStateInternal);

        /// <summary>
        /// Internal method to get the twain state that must be executed on the UI/STA thread
        /// </summary>
        private int GetTwainStateInternal() {
            try {
                // TWAIN states run from 1 to 7, so 0 never collides with a real state and signals
                // that the state could not be read.
                return TwainSession.State;
            }
            catch (Exception ex) {
                TwainService.LogDebug($"Error on GetTwainState - {ex.Message}");
                return 0;
            }
        }

        /// <summary>
        /// Internal method to get device list that must be executed on the UI/STA thread
        /// </summary>
        private List<string> GetDeviceListInternal() {
            // State 3 or higher means the source manager is open. Below that the result is null,
            // not an empty list, and callers must handle both.
            if (TwainSession.State >= 3) {
                return TwainSession.GetSources().Select(a => a.Name).ToList();
            }
            return null;
        }

        /// <summary>
        /// Wrapper method to get paper sizes - executes on STA thread
        /// </summary>
        /// <returns>Task containing a list of paper sizes</returns>
        public Task<List<string>> GetPaperSizes() => DispatchToSta(GetPaperSizesInternal);

        /// <summary>
        /// Wrapper method to set paper size - executes on STA thread
        /// </summary>
        public Task SetPaperSize(int value) => DispatchToSta(() => {
            // Only applied in state 4, with a source open but not enabled. In any other state the
            // call is silently ignored. The int is truncated to ushort, so 65537 becomes 1.
            if (TwainSession.State == 4) {
                SupportedSize paperValue = (SupportedSize)(ushort)value;
                TwainSession.CurrentSource.Capabilities.ICapSupportedSizes.SetValue(paperValue);
            }
        });

        /// <summary>
        /// Wrapper method to get DPI settings - executes on STA thread
        /// </summary>
        public Task<List<string>> GetDPISettings() => DispatchToSta(GetDPISettingsInternal);

        /// <summary>
        /// Wrapper method to set DPI - executes on STA thread
        /// </summary>
        public Task SetDPISettings(string value) => DispatchToSta(() => {
            if (TwainSession.State == 4) {
                // Whole units only: "300" gives Whole 300 and Fraction 0. A non-integer string
                // such as "300.5" throws FormatException inside the returned task.
                TWFix32 dpiValue = new TWFix32 {
                    Fraction = 0,
                    Whole = (short)Convert.ToInt32(value)
                };
                // X and Y get the same value so the scanned pixels stay square.
                TwainSession.CurrentSource.Capabilities.ICapXResolution.SetValue(dpiValue);
                TwainSession.CurrentSource.Capabilities.ICapYResolution.SetValue(dpiValue);
            }
        });

        /// <summary>
        /// Wrapper method to get depth settings - executes on STA thread
        /// </summary>
        public Task<List<string>> GetDepthSettings() => DispatchToSta(GetDepthSettingsInternal);

        /// <summary>
        /// Wrapper method to set depth - executes on STA thread
        /// </summary>
        public Task SetDepthSettings(int value) => DispatchToSta(() => {
            if (TwainSession.State == 4) {
                PixelType imageType = (PixelType)(ushort)value;
                TwainSession.CurrentSource.Capabilities.ICapPixelType.SetValue(imageType);
            }
        });

        /// <summary>
        /// Connects to a specified twain data source (scanner). This is called by the frontend and must dispatch to STA thread.
        /// </summary>
        public async Task<string> ConnectToSource(string sourceName) {
            TwainService.LogDebug($"Connecting to twain source - {sourceName}");
            // Validated before dispatch, so this exception is thrown on the caller's thread.
            if (string.IsNullOrWhiteSpace(sourceName)) {
                throw new ArgumentException("Source name must be provided.", nameof(sourceName));
            }
            if (_staThread != null) {
                return await _staThread.InvokeAsync(() => ConnectToSourceInternal(sourceName));
            }
            if (Application.Current?.Dispatcher != null) {
                return await Application.Current.Dispatcher.InvokeAsync(() => ConnectToSourceInternal(sourceName));
            }
            return ConnectToSourceInternal(sourceName);
        }

        /// <summary>
        /// Internal method that must be executed on the UI/STA thread to connect to a data source
        /// </summary>
        private string ConnectToSourceInternal(string sourceName) {
            try {
                TwainService.LogDebug($"Thread in ConnectToSourceInternal: {Thread.CurrentThread.ManagedThreadId}, IsThreadPoolThread: {Thread.CurrentThread.IsThreadPoolThread}");
                TwainService.LogDebug($"SynchronizationContext: {SynchronizationContext.Current?.GetType().Name ?? "null"}");
                
                // Above state 4 a source is enabled or transferring, and it is left alone with an
                // empty-string result. In state 4 the open source is closed even if it has the
                // same name, then reopened below.
                if (TwainSession.State > 4) {
                    TwainService.LogDebug("Source already connected - " + sourceName);
                    return string.Empty;
                }
                else if (TwainSession.State == 4) {
                    TwainService.LogDebug("Source already open, closing current source - " + TwainSession.CurrentSource.Name);
                    TwainSession.CurrentSource.Close();
                }
                
                // string.Equals(string) is ordinal and case-sensitive, so the name must match a
                // listed device name exactly.
                var source = TwainSession.FirstOrDefault(a => a.Name.Equals(sourceName));
                if (source == null) {
                    TwainService.LogDebug("Source not found - " + sourceName);
                    return "Source not found";
                }
                
                var result = source.Open();
                TwainService.LogDebug($"Open result: {result}");
                if (result == ReturnCode.Success) {
                    // Disable showing driver indicators (overlay/highlight)
                    try {
                        // Turns off the driver's progress indicators. A failure here is only
                        // logged and the connection is still reported as "Connected".
                        if (TwainSession.CurrentSource.Capabilities.CapIndicators.CanSet) {
                            TwainSession.CurrentSource.Capabilities.CapIndicators.SetValue(BoolType.False);
                            TwainService.LogDebug("Disabled driver indicators");
                        }
                    }
                    catch (Exception ex) {
                        TwainService.LogDebug("Could not disable indicators: " + ex.Message);
                    }
                    return "Connected";
                }
                else {
                    return "Failed to connect to the source.";
                }
            }
            catch (Exception ex) {
                TwainService.LogDebug("Not Connected - " + ex.Message);
                return "Not Connected";
            }
        }

        #endregion Constructors

        #region General Methods
        /// <summary>
        /// The copy starts at sourceStream's current position and leaves that stream at its end.
        /// The clone is rewound to 0 so readers start at the first byte.
        /// </summary>
        private static async Task<MemoryStream> CloneStream(Stream sourceStream) {
            var memoryStream = new MemoryStream();
            // Copy asynchronously so we don't block the thread and let the scanner driver release COM objects
            await sourceStream.CopyToAsync(memoryStream);
            memoryStream.Position = 0;
            return memoryStream;
        }

        /// <summary>
        /// This method is the entry point in scanner, it call the module to scan the document
        /// </summary>
        public async Task<List<MemoryStream>> StartScan() {
            // Initialize collections on calling thread (should be UI thread)
            scannedImages = new List<Image>();
            scannedStreams = new List<Stream>();
            List<MemoryStream> scannedStreamClones = new List<MemoryStream>();
            var tcs = new TaskCompletionSource<List<MemoryStream>>();

            // Completes with the same stream objects that were collected, not copies. When no page
            // arrived, for example on cancel, the result is an empty list.
            void OnSourceDisabled(object sender, EventArgs e) {
                if (scannedStreams.Count > 0) {
                    foreach (MemoryStream stream in scannedStreams) {
                        scannedStreamClones.Add(stream);
                    }
                    TwainService.LogDebug($"Scanned stream count - {scannedStreams.Count}");
                }
                // TrySetResult ignores any further SourceDisabled events after the first.
                tcs.TrySetResult(scannedStreamClones);
            }

            // Hook event to complete task when source gets closed
            TwainSession.SourceDisabled += OnSourceDisabled;

            // Dispatch scan trigger to STA thread - IsUIActive must be set from TWAIN's thread
            bool success;
            if (_staThread != null) {
                success = await _staThread.InvokeAsync(() => IsUIActive());
            } else if (Application.Current?.Dispatcher != null) {
                success = await Application.Current.Dispatcher.InvokeAsync(() => IsUIActive());
            } else {
                success = IsUIActive();
            }
            // Returns null when no source is open, as distinct from an empty list when the scan
            // produced no pages.
            if (!success) {
                TwainSession.SourceDisabled -= OnSourceDisabled;
                return null;
            }

            // Wait for scanning to finish or user cancels it (this is blocking until scanning is done)
            var result = await tcs.Task;

            // Unsubscribe event
            TwainSession.SourceDisabled -= OnSourceDisabled;

            return result;
        }

        /// <summary>
        /// This method enables the open source without its user interface, which triggers the scan
        /// </summary>
        /// <returns>True if scanning was triggered, false if no source is open or it could not be enabled</returns>
        private bool IsUIActive() {
            if (TwainSession.CurrentSource == null || !TwainSession.CurrentSource.IsOpen) {
                TwainService.LogDebug("No TWAIN source selected or source is not open.");

                return false;
            }

            // Scanning triggered
            var enableResult = TwainSession.CurrentSource.Enable(SourceEnableMode.NoUI, false, IntPtr.Zero);
            if (enableResult != ReturnCode.Success) {
                TwainService.LogDebug($"Enable source result: {enableResult}");
                return false;
            }
            return true;
        }
        #endregion General Methods

        #region Event handlers

        /// <summary>
        /// This method is a call back from the twain driver when the driver is ready to transfer the scanned document to the application
        /// </summary>
        /// <param name="sender">twain session</param>
        /// <param name="e">native image</param>
        private void ADF_TransferReady(object sender, EventArgs e) {
            TwainService.LogDebug("Transfer ready on scanner");
        }

        /// <summary>
        /// This method is a call back from the twain driver when the driver has transfered the scanned document to the application
        /// </summary>
        /// <param name="sender">the twain session</param>
        /// <param name="e">file path, native pointer</param>
        private void ADF_DataTransferred(object sender, DataTransferredEventArgs e) {
            Image scannedImage = null;
            // Native transfers become streams, returned by StartScan. File transfers become
            // Bitmaps, used only by ConvertImagesToBase64, so each page appears in only one of the
            // two outputs.
            if (e.NativeData != IntPtr.Zero) {
                var imageStream = e.GetNativeImageStream();
                scannedStreams.Add(imageStream);
            }
            else if (!string.IsNullOrEmpty(e.FileDataPath)) {
                // GDI+ keeps the file open while the Bitmap exists.
                scannedImage = new Bitmap(e.FileDataPath);
            }

            if (scannedImage != null) {
                scannedImages.Add(scannedImage);
            };
        }

        /// <summary>
        /// This method is a call back from the twain driver it is used when the twain state is changed
        /// </summary>
        /// <param name="sender">the twain session</param>
        /// <param name="e"></param>
        private void ADF_StateChanged(object sender, EventArgs e) {
            TwainService.LogDebug($"State changed: {TwainSession.State}");
        }

        #endregion Event handlers

        #region Setter Methods

        /// <summary>
        /// Wrapper method to set duplex scanning - executes on STA thread
        /// </summary>
        public Task SetDuplexScanning(string value) => DispatchToSta(() => {
            // Unlike the paper, DPI and depth setters, this applies whenever a source exists, with
            // no state-4 check.
            var scanner = TwainSession.CurrentSource;
            if (scanner != null) {
                if (scanner.Capabilities.CapDuplexEnabled.CanSet) {
                    // Convert.ToBoolean accepts "true" or "false" in any case and treats null as
                    // false. Other text throws FormatException into the returned task.
                    if (!Convert.ToBoolean(value)) {
                        scanner.Capabilities.CapDuplexEnabled.SetValue(BoolType.False);
                        TwainService.LogDebug("Disabled duplex scanning");
                    } else {
                        scanner.Capabilities.CapDuplexEnabled.SetValue(BoolType.True);
                        TwainService.LogDebug("Enabled duplex scanning");
                    }
                } else {
                    TwainService.LogDebug("Cannot configure duplex scanning");
                }
            }
        });

        /// <summary>
        /// Wrapper method to set discard blank pages option - executes on STA thread
        /// </summary>
        public Task SetDiscardBlankPages(string value) => DispatchToSta(() => {
            var scanner = TwainSession.CurrentSource;
            if (scanner != null) {
                // Errors are logged and swallowed here, whereas duplex errors surface through the
                // task.
                try {
                    // First check if the scanner supports auto-discard blank pages
                    if (scanner.Capabilities.ICapAutoDiscardBlankPages.CanSet) {
                        if (Convert.ToBoolean(value)) {
                            scanner.Capabilities.ICapAutoDiscardBlankPages.SetValue(BlankPage.Auto);
                            TwainService.LogDebug("Enabled auto-discard blank pages");
                        } else {
                            scanner.Capabilities.ICapAutoDiscardBlankPages.SetValue(BlankPage.Disable);
                            TwainService.LogDebug("Disabled auto-discard blank pages");
                        }
                    } else {
                        TwainService.LogDebug("Scanner does not support auto-discard blank pages capability");
                    }
                } catch (Exception ex) {
                    TwainService.LogDebug($"Could not set auto-discard blank pages: {ex.Message}");
                }
            }
        });
        #endregion Setter Methods

        #region Getter Methods

        /// <summary>
        /// This method is used to get the paper sizes from the scanned document
        /// </summary>
        /// <returns>String containing list of paper sizes</returns>
        private List<String> GetPaperSizesInternal() {
            List<String> paperSizes = new List<String>();
            try {
                // Any exception, including having no current source, yields an empty list. The DPI
                // and depth getters have no catch, so their tasks fault instead.
                if (TwainSession.CurrentSource.Capabilities.ICapSupportedSizes.CanGet) {
                    List<SupportedSize> twainSupportedSizes = TwainSession.CurrentSource.Capabilities.ICapSupportedSizes.GetValues().ToList();
                    if (twainSupportedSizes != null) {
                        foreach (var ppiValue in twainSupportedSizes) {
                            paperSizes.Add(ppiValue.ConvertToString());
                        }
                    }
                }
            }
            catch (Exception e) {
                TwainService.LogDebug(e.Message.ToString());
            }
            return paperSizes;
        }

        /// <summary>
        /// This method is used to get the dpi settings from the scanner
        /// </summary>
        /// <returns>String containing list of DPI</returns>
        private List<String> GetDPISettingsInternal() {
            List<String> ppiValuesList = new List<string>();
            // Keeps only resolutions that are multiples of 50, with a 0.001 tolerance for the
            // Fix32 conversion. For example, 150, 200 and 300 stay and 75 is dropped.
            List<TWFix32> twainSupportedPPIList = TwainSession.CurrentSource.Capabilities.ICapXResolution.GetValues().Where(r => Math.Abs((Single)r % 50) < 0.001).ToList();
            foreach (var ppiValue in twainSupportedPPIList) {
                ppiValuesList.Add(ppiValue.ConvertToString());
            }
            return ppiValuesList;
        }

        /// <summary>
        /// This method is used to get the color setting options supported by the scanner
        /// </summary>
        /// <returns>String containing list of color settings</returns>
        private List<String> GetDepthSettingsInternal() {
            List<String> colorValuesList = new List<string>();
            List<PixelType> supportedColors = TwainSession.CurrentSource.Capabilities.ICapPixelType.GetValues().ToList();
            foreach (var SupportedColor in supportedColors) {
                colorValuesList.Add(SupportedColor.ConvertToString());
            }
            return colorValuesList;
        }

        #endregion Getter Methods

        #region ConvertImage

        /// <summary>
        /// This method is used to convert scanned document in base64
        /// </summary>
        /// <returns>String containing data for scanned image converted to base64</returns>
        public string ConvertImagesToBase64() {
            List<string> base64Strings = new List<string>();

            // Images that fail to encode are skipped, so after a failure the positions in the
            // joined string no longer match page order.
            foreach (var scannedImage in scannedImages) {
                // Convert the image to a byte array
                byte[] imageBytes = ConvertImageToByteArray(scannedImage);

                if (imageBytes != null) {
                    // Encode the byte array as a base64 string and add it to the list
                    string base64String = Convert.ToBase64String(imageBytes);
                    base64Strings.Add(base64String);
                }
            }

            // Base64 output never contains a comma, so the result can be split on ','. No images
            // gives an empty string.
            return string.Join(",", base64Strings.ToArray());
        }

        /// <summary>
        /// This method is used convert an image to byte array
        /// </summary>
        /// <param name="image">Scanned image to be converted</param>
        /// <returns>Byte array of scanned image</returns>
        private byte[] ConvertImageToByteArray(Image image) {
            try {
                using (MemoryStream memoryStream = new MemoryStream()) {
                    // Save the image to the memory stream in the selected format
                    image.Save(memoryStream, ImageFormat.Png);
                    return memoryStream.ToArray();
                }
            }
            catch (Exception ex) {
                TwainService.LogError("Error converting image to byte array: " + ex.Message);
                return null;
            }
        }

        #endregion ConvertImage

        #region IDispose

        protected virtual void Dispose(bool disposing) {
            if (!_disposed) {
                if (disposing) {
                    if (_staThread != null) {
                        _staThread.Invoke(() => CloseSessionInternal());
                    }
                    else if (Application.Current?.Dispatcher != null) {
                        Application.Current.Dispatcher.InvokeAsync(CloseSessionInternal);
                    }
                    else {
                        CloseSessionInternal();
                    }
                    // Only a thread this controller created is disposed. A supplied thread is left
                    // to its owner.
                    if (_ownsThread && _staThread != null) {
                        _staThread.Dispose();
                    }
                }
                _disposed = true;
            }
        }

        private void CloseSessionInternal() {
            TwainSession.TransferReady -= ADF_TransferReady;
            TwainSession.DataTransferred -= ADF_DataTransferred;
            TwainSession.StateChanged -= ADF_StateChanged;
            TwainSession.ForceStepDown(2);
        }

        public void Dispose() {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion IDispose
    }
}
