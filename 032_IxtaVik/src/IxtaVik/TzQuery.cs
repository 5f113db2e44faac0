/*
 * Frames a DataSet plus optional file attachments as one message on a stream, and parses such
 * messages back into the same object. Send serializes the DataSet as XML with schema, either in
 * memory or in a temp file and optionally zipped into a single entry. It then builds a 32-byte
 * header with SetHeader and writes the header and payload, followed by one file header and the raw
 * bytes for each attachment. Read reverses this: ReadHeader and GetHeader fill the fields and
 * verify the checksum, then ReadData(Stream) loads the payload and pulls attachments into temp
 * files, recording percent progress in a static dictionary keyed by the command GUID. Numbers are
 * big-endian for versions 0 and 1 and in BitConverter (machine) order for version 2. Every step
 * reports its outcome through the public state and exception fields, which callers inspect after a
 * false return.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace IxtaVik
{
  /// <summary>
  /// Cloning copies scalar fields only, and disposal can be deferred while AutoDisposingDS is
  /// false.
  /// </summary>
  public class TzQuery : IDisposable, ICloneable
  {
    /// <summary>
    /// Sent as bit 4 of the flags byte in versions 1 and 2; a received value goes into isNetCore,
    /// not into this static.
    /// </summary>
    public static bool IS_NET_CORE = true;
    /// <summary>
    /// Filled lazily by the first LogDS call and then shared by every instance in the process.
    /// </summary>
    private static string LOGDIR = null;
    private static object sendSyncObj = new object();
    private static object readSyncObj = new object();

    /// <summary>
    /// Initial value of version for every new query; 2 selects BitConverter byte order and 32-byte
    /// attachment headers.
    /// </summary>
    public static byte QUERY_VERSION = 0x02; //Ver 2
    /// <summary>
    /// Init copies this into UseCompression, so changing it affects only queries constructed
    /// afterwards.
    /// </summary>
    public static bool WithCompression = false;
    /// <summary>
    /// Message header layout: bytes 0–3 payload size, 4–19 GUID, 20–21 command, 22–23 result, 24–28
    /// type, count and flags, 29 version, 30–31 checksum.
    /// </summary>
    public static readonly int QUERY_HEADER_SIZE = 32;
    /// <summary>
    /// Attachment header for versions 0 and 1: a 255-byte name followed by a 4-byte big-endian
    /// size.
    /// </summary>
    public static readonly int QUERY_FILE_HEADER_SIZE_260 = 260;
    /// <summary>
    /// Attachment header for version 2: an 8-byte size, a 16-byte name, unused bytes, and a 2-byte
    /// checksum at the end.
    /// </summary>
    public static readonly int QUERY_FILE_HEADER_SIZE_32 = 32;
    /// <summary>
    /// Payloads of this size or larger are always written in BufferSize pieces instead of a single
    /// Write call.
    /// </summary>
    public const int LARGE_SIZE = 10485760; //10 Mb

    /// <summary>
    /// Casts between the enum and Int16 without any range check, so any short value is accepted and
    /// stored.
    /// </summary>
    public Int16 CmdCode
    {
      get
      {
        return (Int16)(Cmd);
      }
      set
      {
        Cmd = (TzCommand)(value);
      }
    }
    /// <summary>
    /// Same unchecked cast as CmdCode; this is the value written into header bytes 22–23.
    /// </summary>
    public Int16 ResultCode
    {
      get
      {
        return (Int16)(Result);
      }
      set { Result = (TzCommandError)value; }
    }
    /// <summary>
    /// SetHeader forces this to true before sending, and GetHeader takes it from flag bit 1; ReadDS
    /// only builds a DataSet when it is true, otherwise DS stays null after a read.
    /// </summary>
    public bool UseXML { get; private set; } = true;

    public TzCommandError Result = TzCommandError.NONE;

    /// <summary>
    /// Length of the serialized (and possibly zipped) DataSet only; the header and attachments are
    /// not counted.
    /// </summary>
    public int DataSize { get { return dataSize; } }
    public DataSet DS
    {
      get { return dataSet; }
      set { dataSet = value; }
    }
    public TzQueryAttachments Attachments { get { return attachments; } }
    public byte[] HeaderBytes
    {
      get { return headerBytes; }
    }
    public byte Version { get { return version; } set { version = value; } }
    /// <summary>
    /// Versions 0 and 1 share big-endian numbers and the 260-byte attachment header; every other
    /// version value takes the BitConverter path.
    /// </summary>
    public bool IsVersion01 { get { return version == 0 || version == 1; } }

    public int FileHeaderSize
    {
      get
      {
        if (!IsVersion01)
          return QUERY_FILE_HEADER_SIZE_32;
        else
          return QUERY_FILE_HEADER_SIZE_260;
      }
    }

    /// <summary>
    /// When false, Done leaves the DataSet undisposed and Dispose() only records the request in
    /// disposeNeeded; DisposeIfNeeded later resets this to true and completes disposal.
    /// </summary>
    public bool AutoDisposingDS = true;
    public object Sender; // object объект отправителя
    public object SenderForm;
    private int dataSize;
    /// <summary>
    /// Set from Attachments.Count by SetHeader or from the header by GetHeader, and drives the
    /// attachment read loop; being a byte, it holds at most 255.
    /// </summary>
    private byte countAttachments;
    /// <summary>
    /// One 32-byte buffer, reused for both outgoing and incoming headers; Done sets it to null.
    /// </summary>
    private byte[] headerBytes;
    public bool IsDisposed { get { return disposed; } }
    public TzCommand Cmd;
    public Guid CmdGUID;
    public TzQueryType QueryType;
    public DateTime Time;
    /// <summary>
    /// When true, Send writes only the header (attachments still follow) with a size of 0; ReadData
    /// sets it from whether the received size is zero.
    /// </summary>
    public bool Empty;
    /// <summary>
    /// Chooses between a memory buffer and temp files for staging the payload; the flag travels in
    /// the header, so the receiver stages the same way the sender did. Version 0 stores it inverted
    /// in byte 26.
    /// </summary>
    public bool UseMemory;
    public bool UseCompression;
    private byte version = QUERY_VERSION;
    private DataSet dataSet;
    private TzQueryAttachments attachments;
    private bool disposed;
    /// <summary>
    /// Taken from settings at construction; when true, the header and payload are copied into one
    /// array so they leave in a single sequence of writes.
    /// </summary>
    private bool mergeHeader;
    /// <summary>
    /// Send clears this at the start of every pass and repeats the whole pass only if it is true
    /// again at the end, for example set by the exception handler.
    /// </summary>
    public bool RetryOnError { get; set; }
    private bool sendAll = true;
    /// <summary>
    /// Records a Dispose() call that was postponed because AutoDisposingDS was false.
    /// </summary>
    private bool disposeNeeded;

    /// <summary>
    /// Static map from command GUID to the percent received of the attachment currently being read;
    /// GetCopyStatus reads it and Done removes the entry.
    /// </summary>
    private static ConcurrentDictionary<Guid, int> dictStatus = new ConcurrentDictionary<Guid, int>();
    /// <summary>
    /// Flag bit 4 from a received header; it is stored here but not otherwise read.
    /// </summary>
    private bool isNetCore;

    #region Constructors
    public TzQuery()
    {
      Init();
    }
    /// <summary>
    /// Copies only Version, UseCompression and the SyncRoot reference, so both queries lock on the
    /// same object; the GUID, DataSet and everything else are fresh from Init.
    /// </summary>
    public TzQuery(TzQuery query)
    {
      Init();
      this.Result = TzCommandError.NONE;
      if (query != null)
      {
        Version = query.Version;
        UseCompression = query.UseCompression;
        SyncRoot = query.SyncRoot;
      }
    }

    /// <summary>
    /// Replaces the CMD_ERROR placeholder that Init assigns.
    /// </summary>
    public TzQuery(TzCommand cmd)
    {
      Init();
      Cmd = cmd;
    }

    /// <summary>
    /// The supplied DataSet replaces the empty one made by Init and becomes owned by this query,
    /// which disposes it while AutoDisposingDS is true.
    /// </summary>
    public TzQuery(TzCommand cmd, DataSet ds)
    {
      Init();
      Cmd = cmd;
      DS = ds;
    }

    public TzQuery(object sender, TzCommand cmd)
    {
      Init();
      this.Sender = sender;
      Cmd = cmd;
    }

    public TzQuery(object sender, TzCommand cmd, DataSet ds)
    {
      Init();
      this.Sender = sender;
      Cmd = cmd;
      DS = ds;
    }

    /// <summary>
    /// Chains to the sender constructor, so Init still runs exactly once.
    /// </summary>
    public TzQuery(object sender, object senderForm, TzCommand cmd)
      : this(sender, cmd)
    {
      this.SenderForm = senderForm;
    }

    public TzQuery(object sender, object senderForm, TzCommand cmd, DataSet ds)
      : this(sender, cmd, ds)
    {
      this.SenderForm = senderForm;
    }

    /// <summary>
    /// Dispose(false) skips Done, so the finalizer neither deletes attachment files nor disposes
    /// the DataSet; it only marks the object disposed.
    /// </summary>
    ~TzQuery()
    {
      Dispose(false);
    }
    #endregion

    public TimeSpan TimeSpan { get; set; }

    #region Private methods
    /// <summary>
    /// Builds a new instance on every access, with an empty GUID and Result CANCEL.
    /// </summary>
    public static TzQuery EmptyQuery { get { return new TzQuery() { CmdGUID = Guid.Empty, Result = TzCommandError.CANCEL }; } }

    /// <summary>
    /// Every constructor runs this first; QuerySendAll and QueryMergeHeader are read once here, so
    /// later changes to the settings don't affect queries that already exist.
    /// </summary>
    private void Init()
    {
      CmdGUID = Guid.NewGuid();
      Cmd = TzCommand.CMD_ERROR;
      dataSet = new DataSet("DS");
      headerBytes = new byte[QUERY_HEADER_SIZE];
      Empty = false;
      QueryType = TzQueryType.Data;
      Time = DateTime.Now;
      UseMemory = true;
      UseCompression = WithCompression;
      sendAll = TzTypesSettings.QuerySendAll;
      mergeHeader = TzTypesSettings.QueryMergeHeader;
      attachments = new TzQueryAttachments();
    }
    /// <summary>
    /// Runs at most once, through Dispose(true), and is skipped when the object is already
    /// disposed.
    /// </summary>
    private void Done()
    {
      if (disposed)
        return;
      // A progress entry is only removed when attachments exist, which matches where ReadData
      // creates entries.
      if (Attachments.Count > 0)
      {
        int res;
        dictStatus.TryRemove(CmdGUID, out res);
      }
      headerBytes = null;
      // A DataSet handed over by CopyFrom with move, or set from outside, is disposed here as
      // well, unless AutoDisposingDS is false.
      if (AutoDisposingDS)
      {
        if (dataSet != null)
        {
          dataSet.Dispose();
          dataSet = null;
        }
      }
      // Only attachments marked removable, which ReadData does for received files, have their
      // files deleted; deletion errors are ignored.
      foreach (var attachment in Attachments)
      {
        if (attachment.removable)
        {
          if (File.Exists(attachment.filePath))
          {
            try
            {
              File.Delete(attachment.filePath);
            }
            catch {}
          }
        }
      }
    }

    /// <summary>
    /// Для отладки - запись данных в файл
    /// </summary>
    /// <param name="readOrSend"></param>
    private void LogDS(bool readOrSend)
    {
      // Writes DS as UTF-8 XML into a temp QueryLogs folder, in a file named with a timestamp, R
      // for read or S for send, and the command.
      string file = null;
      try
      {
        if (LOGDIR == null)
          LOGDIR = TzTypesSettings.GetTempDirectory(true, "QueryLogs");

        DateTime time = DateTime.Now;
        file = Path.Combine(LOGDIR, $"TQ_{time.ToString("yyMMddHHmmssffff")}_{(readOrSend ? "R" : "S")}_{Cmd}.xml");
        // The TQ table is added to DS itself and stays there; on send this happens after
        // serialization, so the bytes of that pass do not include it.
        if (!DS.Tables.Contains("TQ"))
        {
          DataTable table = new DataTable("TQ");
          table.Columns.Add("ID", typeof(string));
          table.Columns.Add("CMD", typeof(string));
          table.Columns.Add("RESULT", typeof(string));
          table.Columns.Add("SIZE", typeof(int));
          table.Columns.Add("TIME", typeof(string));

          DataRow row = table.NewRow();
          row["ID"] = CmdGUID.ToString();
          row["CMD"] = Cmd.ToString();
          // RESULT stays DBNull when the result is NONE.
          if (Result != TzCommandError.NONE)
            row["RESULT"] = Result.ToString();
          row["SIZE"] = dataSize;
          row["TIME"] = time.ToString("dd.MM.yy HH:mm:ss.ffff");

          table.Rows.Add(row);
          DS.Tables.Add(table);
        }

        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Encoding = Encoding.UTF8;
        using (var xml = XmlWriter.Create(file, settings))
        {
          DS.WriteXml(xml);
          xml.Close();
        }
        TzQuery.LogMessage(1, "TzQuery.LogDS", $"{(readOrSend ? "Read Query" : "Send Query")}: path='{file}'");
      }
      catch (Exception)
      {
        // Fallback path: create the folder and retry a plain WriteXml; if that also fails, query
        // logging is switched off for the whole process.
        try
        {
          if (!Directory.Exists(LOGDIR))
            Directory.CreateDirectory(LOGDIR);

          DS.WriteXml(file);
        }
        catch
        {
          TzTypesSettings.LogQuery = false;
        }
      }
    }

    /// <summary>
    /// Maps any non-positive timeout to -1, the Stream convention for an infinite timeout.
    /// </summary>
    private int GetReadTimeout(Stream stream)
    {
      if (stream.ReadTimeout <= 0)
        return -1;
      return stream.ReadTimeout;
    }

    private int GetWriteTimeout(Stream stream)
    {
      if (stream.WriteTimeout <= 0)
        return -1;
      return stream.WriteTimeout;
    }

    /// <summary>
    /// Reads exactly headerSize bytes into a new array through a fixed-size MemoryStream wrapped
    /// around it.
    /// </summary>
    private bool ReadHeader(Stream stream, int headerSize, out byte[] bytes)
    {
      bytes = new byte[headerSize];
      using (MemoryStream mem = new MemoryStream(bytes))
      {
        if (!ReadData(stream, mem, headerSize, true, false))
        {
          // ReadData resets state to NONE and sets NODATA when the peer closes, so this extra log
          // line appears only when no more specific state was recorded.
          if (state == TzQueryStateEnum.NONE)
            TzQuery.LogMessage(1, "TzQuery.ReadHeader", "Read header data failed");
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Copies exactly size bytes into streamOut, in chunks no larger than the buffer (the file
    /// buffer for FileStream targets). Example: size 100000 with a buffer of 65536 reads 65536 and
    /// then 34464, or more pieces if Read returns less.
    /// </summary>
    private bool ReadData(Stream stream, Stream streamOut, long size, bool isHeader = false, bool isAttachment = false)
    {
      try
      {
        state = TzQueryStateEnum.NONE;
        int buffersize = streamOut is FileStream ? TzTypesSettings.BufferFileSize : TzTypesSettings.BufferSize;
        int readsize = size < buffersize ? (int)size : buffersize;
        byte[] buf = new byte[readsize];
        long readed = 0;
        TzQuery.LogMessage(1, "TzQuery.ReadData", $"Read {(isHeader ? "Header" : "Data")} bytes: Size='{size}' BufferSize='{readsize}'");
        while (readed < size)
        {
          long left = size - readed; //Сколько надо прочесть
          int toread = left < readsize ? (int)left : readsize;
          int r = stream.Read(buf, 0, toread);
          // A zero from Read means the connection was closed before size bytes arrived.
          if (r <= 0)
          {
            state = TzQueryStateEnum.NODATA;
            exception = new TzQueryConnectionClosedException();
            TzQuery.LogMessage(1, "TzQuery.ReadData", exception.Message);
            return false;
          }
          TzQuery.LogMessage(1, "TzQuery.ReadData", $"Read {(isHeader ? "Header" : "Data")} bytes: '{r}'");
          if (TzTypesSettings.LogLevel > 1)
          {
            string writeMsg = BitConverter.ToString(buf, 0, r);
            TzQuery.LogMessage(2, "TzQuery.ReadData", $"{Environment.NewLine}[{(isHeader ? "HEADER" : "DATA")} BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[{(isHeader ? "HEADER" : "DATA")} END]");
          }

          readed += r;
          streamOut.Write(buf, 0, r);
          if (isAttachment)
          {
            // Percent for GetCopyStatus, for example 250 of 1000 bytes gives 25; with size 0 the
            // loop never runs, so there is no division by zero.
            dictStatus[CmdGUID] = (int)(readed * 100f / size);
          }
        }
        TzQuery.LogMessage(1, "TzQuery.ReadData", $"Read {(isHeader ? "Header" : "Data")} bytes OK");
        // Rewinds the output so the caller can parse it from the start.
        streamOut.Position = 0;
        return true;
      }
      catch (Exception ex)
      {
        TzQuery.LogMessage(1, "TzQuery.ReadData", "Exception: " + ex.Message);
        TzQuery.LogException(1, "TzQuery.ReadData", ex);
        this.exception = ex;
        return false;
      }
    }

    /// <summary>
    /// Disposes any previous DataSet and rewinds the input, then loads XML with its inline schema
    /// only when UseXML is set.
    /// </summary>
    private void ReadDS(Stream stream)
    {
      if (dataSet != null)
      {
        dataSet.Dispose();
        dataSet = null;
      }
      if (stream.Position != 0)
        stream.Position = 0;
      if (UseXML)
      {
        dataSet = new DataSet();
        dataSet.ReadXml(stream, XmlReadMode.ReadSchema);
      }
    }
    /// <summary>
    /// Writes the inline schema with the data, which the XmlReadMode.ReadSchema load on the
    /// receiving side expects.
    /// </summary>
    private void WriteDS(Stream stream)
    {
      GuidOverrideXmlWriter xmlWriter = new GuidOverrideXmlWriter(stream);
      dataSet.WriteXml(xmlWriter, XmlWriteMode.WriteSchema);
    }
    /// <summary>
    /// Copies only the first archive entry into stream and rewinds it; leaveOpen keeps zipStream
    /// usable, and an archive with no entries throws.
    /// </summary>
    private void UnzipStream(Stream zipStream, Stream stream)
    {
      if (stream.Position != 0)
        stream.Position = 0;
      using (ZipArchive zip = new ZipArchive(zipStream, ZipArchiveMode.Read, true))
      {
        var entry = zip.Entries.FirstOrDefault();
        if (entry == null)
          throw new InvalidOperationException("No entries found in zip archive");
        using (var zipStr = entry.Open())
        {
          zipStr.CopyTo(stream);
        }
      }
      stream.Position = 0;
    }
    /// <summary>
    /// Must run after dataSize is final, because the size and the checksum are computed from the
    /// current fields.
    /// </summary>
    private void SetHeader()
    {
      UseXML = true;
      countAttachments = Attachments.Count;
      if (IsVersion01)
      {
        // Big-endian order, for example dataSize 0x00012345 becomes 00 01 23 45.
        Buffer.BlockCopy(ConvertIntToHex(dataSize), 0, headerBytes, 0, 4);
        Buffer.BlockCopy(CmdGUID.ToByteArray(), 0, headerBytes, 4, 16);
        Buffer.BlockCopy(ConvertShortToHex((short)Cmd), 0, headerBytes, 20, 2);
        Buffer.BlockCopy(ConvertShortToHex((short)Result), 0, headerBytes, 22, 2);
      }
      else
      {
        Buffer.BlockCopy(BitConverter.GetBytes(dataSize), 0, headerBytes, 0, 4);
        Buffer.BlockCopy(CmdGUID.ToByteArray(), 0, headerBytes, 4, 16);
        Buffer.BlockCopy(BitConverter.GetBytes((short)Cmd), 0, headerBytes, 20, 2);
        Buffer.BlockCopy(BitConverter.GetBytes((short)Result), 0, headerBytes, 22, 2);
      }

      // Version 0 stores the type, a compression byte (1 or 0), an inverted memory byte (0 means
      // memory) and the attachment count; versions 1 and 2 move the count to byte 25 and pack the
      // flags into byte 28.
      switch (version)
      {
        case 0:
          headerBytes[24] = (byte)QueryType;
          headerBytes[25] = (byte)(UseCompression ? 1 : 0);
          headerBytes[26] = (byte)(UseMemory ? 0 : 1);
          headerBytes[27] = countAttachments;
          headerBytes[28] = 0;
          break;
        case 1:
        case 2:
          headerBytes[24] = (byte)QueryType;
          headerBytes[25] = countAttachments;
          headerBytes[26] = 0;
          headerBytes[27] = 0;
          // Bit 0 is memory, bit 1 XML, bit 2 compression, bit 3 toChild, and bit 4 IS_NET_CORE.
          BitArray bits = new BitArray(8);
          bits.Set(0, UseMemory);
          bits.Set(1, UseXML);
          bits.Set(2, UseCompression);
          bits.Set(3, toChild);
          bits.Set(4, IS_NET_CORE);
          bits.Set(5, false);
          bits.Set(6, false);
          bits.Set(7, false);

          // Example: memory, XML and compression give 1+2+4 = 7; adding IS_NET_CORE gives 23
          // (0x17).
          byte bitValue = 0;
          for (int i = 0; i < bits.Count; i++)
          {
            if (bits.Get(i))
              bitValue = (byte)(bitValue + (byte)(1 << i));
          }
          headerBytes[28] = bitValue;
          break;
      }
      //В последние два байта записывается сумма чисел от 0 до 29 байта
      headerBytes[29] = version;
      // Computed after the version byte is written, so bytes 0–29, version included, are covered;
      // versions 0 and 1 store it big-endian.
      var wrongCheckSumm = GetCheckSumm(headerBytes);
      var checkSumm = IsVersion01 ? ConvertShortToHex(wrongCheckSumm) : BitConverter.GetBytes(wrongCheckSumm);
      Buffer.BlockCopy(checkSumm, 0, headerBytes, QUERY_HEADER_SIZE - 2, 2);


      TzQuery.LogMessage(1, "TzQuery.SetHeader", $"Query: DataSize='{DataSize}' cmd='{Cmd}' result='{Result}'");
      if (TzTypesSettings.LogLevel > 1)
      {
        string writeMsg = BitConverter.ToString(headerBytes);
        TzQuery.LogMessage(2, "TzQuery.SetHeader", $"{Environment.NewLine}[HEADER BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[HEADER END]");
      }
    }

    /// <summary>
    /// Заполнение полей объекта по полученному массиву байт
    /// </summary>
    /// <param name="bytes">Массив байт пакета</param>
    /// <returns>bool - Crc считанного пакета совпадает с расчетным</returns>
    private bool GetHeader(byte[] bytes, bool canWrongHeader)
    {
      // Input shorter than 32 bytes is rejected without touching state or exception.
      if (bytes.Length < QUERY_HEADER_SIZE)
        return false;

      // Copying into headerBytes lets HeaderBytes show the received header; byte 29 is read first
      // because the version decides how every number is decoded.
      Buffer.BlockCopy(bytes, 0, headerBytes, 0, QUERY_HEADER_SIZE);
      version = headerBytes[29];
      Int16 filedSumm = 0x7FFF;

      if (IsVersion01)
      {
        byte[] tmp = new byte[4];
        Buffer.BlockCopy(headerBytes, 0, tmp, 0, 4);
        dataSize = ConvertHexToInt(tmp);
        tmp = new byte[16];
        Buffer.BlockCopy(headerBytes, 4, tmp, 0, 16);
        CmdGUID = new Guid(tmp);
        tmp = new byte[2];
        Buffer.BlockCopy(headerBytes, 20, tmp, 0, 2);
        Cmd = (TzCommand)ConvertHexToShort(tmp);
        tmp = new byte[2];
        Buffer.BlockCopy(headerBytes, 22, tmp, 0, 2);
        Result = (TzCommandError)ConvertHexToShort(tmp);
        tmp = new byte[2];
        Buffer.BlockCopy(headerBytes, QUERY_HEADER_SIZE - 2, tmp, 0, 2);
        filedSumm = ConvertHexToShort(tmp);
      }
      else
      {
        dataSize = BitConverter.ToInt32(headerBytes, 0);
        byte[] tmp = new byte[16];
        Buffer.BlockCopy(headerBytes, 4, tmp, 0, 16);
        CmdGUID = new Guid(tmp);
        Cmd = (TzCommand)BitConverter.ToInt16(headerBytes, 20);
        Result = (TzCommandError)BitConverter.ToInt16(headerBytes, 22);
        filedSumm = BitConverter.ToInt16(headerBytes, QUERY_HEADER_SIZE - 2);
      }
      bool wrongVersion = false;
      // An unknown version leaves the type and flags from before and is only reported once the
      // checksum has passed.
      switch (version)
      {
        case 0:
          QueryType = (TzQueryType)(headerBytes[24]);
          UseCompression = (headerBytes[25] == 1);
          UseMemory = (headerBytes[26] == 0);
          countAttachments = headerBytes[27];
          break;
        case 1:
        case 2:
          QueryType = (TzQueryType)(headerBytes[24]);
          countAttachments = headerBytes[25];
          BitArray bits = new BitArray(new byte[] { headerBytes[28] });
          UseMemory = bits.Get(0);
          UseXML = bits.Get(1);
          UseCompression = bits.Get(2);
          toChild = bits.Get(3);
          isNetCore = bits.Get(4);
          break;
        default:
          wrongVersion = true;
          break;
      }
      // Recomputed over the received bytes 0–29 and compared with the stored bytes 30–31.
      var checkSumm = GetCheckSumm(headerBytes);
      TzQuery.LogMessage(1, "TzQuery.GetHeader", $"Query: DataSize='{DataSize}' cmd='{Cmd}' result='{Result}'");
      if (TzTypesSettings.LogLevel > 1)
      {
        string writeMsg = BitConverter.ToString(headerBytes);
        TzQuery.LogMessage(2, "TzQuery.GetHeader", $"{Environment.NewLine}[HEADER BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[HEADER END]");
      }

      // The checksum is checked first, so a corrupt header is reported as WRONG_HEADER even when
      // its version byte is also unknown.
      if (checkSumm == filedSumm)
      {
        if (wrongVersion)
        {
          state = TzQueryStateEnum.WRONG_VERSION;
          exception = new TzQueryWrongVersionException(version);
          TzQuery.LogMessage(1, "TzQuery.GetHeader", exception.Message);
          return false;
        }
        else
        {
          state = TzQueryStateEnum.OK;
          return true;
        }
      }
      else
      {
        // IsObbenixHeader passes true to probe arbitrary bytes without logging a failure.
        if (!canWrongHeader)
          TzQuery.LogMessage(0, "TzQuery.GetHeader", "Query checkSumm failed");
        state = TzQueryStateEnum.WRONG_HEADER;
        exception = new TzQueryWrongHeaderException();
        return false;
      }
    }
    /// <summary>
    /// Считает контрольную сумму посылки.
    /// Берутся все байты с начала до байтов контрольной суммы.
    /// </summary>
    /// <param name="bytes">Массив байт пакета</param>
    /// <returns>Контрольная сумма</returns>
    private Int16 GetCheckSumm(byte[] bytes)
    {
      // Sums every byte except the last two into an Int16; for the 32-byte headers the maximum is
      // 30 × 255 = 7650, which fits without wrapping.
      Int16 size = 0;
      //Сумма всех байт кроме последних 2-х
      for (int i = 0; i < bytes.Length - 2; i++)
      {
        var value = bytes[i];
        size += value;
      }
      return size;
    }
    /// <summary>
    /// Запись заголовка вложения в массив байт
    /// </summary>
    /// <param name="attachment"></param>
    /// <returns></returns>
    private byte[] SetFileHeader(TzQueryAttachment attachment)
    {
      // Versions 0 and 1 write the name at 0–254 and the size, cast to int, at 255–258, with no
      // checksum. Version 2 writes the size at 0–7 and at most 16 name characters at 8–23, leaves
      // 24–29 zero, and puts the checksum of bytes 0–29 at 30–31.
      byte[] header = new byte[FileHeaderSize];
      if (IsVersion01)
      {
        Buffer.BlockCopy(ConvertStringToBytes(attachment.name, 255), 0, header, 0, 255);
        Buffer.BlockCopy(ConvertIntToHex((int)attachment.size), 0, header, 255, 4);
      }
      else
      {
        Buffer.BlockCopy(BitConverter.GetBytes(attachment.size), 0, header, 0, 8);
        Buffer.BlockCopy(ConvertStringToBytes(attachment.name, 16), 0, header, 8, 16);
        Buffer.BlockCopy(BitConverter.GetBytes(GetCheckSumm(header)), 0, header, header.Length - 2, 2);
      }
      return header;
    }

    /// <summary>
    /// Чтение заголовка вложения из заранее заполненного массива байт
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    private TzQueryAttachment GetFileHeader(byte[] bytes)
    {
      // Each result gets a new temp file path and removable set to false; only version 2 verifies
      // a checksum, returning null on a mismatch without setting state.
      if (IsVersion01)
      {
        byte[] nameBytes = new byte[255];
        Buffer.BlockCopy(bytes, 0, nameBytes, 0, 255);
        string fileName = ConvertBytesToString(nameBytes);
        byte[] sizeBytes = new byte[4];
        Buffer.BlockCopy(bytes, 255, sizeBytes, 0, 4);
        int fileSize = ConvertHexToInt(sizeBytes);
        return new TzQueryAttachment(fileName, TzTypesSettings.GetTempFileName(true), false, fileSize);
      }
      else
      {
        long fileSize = BitConverter.ToInt64(bytes, 0);
        byte[] nameBytes = new byte[16];
        Buffer.BlockCopy(bytes, 8, nameBytes, 0, 16);
        string fileName = ConvertBytesToString(nameBytes);
        Int16 fileFilledSumm = BitConverter.ToInt16(bytes, bytes.Length - 2);
        var wrongCheckSumm = GetCheckSumm(bytes);
        if (fileFilledSumm != wrongCheckSumm)
        {
          OnLogMessage?.Invoke("TzQuery.GetFileHeader", "QueryAttachment checkSumm failed", 1, 0);
          return null;
        }
        return new TzQueryAttachment(fileName, TzTypesSettings.GetTempFileName(true), false, fileSize);
      }
    }

    /// <summary>
    /// Запись строки в массив байт с дополнением нулями до необходимой длины
    /// </summary>
    /// <param name="name">Строка</param>
    /// <param name="count">Длина полученных байт</param>
    /// <returns></returns>
    private byte[] ConvertStringToBytes(string name, int count)
    {
      // Each char is cast to a byte, keeping only its low 8 bits, then zero-padded or truncated to
      // count; for example "ab" with count 4 gives 61 62 00 00.
      char[] cc = name.ToCharArray();
      byte[] bb = new byte[count];
      int len = count < cc.Length ? count : cc.Length;
      for (int i = 0; i < len; i++)
      {
        bb[i] = (byte)cc[i];
      }
      return bb;
    }

    /// <summary>
    /// Чтение строки из массива байт. Заполненные нулями байты пропускаются
    /// </summary>
    /// <param name="bytes">Массив байт</param>
    /// <returns>Строка</returns>
    private string ConvertBytesToString(byte[] bytes)
    {
      // Stops at the first zero byte, turning each byte into the char with the same code (0–255).
      StringBuilder builder = new StringBuilder();
      foreach (var b in bytes)
      {
        if (b == 0)
          break;
        builder.Append((char)b);
      }
      return builder.ToString();
    }
    /// <summary>
    /// Вспомогательный метод, преобразывает int32 $FFFFFFFF в 4 байта $FF,$FF,$FF,$FF
    /// </summary>
    /// <param name="value">4 байтное число</param>
    /// <returns>Массив байт</returns>
    private byte[] ConvertIntToHex(int value)
    {
      // Big-endian split, for example 0x01020304 becomes 01 02 03 04; ConvertHexToInt reverses it.
      byte[] bytes = new byte[4];
      bytes[0] = (byte)((value & 0xFF000000) >> 24);
      bytes[1] = (byte)((value & 0x00FF0000) >> 16);
      bytes[2] = (byte)((value & 0x0000FF00) >> 8);
      bytes[3] = (byte)(value & 0x000000FF);
      return bytes;
    }
    /// <summary>
    /// Вспомогательный метод, преобразывает int16 $FFFF в 2 байта $FF,$FF
    /// </summary>
    /// <param name="value">2 байтное число</param>
    /// <returns>Массив байт</returns>
    private byte[] ConvertShortToHex(Int16 value)
    {
      // Big-endian split, for example -2 (0xFFFE) becomes FF FE.
      byte[] bytes = new byte[2];
      bytes[0] = (byte)((value & 0xFF00) >> 8);
      bytes[1] = (byte)(value & 0x00FF);
      return bytes;
    }
    /// <summary>
    /// Вспомогательный метод, преобразывает массив байт длиной 4 в 4х байтное число int32
    /// </summary>
    /// <param name="bytes">Массив байт</param>
    /// <returns>4х байтное число</returns>
    private int ConvertHexToInt(byte[] bytes)
    {
      // Example: 00 01 23 45 gives 0x12345 = 74565.
      return bytes[3] + (bytes[2] << 8) + (bytes[1] << 16) + (bytes[0] << 24);
    }

    /// <summary>
    /// Вспомогательный метод, преобразывает массив байт длиной 2 в 2х байтное число int16
    /// </summary>
    /// <param name="bytes">Массив байт</param>
    /// <returns>2х байтное число</returns>
    private Int16 ConvertHexToShort(byte[] bytes)
    {
      // Example: FF FE gives 0xFFFE, which the Int16 cast turns into -2.
      return (Int16)(bytes[1] + (bytes[0] << 8));
    }
    /// <summary>
    /// При отправке записываем в extendedproperties смещение UTC и признак летнего времени текущей зоны
    /// и переводим все столбцы DateTime в режим Unspecified
    /// </summary>
    /// <param name="sendOrRead"></param>
    private void FixDataSetDateTime(bool sendOrRead)
    {
      // On send it replaces all ExtendedProperties with the current UTC offset in ticks and the
      // daylight flag, then reads them back. Since both values were just written from the same
      // zone, the check passes and every DateTime column in every table is switched to
      // Unspecified. With sendOrRead false it does nothing beyond the null check.
      if (dataSet == null)
        return;
      try
      {
        long UTC = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Ticks;
        bool isDayLight = TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now);
        if (sendOrRead)
        {
          // Clear drops any extended properties the caller had put on the DataSet before sending.
          dataSet.ExtendedProperties.Clear();
          dataSet.ExtendedProperties.Add("UTCDifference", UTC.ToString());
          dataSet.ExtendedProperties.Add("IsDaylightSavingTime", isDayLight.ToString());
          if (dataSet.ExtendedProperties.ContainsKey("UTCDifference") && dataSet.ExtendedProperties.ContainsKey("IsDaylightSavingTime"))
          {
            long UTCDifference = Int64.Parse(DS.ExtendedProperties["UTCDifference"].ToString());
            bool sameSaving = Boolean.Parse(DS.ExtendedProperties["IsDaylightSavingTime"].ToString());
            if (UTCDifference != UTC || sameSaving != isDayLight)
              return;
            foreach (DataTable table in DS.Tables)
            {
              foreach (DataColumn column in table.Columns)
              {
                if (column.DataType == typeof(DateTime))
                {
                  //this would mean that all columns will not get corrected to local time zone
                  column.DateTimeMode = DataSetDateTime.Unspecified;
                }
              }
            }
          }
        }
      }
      catch (ThreadAbortException)
      {
        // Thread aborts propagate; any other failure is only logged, so the send continues with
        // the DataSet as it is.
        throw;
      }
      catch(Exception e)
      {
        TzQuery.LogMessage(1, "TzQuery.FixDataSetDateTime", "Exception: " + e.Message);
        TzQuery.LogException(1, "TzQuery.FixDataSetDateTime", e);
      }
    }
    #endregion

    /// <summary>
    /// Done runs only for an explicit dispose that has not happened yet; the object is marked
    /// disposed in every case, and finalization is suppressed.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          Done();
        }
      }
      disposed = true;
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Waits until the stream has data, breakEvent is set, or an error occurs. A zero-byte
    /// BeginRead signals readability without consuming payload, so the following Read sees the
    /// whole message. When timeout is positive, a TimerEx built with timeout as both arguments runs
    /// onTimeout.
    /// </summary>
    public bool WaitData(Stream stream, int timeout, ManualResetEvent breakEvent, Action onTimeout)
    {
      state = TzQueryStateEnum.NONE;

      try
      {
        TzQuery.LogMessage(1, "TzQuery.WaitData", "Wait data...");
        object syncObject = new object();
        TimerEx checkTimer = null;
        if (timeout > 0)
        {
          checkTimer = new TimerEx((x) =>
          {
            // The same lock guards the timer disposal below, so the callback cannot run at the
            // same time as the disposal.
            lock (syncObject)
            {
              TzQuery.LogMessage(1, "TzQuery.WaitData", "CheckNetwork");
              if (onTimeout != null)
                onTimeout();
            }
          }, timeout, timeout);
        }
        //Узнать, можно ли считывать данные из NetworkStream
        byte[] buffer = new byte[0];
        IAsyncResult asyncResult = stream.BeginRead(buffer, 0, 0, null, null);
        TzQuery.LogMessage(1, "TzQuery.WaitData", "Wait callback");
        //Ждёт результата BeginRead или отмены работы
        int waitResult = WaitHandle.WaitAny(new WaitHandle[] { asyncResult.AsyncWaitHandle, breakEvent });
        lock (syncObject)
        {
          checkTimer?.Dispose();
        }
        //если данные для чтения из потока NetworkStream прибыли, то asyncResult.AsyncWaitHandle.WaitOne(0, false) = true
        bool result = asyncResult.AsyncWaitHandle.WaitOne(0, false);
        //другой исход - нажатие кнопки Стоп, тогда результат breakEvent.WaitOne(0, false) = true
        if (breakEvent.WaitOne(0, false))
        {
          state = TzQueryStateEnum.BREAK;
          exception = new TzQueryCancelledException();
          TzQuery.LogMessage(1, "TzQuery.WaitData", exception.Message);
          return false;
        }
        // Ошибка по таймауту
        else if (!result)
        {
          state = TzQueryStateEnum.TIMEOUT;
          exception = new TzQueryTimeoutException(timeout);
          TzQuery.LogMessage(1, "TzQuery.WaitData", exception.Message);
          return false;
        }
        else
        {
          TzQuery.LogMessage(1, "TzQuery.WaitData", "Callback");
          // Completes the zero-byte read; no payload bytes are removed from the stream.
          stream.EndRead(asyncResult);
          return true;
        }
      }
      catch (ThreadAbortException)
      {
        state = TzQueryStateEnum.BREAK;
        exception = new TzQueryCancelledException();
        return false;
      }
      catch (Exception e)
      {
        TzQuery.LogMessage(0, "TzQuery.WaitData", "Exception: " + e.Message);
        TzQuery.LogException(0, "TzQuery.WaitData", e);

        state = TzQueryStateEnum.NODATA;
        exception = e;

        var ex = e.GetBaseException();
        if (ex is SocketException)
        {
          SocketException sockEx = ex as SocketException;
          TzQuery.LogMessage(0, "TzQuery.WaitData", $"SocketException: ErrorCode = {sockEx.ErrorCode}, Message = '{sockEx.Message}'");
          // Only a connection reset is mapped to the closed-connection exception; other socket
          // errors keep the original exception.
          if (sockEx.ErrorCode == 10054) //10054 WSAECONNRESET, 10053 WSAECONNABORTED
            exception = new TzQueryConnectionClosedException();
        }
        return false;
      }
    }

    /// <summary>
    /// Посылка пакета клиенту или серверу с заголовком и возможными вложениями. 
    /// </summary>
    /// <param name="stream">Поток для записи</param>
    /// <param name="exceptionHandler">Обработчик исключений</param>
    /// <returns>bool - false передача неудачна</returns>
    public bool Send(Stream stream, TzQueryExceptionHandler exceptionHandler = null)
    {
      // Clears the previous outcome; isProcessing stays true for the duration and is reset in
      // finally.
      exception = null;
      state = TzQueryStateEnum.NONE;
      isProcessing = true;
      string memoryFile = string.Empty;
      string tzSendFile = string.Empty;
      byte[] bytes = null;
      Time = DateTime.Now;

      // Each pass repeats serialization, header and writes from scratch. The loop condition is
      // checked after a successful pass and after an exception the handler accepted.
      do
      {
        RetryOnError = false;
        try
        {
          // Called at the start of every pass, so a handler sees each retry.
          if (exceptionHandler != null)
            exceptionHandler.OnInit(this);
          TzQuery.LogMessage(1, "TzQuery.Send", $"Send data... Cmd={Cmd}, Id={CmdGUID:N}");
          // Подготовка к посылке и получения DataSize
          if (Empty)
            dataSize = 0;
          else
          {
            // Runs before serialization so the DateTime column modes are part of the written
            // schema.
            FixDataSetDateTime(true);
            if (UseMemory)
            {
              // заполнен внутренний массив байт dataSet'а
              if (UseCompression)
              {
                // Сначала сереализуем датасет в памяти
                using (MemoryStream ms = new MemoryStream())
                {
                  // The archive is disposed before the buffer is read so its central directory is
                  // written; leaveOpen keeps ms usable afterwards.
                  using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                  {
                    using (Stream zipStream = zip.CreateEntry("DATA", CompressionLevel.Fastest).Open())
                      WriteDS(zipStream);
                  }
                  // GetBuffer returns the underlying array, which can be longer than the data;
                  // dataSize taken from Length limits what is sent.
                  bytes = ms.GetBuffer();
                  dataSize = (int)ms.Length;
                }
              }
              else // не сжимаем в поток памяти, а сразу в массив байт
              {
                {
                  using (MemoryStream ms = new MemoryStream())
                  {
                    WriteDS(ms);
                    bytes = ms.GetBuffer();
                    dataSize = (int)ms.Length;
                  }
                }
              }
            }
            else
            {
              // сериализуем датасет на диск
              tzSendFile = TzTypesSettings.GetTempFileName();
              {
                using (FileStream fsStream = new FileStream(tzSendFile, FileMode.OpenOrCreate))
                {
                  WriteDS(fsStream);

                  FileInfo fileInfo = null;
                  if (UseCompression)
                  {
                    memoryFile = TzTypesSettings.GetTempFileName();
                    using (FileStream ms = new FileStream(memoryFile, FileMode.OpenOrCreate))
                    {
                      using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, false))
                      {
                        fileInfo = new FileInfo(tzSendFile);
                        ZipArchiveEntry entry = zip.CreateEntry("DATA", CompressionLevel.Fastest);
                        entry.LastWriteTime = fileInfo.CreationTime;
                        using (Stream zipStream = entry.Open())
                        {
                          int inputLength = (int)fileInfo.Length;
                          byte[] buf = new byte[inputLength < TzTypesSettings.BufferFileSize ? inputLength : TzTypesSettings.BufferFileSize];
                          fsStream.Position = 0;
                          int r = 0;
                          while ((r = fsStream.Read(buf, 0, buf.Length)) != 0)
                            zipStream.Write(buf, 0, r);
                        }
                      }
                    }
                  }
                  else
                    memoryFile = tzSendFile;
                  // dataSize comes from the file actually sent, compressed or not, cast to int.
                  fileInfo = new FileInfo(memoryFile);
                  dataSize = (int)fileInfo.Length;
                }
              }
            }
          }
          // The header has to be built after dataSize is known, because the size field and the
          // checksum depend on it.
          SetHeader();

          if (TzTypesSettings.LogQuery || TzTypesSettings.LogLevel > 1)
            LogDS(false);

          // Передача
          if (Empty)
          {
            TzQuery.LogMessage(1, "TzQuery.Send", $"SendHeader... Cmd={Cmd}, Id={CmdGUID:N}");
            stream.Write(headerBytes, 0, QUERY_HEADER_SIZE);

            if (TzTypesSettings.LogLevel > 1)
            {
              string writeMsg = BitConverter.ToString(headerBytes, 0, QUERY_HEADER_SIZE);
              TzQuery.LogMessage(2, "TzQuery.Send", $"{Environment.NewLine}[HEADER BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[HEADER END]");
            }
          }
          else
          {
            // A single Write happens only when sending all at once is enabled and the payload is
            // under 10 MB; otherwise the data goes out in BufferSize pieces.
            bool writeSuccess = sendAll && dataSize < LARGE_SIZE;
            if (mergeHeader)
            {
              // перегоняем в единый массив - на клиент
              var allSize = QUERY_HEADER_SIZE + dataSize;
              var headerSize = QUERY_HEADER_SIZE;

              // в ОЗУ
              if (UseMemory)
              {
                byte[] tempBytes = new byte[allSize];
                Buffer.BlockCopy(headerBytes, 0, tempBytes, 0, headerSize);
                Buffer.BlockCopy(bytes, 0, tempBytes, headerSize, dataSize);
                bytes = tempBytes;

                if (writeSuccess)
                {
                  TzQuery.LogMessage(1, "TzQuery.Send", "Use memory, send all, merge header");
                  stream.Write(bytes, 0, allSize);
                }
                else
                {
                  TzQuery.LogMessage(1, "TzQuery.Send", "Use memory, send buffers, merge header");
                  // Example: allSize 150000 with BufferSize 65536 writes 65536, 65536 and then
                  // 18928.
                  int send = allSize < TzTypesSettings.BufferSize ? allSize : TzTypesSettings.BufferSize;
                  int pos = 0;
                  while (pos < allSize)
                  {
                    stream.Write(bytes, pos, send);
                    pos += send;
                    int ost = allSize - pos;
                    send = ost < send ? ost : send;
                  }
                }
              }
              else // не через массив байт, а саразу в файл вложения
              {
                // The whole file is read into the array after the 32 header bytes; the count of
                // the first Read is the file length, which exactly fills the remaining space.
                bytes = new byte[allSize];
                Buffer.BlockCopy(headerBytes, 0, bytes, 0, QUERY_HEADER_SIZE);

                using (FileStream fileStream = new FileStream(memoryFile, FileMode.Open, FileAccess.Read))
                {
                  int readDataPos = QUERY_HEADER_SIZE;

                  int bufferSize = (int)fileStream.Length;
                  while (readDataPos < allSize)
                  {
                    int readed = fileStream.Read(bytes, readDataPos, bufferSize);
                    readDataPos += readed;
                  }
                }

                if (writeSuccess)
                {
                  TzQuery.LogMessage(1, "TzQuery.Send", "Use hdd, send all, merge header");
                  stream.Write(bytes, 0, allSize);
                }
                else
                {
                  TzQuery.LogMessage(1, "TzQuery.Send", "Use hdd, send buffers, merge header");
                  int send = allSize < TzTypesSettings.BufferSize ? allSize : TzTypesSettings.BufferSize;
                  int pos = 0;
                  while (pos < allSize)
                  {
                    stream.Write(bytes, pos, send);
                    pos += send;
                    int ost = allSize - pos;
                    send = ost < send ? ost : send;
                  }
                }
              }

              if (TzTypesSettings.LogLevel > 1)
              {
                string writeMsg = BitConverter.ToString(bytes, 0, QUERY_HEADER_SIZE);
                TzQuery.LogMessage(2, "TzQuery.Send", $"{Environment.NewLine}[HEADER BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[HEADER END]");
                writeMsg = BitConverter.ToString(bytes, QUERY_HEADER_SIZE, dataSize);
                TzQuery.LogMessage(2, "TzQuery.Send", $"{Environment.NewLine}[BYTES BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[BYTES END]");
              }
            }
            else
            {
              {
                // Without merging, the header and the payload go out as separate writes.
                TzQuery.LogMessage(1, "TzQuery.Send", $"SendHeader... Cmd={Cmd}, Id={CmdGUID:N}");
                stream.Write(headerBytes, 0, QUERY_HEADER_SIZE);
              }

              if (TzTypesSettings.LogLevel > 1)
              {
                string writeMsg = BitConverter.ToString(headerBytes, 0, QUERY_HEADER_SIZE);
                TzQuery.LogMessage(2, "TzQuery.Send", $"{Environment.NewLine}[HEADER BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[HEADER END]");
              }
              if (UseMemory)
              {
                if (writeSuccess)
                {
                  TzQuery.LogMessage(1, "TzQuery.Send", "Use memory, send all");
                  stream.Write(bytes, 0, dataSize);
                }
                else
                {
                  TzQuery.LogMessage(1, "TzQuery.Send", "Use memory, send buffers");
                  int send = dataSize < TzTypesSettings.BufferSize ? dataSize : TzTypesSettings.BufferSize;
                  int pos = 0;
                  while (pos < dataSize)
                  {
                    stream.Write(bytes, pos, send);
                    pos += send;
                    int ost = dataSize - pos;
                    send = ost < send ? ost : send;
                  }
                }

                if (TzTypesSettings.LogLevel > 1)
                {
                  string writeMsg = BitConverter.ToString(bytes, 0, dataSize);
                  TzQuery.LogMessage(2, "TzQuery.Send", $"{Environment.NewLine}[BYTES BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[BYTES END]");
                }
              }
              else // не через массив байт, а саразу в файл вложения
              {
                // Loads the entire file into one array and sends it with a single Write.
                if (writeSuccess)
                {
                  TzQuery.LogMessage(1, "TzQuery.Send", "Use hdd, send all");
                  using (FileStream fileStream = new FileStream(memoryFile, FileMode.Open, FileAccess.Read))
                  {
                    int readDataPos = 0;

                    int fileSize = (int)fileStream.Length;
                    int bufferSize = fileSize < TzTypesSettings.BufferSize ? fileSize : TzTypesSettings.BufferSize;
                    bytes = new byte[fileSize];
                    while (readDataPos < dataSize)
                    {
                      int readed = fileStream.Read(bytes, readDataPos, bufferSize);
                      readDataPos += readed;
                      int ost = dataSize - readDataPos;
                      bufferSize = ost < bufferSize ? ost : bufferSize;
                    }
                  }
                  stream.Write(bytes, 0, dataSize);

                  if (TzTypesSettings.LogLevel > 1)
                  {
                    string writeMsg = BitConverter.ToString(bytes, 0, dataSize);
                    TzQuery.LogMessage(2, "TzQuery.Send", $"{Environment.NewLine}[BYTES BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[BYTES END]");
                  }
                }
                else
                {
                  // Streams the file through a buffer of at most BufferSize bytes, writing each
                  // read immediately, so memory use stays bounded whatever the payload size.
                  TzQuery.LogMessage(1, "TzQuery.Send", "Use hdd, send buffers");
                  using (FileStream fileStream = new FileStream(memoryFile, FileMode.Open, FileAccess.Read))
                  {
                    int readDataPos = 0;

                    int fileSize = (int)fileStream.Length;
                    int bufferSize = fileSize < TzTypesSettings.BufferSize ? fileSize : TzTypesSettings.BufferSize;
                    bytes = new byte[bufferSize];

                    while (readDataPos < dataSize)
                    {
                      int readed = fileStream.Read(bytes, 0, bufferSize);
                      readDataPos += readed;
                      stream.Write(bytes, 0, readed);

                      if (TzTypesSettings.LogLevel > 1)
                      {
                        string writeMsg = BitConverter.ToString(bytes, 0, readed);
                        TzQuery.LogMessage(2, "TzQuery.Send", $"{Environment.NewLine}[BYTES BEGIN]{Environment.NewLine}{writeMsg}{Environment.NewLine}[BYTES END]");
                      }
                      var ost = dataSize - readDataPos;
                      bufferSize = ost < bufferSize ? ost: bufferSize;
                    }
                  }
                }
              }
            }
          }
          // Передача вложений
          foreach (var attachment in Attachments)
          {
            // The receiver reads exactly the size stored in this header, so attachment.size must
            // equal the length of the file being sent.
            byte[] fileHeaderBytes = SetFileHeader(attachment);
            stream.Write(fileHeaderBytes, 0, FileHeaderSize);
            using (FileStream fileStream = new FileStream(attachment.filePath, FileMode.Open, FileAccess.Read))
            {
              long readDataPos = 0;
              long fileSize = fileStream.Length;
              // Chunk size is the smaller of the file length and BufferFileSize.
              int attachSize = fileSize < TzTypesSettings.BufferFileSize ? (int)fileSize : TzTypesSettings.BufferFileSize;
              byte[] attachBuf = new byte[attachSize];

              while (readDataPos < fileSize)
              {
                long left = fileSize - readDataPos;
                int toread = left < attachSize ? (int)left : attachSize;
                int readed = fileStream.Read(attachBuf, 0, toread);
                readDataPos += readed;

                stream.Write(attachBuf, 0, readed);
              }
            }
          }
          // continue jumps to the loop condition, so a successful pass ends unless RetryOnError
          // was set during it.
          state = TzQueryStateEnum.OK;
          TzQuery.LogMessage(1, "TzQuery.Send", $"End. ID:'{CmdGUID}' CMD:'{Cmd}' SIZE: '{dataSize}'");
          continue;
        }
        catch (ThreadAbortException)
        {
          // A thread abort ends sending at once, with no handler call and no retry.
          state = TzQueryStateEnum.BREAK;
          exception = new TzQueryCancelledException();
          return false;
        }
        catch (Exception e)
        {
          exception = e;
          TzQuery.LogMessage(0, "TzQuery.Send", "Exception: " + e.Message);
          TzQuery.LogException(0, "TzQuery.Send", e);
          // If the handler returns true while RetryOnError is false, the loop ends and Send
          // returns true with state still NONE.
          if (exceptionHandler != null && exceptionHandler.OnException(this, e))
            continue;
          else
            return false;
        }
        finally
        {
          // Runs after every pass, including retries and early returns, so temp files never
          // outlive a pass.
          bytes = null;
          TzUtils.DeleteFile(memoryFile, false);
          TzUtils.DeleteFile(tzSendFile, false);
          isProcessing = false;
        }
      } while (RetryOnError);
      return true;
    }

    /// <summary>
    /// Получение пакета с клиента или с сервера с заголовком и возможными вложениями
    /// </summary>
    /// <param name="stream">Поток для чтения</param>
    /// <param name="exceptionHandler">Обработчик исключений</param>
    /// <returns></returns>
    public bool Read(Stream stream, TzQueryExceptionHandler exceptionHandler = null)
    {
      // Order is fixed: raw header bytes, header parsing, handler OnInit, then the payload and
      // attachments.
      exception = null;
      state = TzQueryStateEnum.NONE;
      isProcessing = false;
      try
      {
        TzQuery.LogMessage(1, "TzQuery.Read", "Read data...");
        // Получение и разбор заголовка
        byte[] bytes;
        if (!ReadHeader(stream, QUERY_HEADER_SIZE, out bytes))
        {
          if (state == TzQueryStateEnum.NONE)
            TzQuery.LogMessage(1, "TzQuery.Read", "Read header failed");
          return false;
        }

        // On a bad checksum or version, the method stops right after the 32 header bytes and
        // leaves the payload unread.
        if (!GetHeader(bytes, false))
        {
          if (state != TzQueryStateEnum.OK)
            TzQuery.LogMessage(1, "TzQuery.Read", $"Get header failed: State: {state}");
          return false;
        }

        // OnInit runs after parsing, so the handler can see Cmd, CmdGUID and the size.
        if (exceptionHandler != null)
          exceptionHandler.OnInit(this);
        //Получение сообщения
        if (!ReadData(stream))
        {
          if (state == TzQueryStateEnum.NONE)
            TzQuery.LogMessage(1, "TzQuery.Read", "Read header data failed");
          return false;
        }
        state = TzQueryStateEnum.OK;
        TzQuery.LogMessage(1, "TzQuery.Read", $"ID:'{CmdGUID}' CMD:'{Cmd}' SIZE: '{dataSize}'");
      }
      catch (ThreadAbortException)
      {
        state = TzQueryStateEnum.BREAK;
        exception = new TzQueryCancelledException();
        return false;
      }
      catch (Exception e)
      {
        this.exception = e;
        // A failing socket or stream is told apart, so that the reader can check the network.
        if (e is System.Net.Sockets.SocketException || e.InnerException is System.Net.Sockets.SocketException)
          state = TzQueryStateEnum.SocketError;
        else if (e is IOException || e is ObjectDisposedException)
          state = TzQueryStateEnum.IOError;
        TzQuery.LogMessage(0, "TzQuery.Read", "Exception: " + e.Message);
        TzQuery.LogException(0, "TzQuery.Read", e);
        // A handler that accepts the exception turns it into a successful return with Result set
        // to ERROR.
        if (exceptionHandler != null && exceptionHandler.OnException(this, e))
        {
          Result = TzCommandError.ERROR;
          return true;
        }
        else
          return false;
      }
      finally
      {
        isProcessing = false;
      }
      return true;
    }

    /// <summary>
    /// Чтение пакета
    /// </summary>
    /// <param name="stream">Поток для чтения</param>
    /// <returns>Были ли ошибки чтения</returns>
    private bool ReadData(Stream stream)
    {
      // A negative size is rejected. A size of zero marks the query empty and keeps the previous
      // DataSet, but attachments are still read.
      if (DataSize < 0)
      {
        TzQuery.LogMessage(1, "TzQuery.ReadData", $"DataSize < 0");
        return false;
      }
      else if (DataSize == 0)
        Empty = true;
      else
      {
        Empty = false;

        if (UseMemory)
        {
          // Initial capacity is capped at BufferSize so a large announced size doesn't reserve its
          // full length up front; the stream grows as data arrives.
          using (MemoryStream memStream = new MemoryStream(Math.Min(dataSize, TzTypesSettings.BufferSize)))
          {
            if (!ReadData(stream, memStream, DataSize))
            {
              TzQuery.LogMessage(1, "TzQuery.ReadData", "Read MS data failed");
              return false;
            }
            if (UseCompression)
            {
              using (ZipArchive zip = new ZipArchive(memStream, ZipArchiveMode.Read, true))
              {
                using (var outMemStream = new MemoryStream())
                {
                  // UnzipStream opens its own archive over memStream and copies the first entry
                  // into outMemStream, which ReadDS then loads.
                  UnzipStream(memStream, outMemStream);
                  ReadDS(outMemStream);
                }
              }
            }
            else
            {
              ReadDS(memStream);
            }
          }
        }
        else
        {
          // Payload goes into one temp file and, with compression, is unzipped into a second; both
          // streams are closed, and both files deleted, even when reading fails.
          string memoryFile = string.Empty;
          string tzReadFile = string.Empty;
          try
          {
            // В первом файле сохраняем данные, затем распаковываем их во второй,
            // который потом считывается в DataSet
            // Оба файла затем удаляются
            tzReadFile = TzTypesSettings.GetTempFileName();
            FileStream fsStream = null;
            FileStream zipFsStream = null;
            try
            {
              fsStream = new FileStream(tzReadFile, FileMode.OpenOrCreate);
              if (!ReadData(stream, fsStream, DataSize))
              {
                TzQuery.LogMessage(1, "TzQuery.ReadData", $"Read FS data failed");
                return false;
              }

              if (UseCompression)
              {
                memoryFile = TzTypesSettings.GetTempFileName();
                zipFsStream = new FileStream(memoryFile, FileMode.OpenOrCreate);
                fsStream.Position = 0;
                UnzipStream(fsStream, zipFsStream);
                ReadDS(zipFsStream);
              }
              else
                ReadDS(fsStream);
            }
            finally
            {
              if (fsStream != null)
              {
                fsStream.Close();
                fsStream = null;
              }
              if (zipFsStream != null)
              {
                zipFsStream.Close();
                zipFsStream = null;
              }
            }
          }
          finally
          {
            TzUtils.DeleteFile(tzReadFile, false);
            TzUtils.DeleteFile(memoryFile, false);
          }
        }
        // With false, this call does nothing beyond the null check on dataSet.
        FixDataSetDateTime(false);
      }

      //От версии 01 работает даже на пустых пакетах
      for (int i = 0; i < countAttachments; i++)
      {
        byte[] attachHeaderBytes;
        // Attachment headers follow the payload directly, in the order the sender wrote them.
        if (!ReadHeader(stream, FileHeaderSize, out attachHeaderBytes))
        {
          TzQuery.LogMessage(1, "TzQuery.ReadData", "Read attachment header failed");
          return false;
        }
        TzQueryAttachment attach = GetFileHeader(attachHeaderBytes);
        // A version 2 attachment header with a bad checksum ends the read with state left
        // unchanged.
        if (attach == null)
          return false;

        // Reset for each attachment, so GetCopyStatus always reports the one currently being
        // received.
        dictStatus[CmdGUID] = 0;
        // FileMode.Open requires the temp path from GetFileHeader to name an existing file.
        using (FileStream fileStream = new FileStream(attach.filePath, FileMode.Open))
        {
          if (!ReadData(stream, fileStream, attach.size, false, true))
          {
            TzQuery.LogMessage(1, "TzQuery.ReadData", "Read attachment header data failed");
            return false;
          }
          // Marked removable only after a complete read, so Done deletes the file when the query
          // is disposed.
          attach.removable = true;
          Attachments.Add(attach);
        }
      }

      if (TzTypesSettings.LogQuery || TzTypesSettings.LogLevel > 1)
        LogDS(true);

      // Time is set to the moment reading completed, not when it started.
      Time = DateTime.Now;
      return true;
    }

    /// <summary>
    /// Creates the ErrorMessage table on first use and adds the description column only when one is
    /// given. Clearing Empty makes the table go out with the next Send, while GetErrorMessage reads
    /// only the first row.
    /// </summary>
    public void AddErrorMessage(string msg, string description = null)
    {
      Empty = false;
      var errorMessageTable = DS.Tables["ErrorMessage"];
      if (errorMessageTable == null)
      {
        errorMessageTable = DS.Tables.Add("ErrorMessage");
        errorMessageTable.Columns.Add("message", typeof(string));
      }
      if (description != null && !errorMessageTable.Columns.Contains("description"))
        errorMessageTable.Columns.Add("description", typeof(string));
      var newRow = errorMessageTable.NewRow();
      newRow["message"] = msg;
      if (description != null)
        newRow["description"] = description;
      errorMessageTable.Rows.Add(newRow);
      Result = TzCommandError.ERROR_MESSAGE;
    }

    /// <summary>
    /// Keeps the DataSet but drops its tables, and marks the query empty so Send writes only the
    /// header.
    /// </summary>
    public void Cancel()
    {
      Result = TzCommandError.CANCEL;
      QueryType = TzQueryType.Abort;
      Empty = true;
      if (DS != null)
        DS.Tables.Clear();
    }
    /// <summary>
    /// Same as Cancel except the result is ABORT.
    /// </summary>
    public void Abort()
    {
      Result = TzCommandError.ABORT;
      QueryType = TzQueryType.Abort;
      Empty = true;
      if (DS != null)
        DS.Tables.Clear();
    }

    /// <summary>
    /// Copies the header fields and appends copies of the source attachments to the current ones.
    /// With move, the DataSet is handed over and the source gets a fresh attachment list, so its
    /// Done won't delete those files. Without move, tables are copied into the existing DS only
    /// when DS is not null. Version and UseXML are not copied.
    /// </summary>
    public void CopyFrom(TzQuery query, bool allProps = true, bool move = false)
    {
      Cmd = query.Cmd;
      CmdGUID = query.CmdGUID;
      Result = query.Result;
      QueryType = query.QueryType;
      Empty = query.Empty;
      Time = query.Time;
      dataSize = query.dataSize;
      UseMemory = query.UseMemory;
      UseCompression = query.UseCompression;
      RetryOnError = query.RetryOnError;
      if (allProps)
      {
        Sender = query.Sender;
        SenderForm = query.SenderForm;
      }

      foreach (var query_attachment in query.Attachments)
      {
        Attachments.Add(query_attachment.Copy());
      }
      if (move)
      {
        DS = query.DS;
        query.DS = null;
        query.attachments = new TzQueryAttachments();
      }
      else
        if (DS != null)
      {
        DS.Tables.Clear();
        // A source without a DataSet leaves this query with DS set to null.
        if (query.DS == null)
        {
          DS = null;
          return;
        }
        foreach (DataTable table in query.DS.Tables)
        {
          DS.Tables.Add(table.Copy());
        }
      }
    }

    /// <summary>
    /// Returns "OK" or an empty string for NONE; otherwise the message, prefixed with the result
    /// name when withOK is set, for example "ERROR [text]".
    /// </summary>
    public string GetErrorMessage(bool withOK = false)
    {
      if (Result == TzCommandError.NONE)
        return withOK ? "OK" : string.Empty;
      string caption, message, description;
      GetErrorMessage(out caption, out message, out description);
      return withOK ? $"{Result.ToString()} [{message}]" : message;
    }

    /// <summary>
    /// Starts from the provider message for Result and the command name as the caption, then the
    /// first matching table wins: ErrorRights, ErrorMessage, ErrorProtocol, ErrorFields, and
    /// finally lock information.
    /// </summary>
    public TzCommandError GetErrorMessage(out string caption, out string message, out string description)
    {
      message = TzErrorProvider.ErrorMessage(Result);
      caption = TzLocalization.GetEnumText(Cmd);
      description = string.Empty;
      if (DS != null)
      {
        if (DS.Tables.Contains("ErrorRights"))
        {
          DataTable t = DS.Tables["ErrorRights"].Copy();

          TzAccessInfo info = new TzAccessInfo();
          TzConfigManager.Deserialize(info, t);

          // Iterates every access method except NONE and joins the names of those set in
          // info.method with '/'.
          TzFilter mFilter = new TzFilter(typeof(TzAccessMethod)).All ^ TzAccessMethod.NONE;
          System.Text.StringBuilder sb = new System.Text.StringBuilder();
          foreach (TzAccessMethod m in mFilter)
            if (Convert.ToBoolean(m & info.method))
            {
              if (sb.Length != 0)
                sb.Append('/');
              sb.Append(TzLocalization.GetEnumText(m));
            }

          caption = TzLocalization.GetEnumText(Cmd);
          message = TzLocalization.CreateText(520048, "Operation '{0}' is not allowed.", new[]{TzLocalization.GetEnumText(Cmd)} );
          description = TzLocalization.CreateText(520049, "You have no rights on '{0} -> {1} -> {2}'.{x}Please ask your system administrator for '{3}' rights.",
            new[] { TzLocalization.GetEnumText(info.sarKind), TzLocalization.GetEnumText(info.groupArea), TzLocalization.GetEnumText(info.area), sb.ToString() });
        }
        else
        if (DS.Tables.Contains("ErrorMessage"))
        {
          DataTable t = DS.Tables["ErrorMessage"].Copy();
          caption = TzLocalization.GetEnumText(Cmd);
          // Only the first row is used; an ErrorMessage table with no rows makes this indexer
          // throw.
          message = t.Rows[0]["message"].ToString();
          if (t.Columns.Contains("description"))
            description = t.Rows[0]["description"].ToString();
        }
        else
        if (DS.Tables.Contains("ErrorProtocol"))
        {
          DataTable t = DS.Tables["ErrorProtocol"].Copy();
          TzErrorProtocol protocol = new TzErrorProtocol(TzTable.DataView);
          protocol.RefreshFromTable(t);
          caption = TzLocalization.GetEnumText(Cmd);
          message = TzLocalization.GetEnumText(Result);
          System.Text.StringBuilder sb = new System.Text.StringBuilder();
          foreach (TzErrorItem item in protocol)
            sb.Append(item.ErrorMessage + " " + item.ItemInfo + Environment.NewLine);
          description = sb.ToString();
        }
        else
        if (DS.Tables.Contains("ErrorFields"))
        {
          caption = TzLocalization.GetEnumText(Cmd);
          message = TzLocalization.GetEnumText(Result);
          var t = DS.Tables["ErrorFields"];
          System.Text.StringBuilder sb = new System.Text.StringBuilder();
          // The first row holds the table name, and each remaining row holds one missing field
          // name.
          sb.Append(TzLocalization.CreateText(520083, "Datatable '{0}' does not contains this fields:{x}", t.Rows[0][0].ToString()));
          for (var i = 1; i < t.Rows.Count; i++)
            sb.Append(" - " + t.Rows[i][0].ToString() + Environment.NewLine);
          description = sb.ToString();
        }
        else if (CmdLockInfo.Exists(DS))
        {
          caption = TzLocalization.GetEnumText(Cmd);
          message = TzLocalization.GetEnumText(Result);

          CmdLockInfo lockInfo = new CmdLockInfo(DS);

          // The lock details are appended after a blank line and also returned as the description.
          message = $"{message}{Environment.NewLine}{Environment.NewLine}{lockInfo}";
          description = message;
        }
      }
      return Result;
    }

    public override string ToString()
    {
      return "Query: cmd = " + Cmd.ToString();
    }

		public void AllowError(List<TzCommandError> errors)
		{
			// Resizes the Errors table to exactly one row per listed error and stores each code as
			// an int; for example, a list of 2 against a table with 3 rows removes the last row.
			var allowablesTable = DS.Tables["Errors"];
			if (allowablesTable == null)
				allowablesTable = DS.Tables.Add("Errors");
			if (!allowablesTable.Columns.Contains("allowable"))
				allowablesTable.Columns.Add("allowable", typeof(int));
			while (allowablesTable.Rows.Count < errors.Count)
				allowablesTable.Rows.Add(allowablesTable.NewRow());
			while (allowablesTable.Rows.Count > errors.Count)
				allowablesTable.Rows.RemoveAt(allowablesTable.Rows.Count - 1);

			for (int i = 0; i < errors.Count; i++)
			{
				allowablesTable.Rows[i]["allowable"] = (int)errors[i];
			}
		}

		public TzCommandError IsAllowError(TzCommandError err)
		{
			// Returns OK when err appears in the Errors table; with no table, no rows or no
			// allowable column, err comes back unchanged.
			var allowablesTable = DS.Tables["Errors"];
			if (allowablesTable == null || allowablesTable.Rows.Count == 0)
				return err;
			if (!allowablesTable.Columns.Contains("allowable"))
				return err;
			foreach (DataRow row in allowablesTable.Rows)
			{
				if ((TzCommandError)TzIxtaVikHelper.IntValue(row, "allowable") == err)
				{
					return TzCommandError.OK;
				}
			}
			return err;
		}

    /// <summary>
    /// Restores automatic disposal and finishes a Dispose() call that was postponed earlier.
    /// </summary>
    public void DisposeIfNeeded()
    {
      AutoDisposingDS = true;
      if (disposeNeeded)
        Dispose(true);
    }

    /// <summary>
    /// Stores Cmd and CmdGUID in a QueryObject under the table name QueryObject; GetQueryObject
    /// reads row 0 back.
    /// </summary>
    public void AddQueryObject()
    {
      var obj = new QueryObject() { Command = Cmd, Guid = CmdGUID };
      DS.AddObject(obj, nameof(QueryObject));
    }

    public void AddObject<T>(T value)
    {
      DS.AddObject(value);
    }

    public T GetObject<T>(int rowIndex = 0)
    {
      return DS.GetObject<T>(rowIndex: rowIndex);
    }

    public QueryObject GetQueryObject(DataSet ds = null)
    {
      // A supplied DataSet replaces DS without disposing the previous one.
      if (ds != null)
        DS = ds;
      var obj = DS.GetObject<QueryObject>(rowIndex: 0, tableName: nameof(QueryObject));
      // The stored values overwrite the current GUID and command.
      CmdGUID = obj.Guid;
      Cmd = obj.Command;
      return obj;
    }

		/// <summary>
		/// While AutoDisposingDS is false, this only records the request, so the DataSet and files
		/// stay alive until DisposeIfNeeded.
		/// </summary>
		public void Dispose()
		{
			if (!AutoDisposingDS)
			{
				disposeNeeded = true;
        return;
			}
			Dispose(true);
		}

		public object Clone()
		{
			// The clone runs Init, so it gets its own empty DataSet, attachment list and SyncRoot;
			// only the listed scalar fields carry over.
			return new TzQuery()
			{
				Cmd = Cmd,
				CmdGUID = CmdGUID,
				Result = Result,
				Sender = Sender,
				QueryType = QueryType,
				Empty = Empty,
				Time = Time,
				dataSize = dataSize,
				UseMemory = UseMemory,
				UseXML = UseXML,
				UseCompression = UseCompression,
				version = version,
				RetryOnError = RetryOnError,
				SenderForm = SenderForm,
			};
		}

    /// <summary>
    /// Returns 0 when no entry exists for the GUID.
    /// </summary>
    public static int GetCopyStatus(Guid cmdGUID)
    {
      int res = 0;
      dictStatus.TryGetValue(cmdGUID, out res);
      return res;
    }

    /// <summary>
    /// True only for at least 32 bytes with a matching checksum and a version from 0 to 2; the
    /// temporary query is disposed right away.
    /// </summary>
    public static bool IsObbenixHeader(byte[] header)
    {
      if (header == null)
        return false;
      using (TzQuery query = new TzQuery())
      {
        return query.GetHeader(header, true);
      }
    }

    /// <summary>
    /// Static handlers shared by every query; LogMessage and LogException do nothing while they are
    /// null.
    /// </summary>
    public static LogMessageHandler OnLogMessage; 
    public static LogExceptionHandler OnLogException;
    public static LogExceptionEventHandler OnLogException2;
    /// <summary>
    /// A message is passed on only when its level is at or below LogLevel, so level 0 messages are
    /// the most likely to appear.
    /// </summary>
    public static void LogMessage(int level, string source, string message)
    {
      if (OnLogMessage != null && TzTypesSettings.LogLevel >= level)
        OnLogMessage(source, message, 1, 0);
    }

    public static void LogException(int level, string source, Exception ex)
    {
      if (TzTypesSettings.LogLevel >= level)
      {
        if (OnLogException != null)
          OnLogException(source, ex);
        if (OnLogException2 != null)
          OnLogException2(source, ex, true);
      }
    }
    /// <summary>
    /// The copy constructor shares this same object, so a query and its copies lock together.
    /// </summary>
    public object SyncRoot = new object();
    /// <summary>
    /// Volatile so other threads see it; Send sets it true for the duration of a send, and Read
    /// only ever sets it false.
    /// </summary>
    public volatile bool isProcessing;
    /// <summary>
    /// Sent and received as flag bit 3 in versions 1 and 2.
    /// </summary>
    public bool toChild;
    /// <summary>
    /// Outcome of the last Send, Read, WaitData or header parse; read it together with exception
    /// after a false return.
    /// </summary>
    public TzQueryStateEnum state;
    public Exception exception; 
  }
}
