/*
 * Represents a zip archive object that is exposed to COM and can be enumerated as a sequence of
 * kytbnc entries. Initialize with an options value wraps it in a kytbmd settings object and hands
 * off to the settings overload. That overload records the archive path, refuses a path that names
 * a directory, runs littei and then litthw, and finally notes whether a file exists at the path.
 * ExtractResourceToFile copies an embedded assembly resource into a file on disk in fixed-size
 * chunks.
 */
using System;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using Ionic.Zip;

namespace DrabeRelCode.Extensions
{
	[ComVisible(true)]
	[Guid("ebc25cf6-9120-4283-b972-0e5520d00005"), ClassInterface(ClassInterfaceType.AutoDispatch)]
	internal sealed partial class ZipFileCore : IEnumerable, IEnumerable<kytbnc>, IDisposable
	{
		private static ZipFileCore.ulhhnx[] _entryTable;

		private bool _optionA;

		private bool _optionB;

		private bool _optionC;

		private int _bufferSize;

		private bool _optionD;

		private kytbln _compressionMethod;

		private kytbms _extractAction;

		private kytbmk _compressionLevel;

		private TextWriter _statusMessageWriter;

		private bool _optionE;

		private bool _optionF;

		private Stream _writeStream;

		private Stream _readStream;

		private ushort _versionMadeBy;

		private ushort _versionNeeded;

		private uint _diskNumber;

		private long _directoryOffset;

		private uint _entryCount;

		private kytbng _errorAction;

		private bool _optionG;

		private Dictionary<string, kytbnc> _entries;

		private Dictionary<string, kytbnc> _entriesByAlternateKey;

		private List<kytbnc> _entryList;

		/// <summary>
		/// Archive path set by Initialize; it is also used for the directory check and the
		/// file-existence check.
		/// </summary>
		private string _name;

		private string _comment;

		private string _secondaryText;

		internal string _temporaryFileName;

		private bool _optionH;

		private bool _optionI;

		private kytblo _encryption;

		private kytbne _selection;

		/// <summary>
		/// Filled from File.Exists only after littei and litthw have run, so it reflects the disk
		/// at that moment.
		/// </summary>
		private bool _fileAlreadyExists;

		private string _tempFileFolder;

		private bool _changed;

		private bool _optionJ;

		private string _readName;

		private bool _optionK;

		private object _syncRoot;

		private bool _optionL;

		private bool _optionM;

		private bool _optionN;

		private kytbmg _sizeOption;

		private bool _optionO;

		private long _readStreamLength;

		private uint _offsetValue;

		private long _originPosition;

		private bool? _outputUsesLargeFormat;

		internal bool _inExtractAll;

		private Encoding _alternateEncoding;

		private kytbni _alternateEncodingUsage;

		private int _maxSegmentSize;

		internal kytblk _parallelWorker;

		private long _parallelThreshold;

		private int _maxBufferPairs;

		internal kytbnh _compressionSelector;

		private bool _ownsReadStream;

		public static readonly int DefaultBufferSize;

		private EventHandler<kytbmp> _saveProgress;

		private EventHandler<kytbmn> _extractProgress;

		private long _savedPosition;

		private EventHandler<kytbmq> _addProgress;

		private EventHandler<kytbmo> _entryProgress;

		private EventHandler<kytbmr> _readProgress;

		private static Encoding _defaultEncoding;

		private static bool _defaultEncodingSet;

		public void Initialize(string fileName, kytbmc options)
		{
			kytbmd settings = new kytbmd();
			// Only the options value is set on the new settings object; every other setting keeps
			// the kytbmd defaults.
			settings.xkbaup = options;
			Initialize(fileName, settings);
		}

		public void Initialize(string fileName, kytbmd settings)
		{
			string previousName = _name;
			// The read stream is cleared only when no name was recorded before this call.
			if (previousName == null)
			{
				_readStream = null;
			}
			_ownsReadStream = (kytdkl.bpqynq(2) != 0);
			_name = fileName;
			// The path is checked before any settings are applied, so a directory path leaves the
			// settings untouched and throws a ZipException that wraps an ArgumentException.
			if (Directory.Exists(_name))
			{
				throw new ZipException(kytdko.bpqyoa("", 61163), new ArgumentException(kytdko.bpqyoa("", 57712), kytdko.bpqyoa("", 63392)));
			}
			_changed = (kytdkl.bpqynq(2) != 0);
			littei(fileName, settings);
			litthw();
			_ownsReadStream = (kytdkl.bpqynq(3) != 0);
			_fileAlreadyExists = File.Exists(_name);
		}

		private static void ExtractResourceToFile(Assembly assembly, string resourceName, string fileName)
		{
			byte[] buffer = new byte[kytdkl.bpqynq(80)];
			using (Stream resource = assembly.GetManifestResourceStream(resourceName))
			{
				// GetManifestResourceStream returns null when the assembly has no resource with
				// that name.
				if (resource == null)
				{
					throw new ZipException(string.Format(kytdko.bpqyoa("", 60966), (object)resourceName));
				}
				using (FileStream output = File.OpenWrite(fileName))
				{
					int count;
					do
					{
						// Each chunk is written before the loop test runs, so the count from the
						// final read is written too.
						count = resource.Read(buffer, kytdkl.bpqynq(3), buffer.Length);
						output.Write(buffer, kytdkl.bpqynq(3), count);
					}
					while (count > kytdkl.bpqynq(3));
				}
			}
		}
	}
}
