namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Placement and reason data for a signature. Width, Height, the two modes, PageSignature,
    /// DigestEncryptionAlgorithmOid and ByteRange are readonly and never set by these constructors,
    /// so they keep 0 or null.
    /// </summary>
    internal class SignatureProps : aieuwf
    {
        private int y;
        private IronSoftware.IDocumentId documentId;
        private int pageNumber;
        private readonly int width;
        private readonly int height;
        private readonly int widthMode;
        private readonly int heightMode;
        private string reason;
        private string mode;
        private readonly int pageSignature;
        private readonly string digestEncryptionAlgorithmOid;
        private readonly string byteRange;
        /// <summary>
        /// This constructor leaves DocumentId null and Y at 0.
        /// </summary>
        public SignatureProps(int page, string mode, string reason)
        {
            PageNumber = page;
            Mode = mode;
            Reason = reason;
        }

        public SignatureProps(IronSoftware.IDocumentId documentId, int pageNumber, int y, string mode, string reason)
        {
            this.DocumentId = documentId;
            PageNumber = pageNumber;
            Y = y;
            Mode = mode;
            Reason = reason;
        }

        /// <summary>
        /// y position of signature
        /// </summary>
        public int Y
        {
            get => y;
            set => y = value;
        }
        /// <summary>
        /// Document the signature belongs to
        /// </summary>
        public IronSoftware.IDocumentId DocumentId
        {
            get => documentId;
            set => documentId = value;
        }

        /// <summary>
        /// Page number to have signature appended
        /// </summary>
        public int PageNumber { get => pageNumber; set => pageNumber = value; }
        /// <summary>
        /// Width of embedded signature image
        /// </summary>
        public int Width => width;
        /// <summary>
        /// Height of embedded signature image
        /// </summary>
        public int Height => height;
        /// <summary>
        /// 0 = single width , 1 = full width
        /// </summary>
        public int WidthMode => widthMode;
        /// <summary>
        /// 0 = single height , 1 = full height
        /// </summary>
        public int HeightMode => heightMode;
        /// <summary>
        /// Reason for signing : Contract ...
        /// </summary>
        public string Reason { get => reason; set => reason = value; }

        /// <summary>
        /// Stored as given, with no check against allowed values.
        /// </summary>
        public string Mode { get => mode; set => mode = value; }
        /// <summary>
        /// signature of each page
        /// </summary>
        public int PageSignature => pageSignature;
        /// <summary>
        /// Optional digest encryption algorithm Oid beside of certificate's algorithm
        /// </summary>
        public string DigestEncryptionAlgorithmOid => digestEncryptionAlgorithmOid;
        /// <summary>
        /// Manual byte range set for signature computing 
        /// </summary>
        public string ByteRange => byteRange;
    }
}
