using System.IO;

namespace IxtaVik
{
    /// <summary>
    /// Represents the method that handles an asynchronous query attachment.
    /// </summary>
    /// <param name="attachment">The attachment metadata</param>
    /// <param name="stream">The attachment stream</param>
    public delegate void TzQueryAttachmentEventHandler(TzQueryAttachment attachment, Stream stream);
    /// <summary>
    /// Represents the post-execution state of a resultset.
    /// </summary>
    public enum TzQueryStateEnum
    {
        /// <summary>
        /// The query state has not yet been set explicitly.
        /// </summary>
        NONE,
        /// <summary>
        /// Execution was successful and there were no records excluded due to permissions.
        /// </summary>
        OK,
        /// <summary>
        /// Execution was terminated by an abort query.
        /// </summary>
        BREAK,
        /// <summary>
        /// Execution was successful, but all result records were excluded due to permission filters.
        /// </summary>
        NODATA,
        /// <summary>
        /// Execution timeout. This value is not send by the server.
        /// </summary>
        TIMEOUT,
        /// <summary>
        /// Malformed data sent, e.g. not start with '#$TG'
        /// </summary>
        WRONG_HEADER,
        /// <summary>
        /// Unknown protocol version
        /// </summary>
        WRONG_VERSION,
        /// <summary>
        /// Reading failed on the socket or the stream.
        /// </summary>
        SocketError,
        IOError,
        // The names the client manager reads the other states by.
        Closed = NODATA,
        Timeout = TIMEOUT,
        Aborted = BREAK,
        TQS_InvalidCrc = 9,
        TQS_InvalidData = 10,
    }
    /// <summary>
    /// Represents the type of a dataview query.
    /// </summary>
    public enum TzQueryType : byte
    {
        /// <summary>
        /// A data query.
        /// </summary>
        Data = 0x00,
        /// <summary>
        /// An abort query.
        /// </summary>
        Abort = 0x01,
        /// <summary>
        /// A system query.
        /// </summary>
        System = 0x02,
        /// <summary>
        /// A data query, as the client-side handlers name it.
        /// </summary>
        Read = Data,
        _Request = Data,
        ClientQuery = 4,
        Command = 5,
        Execute = 6,
        // Info and Notify: the server's names of the system query, for the notices it sends unasked.
        Info = System,
        Normal = 8,
        Notify = System,
        qtUpdateDB = 10,
        Request = _Request,
        REQUEST = _Request,
        Response = 11,
        Standard = 12,
        Tunnel = 13,
        tzqtSilent = 14,
        UPDATE = 15,
    }
}
