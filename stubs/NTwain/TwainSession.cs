// Stand-in for NTwain's TwainSession, which no registry serves. There is no TWAIN source manager here:
// opening the session finds the one scanner this stand-in has, a folder of image files named by the
// appSettings key SCAN_SOURCE_DIR (see DataSource). States follow TWAIN: 2 loaded, 3 open,
// 4 source open, 5 source enabled, 6 transfer ready, 7 transferring.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using NTwain.Data;

namespace NTwain
{
    public class TwainSession : IEnumerable<DataSource>
    {
        public const string SourceFolderSetting = "SCAN_SOURCE_DIR";

        private readonly List<DataSource> _sources = new List<DataSource>();

        public TwainSession(TWIdentity appId)
        {
            AppId = appId;
            State = 2;
        }

        public TWIdentity AppId { get; }

        public int State { get; private set; }

        public DataSource CurrentSource { get; internal set; }

        /// <summary>When set, a source delivers its pages and events through this context.</summary>
        public SynchronizationContext SynchronizationContext { get; set; }

        public event EventHandler StateChanged;
        public event EventHandler TransferReady;
        public event EventHandler<DataTransferredEventArgs> DataTransferred;
        public event EventHandler SourceDisabled;

        public ReturnCode Open()
        {
            if (State != 2)
            {
                return ReturnCode.Failure;
            }
            var folder = ConfigurationManager.AppSettings[SourceFolderSetting];
            if (!string.IsNullOrWhiteSpace(folder) && Directory.Exists(folder))
            {
                _sources.Add(new DataSource(this, Path.GetFullPath(folder)));
            }
            ChangeState(3);
            return ReturnCode.Success;
        }

        public IEnumerable<DataSource> GetSources() => _sources.AsReadOnly();

        /// <summary>Steps the session down to the given state: the open source is closed, then the session.</summary>
        public void ForceStepDown(int targetState)
        {
            if (targetState < 4 && CurrentSource != null && CurrentSource.IsOpen)
            {
                CurrentSource.Close();
            }
            if (targetState < 3 && State == 3)
            {
                _sources.Clear();
                ChangeState(2);
            }
        }

        public IEnumerator<DataSource> GetEnumerator() => GetSources().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void ChangeState(int state)
        {
            State = state;
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnTransferReady() => TransferReady?.Invoke(this, EventArgs.Empty);

        internal void OnDataTransferred(DataTransferredEventArgs e) => DataTransferred?.Invoke(this, e);

        internal void OnSourceDisabled() => SourceDisabled?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Stand-in for NTwain's PlatformInfo: there is no source manager to choose here.</summary>
    public class PlatformInfo
    {
        public static PlatformInfo Current { get; } = new PlatformInfo();

        public bool PreferNewDSM { get; set; }
    }

    /// <summary>Stand-in for NTwain's DataTransferredEventArgs: one page as a native (DIB) transfer.</summary>
    public class DataTransferredEventArgs : EventArgs
    {
        private readonly int _length;

        internal DataTransferredEventArgs(IntPtr nativeData, int length)
        {
            NativeData = nativeData;
            _length = length;
        }

        public IntPtr NativeData { get; }

        public string FileDataPath { get; }

        /// <summary>The page as a bitmap file in a new stream.</summary>
        public Stream GetNativeImageStream()
        {
            var bytes = new byte[_length];
            System.Runtime.InteropServices.Marshal.Copy(NativeData, bytes, 0, _length);
            return new MemoryStream(bytes);
        }
    }
}
